using UnityEngine;
using TMPro;

// The coin count of the shop.
public class shopcoins : MonoBehaviour {
	public void setvalue(int n) {
		TextMeshPro t = GetComponentInChildren<TextMeshPro>();
		if (t != null) t.text = n.ToString();
	}
}
