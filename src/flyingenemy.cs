using UnityEngine;

public class flyingenemy : enemy {
	public flyingenemy() {
	}
}
