// Stand-in for the UniWebView web view: keeps its state; only local file:// pages load, as nothing else is reachable here.
using System;
using System.IO;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedKeyCodeDelegate(UniWebView webView, int keyCode);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
	public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);

	public event LoadCompleteDelegate OnLoadComplete;
	public event ReceivedKeyCodeDelegate OnReceivedKeyCode;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;
	public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;

	public string url;
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
	public bool backButtonEnable = true;
	public bool toolBarShow;
	public bool shown;
	public bool showSpinnerWhenLoading;

	public void Load()
	{
		Load(url);
	}

	public void Load(string url)
	{
		this.url = url;
		bool ok = false;
		if (url != null && url.StartsWith("file://")) {
			string path = url.Substring(7);
			int hash = path.IndexOf('#');
			ok = File.Exists(Uri.UnescapeDataString(hash < 0 ? path : path.Substring(0, hash)));
		}
		if (OnLoadComplete != null) OnLoadComplete(this, ok, ok ? null : "Cannot load " + url);
	}

	/// <summary>
	/// No view appears here: Show only sets shown and asks InsetsForScreenOreitation for insets,
	/// whereas UniWebView displays a native web view.
	/// </summary>
	public void Show()
	{
		shown = true;
		if (InsetsForScreenOreitation != null)
			insets = InsetsForScreenOreitation(this, Screen.height >= Screen.width ? UniWebViewOrientation.Portrait : UniWebViewOrientation.LandScape);
	}

	public void PressKey(int keyCode)
	{
		if (OnReceivedKeyCode != null) OnReceivedKeyCode(this, keyCode);
	}

	// the user closes the view: it goes if its owner agrees
	public void RequestClose()
	{
		if (OnWebViewShouldClose == null || OnWebViewShouldClose(this)) {
			Hide();
			Destroy(this);
		}
	}

	public void Hide() { shown = false; }
	public void ShowToolBar(bool animate) { toolBarShow = true; }
	public void SetShowSpinnerWhenLoading(bool show) { showSpinnerWhenLoading = show; }
}

public class UniWebViewEdgeInsets
{
	public int top, left, bottom, right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}
}

public static class UniWebViewHelper
{
	public static int screenHeight { get { return Screen.height; } }

	public static string streamingAssetURLForPath(string path)
	{
		return "file://" + AppContext.BaseDirectory + "StreamingAssets/" + path;
	}
}
