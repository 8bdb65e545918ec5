// Stand-in for 2D Toolkit UI: buttons clicked by the host (Click) and scrollable areas.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	public void Click()
	{
		if (enabled && gameObject.activeInHierarchy && OnClick != null) OnClick();
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	[SerializeField] float value, contentLength;

	public event Action<tk2dUIScrollableArea> OnScroll;

	public float ContentLength { get { return contentLength; } set { contentLength = value; } }

	public float Value
	{
		get { return value; }
		set {
			float v = Mathf.Clamp01(value);
			if (v == this.value) return;
			this.value = v;
			if (OnScroll != null) OnScroll(this);
		}
	}
}
