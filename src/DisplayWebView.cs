/*
 * Shows the privacy policy or terms of use section in a web view that covers the screen below a
 * top band, choosing the section from a stored PlayerPrefs string. The page is fetched online when
 * a test download succeeds. Otherwise, or after a first load failure, it comes from a cached copy
 * in the Android assets, with the section fragment kept. The Android back key and CloseWebView
 * both leave the scene, and event handlers are attached only when the component is first added.
 */
using System.Net;
using UnityEngine;
using UnityEngine.UI;

public class DisplayWebView : MonoBehaviour
{
    public Canvas canvas;
    public RectTransform rectTransform;

    private const string PolicyUrl = "http://www.legalpages.example/legal/priv_tou.html";
    /// <summary>
    /// Android key code delivered for the back button.
    /// </summary>
    private const int BackKeyCode = 4;

    private UniWebView _webView;
    /// <summary>
    /// Set on the first failed load, so the cached-page retry happens at most once per OpenWebView
    /// call.
    /// </summary>
    private bool firstFailure;

    private void Awake()
    {
        Debug.Log("DisplayWebView Awake()");
    }

    void Start()
    {
        // A missing key gives null, which selects the terms of use.
        if (PlayerPrefs.GetString("isPrivacyPolicy", null) == "True")
        {
            OpenWebView(true);
        }
        else
        {
            OpenWebView(false);
        }
    }

    public void OpenWebView(bool isPrivacyPolicy)
    {
        firstFailure = false;
        // An existing web view is reused; handlers are hooked up only for a newly added one, so
        // reuse never subscribes twice.
        _webView = GetComponent<UniWebView>();

        if (_webView == null)
        {
            _webView = gameObject.AddComponent<UniWebView>();
            
            _webView.OnLoadComplete += OnLoadComplete;
            _webView.OnReceivedKeyCode += OnReceivedKeyCode;
            _webView.OnWebViewShouldClose += OnWebViewShouldClose;
            _webView.InsetsForScreenOreitation += InsetsForScreenOreitation;
        }

        // The top inset is 20% of screen height, e.g. 384 on a 1920-tall screen; the other edges
        // get 5.
        int topBuffer = (int)(UniWebViewHelper.screenHeight * 0.20);
        _webView.insets = new UniWebViewEdgeInsets(topBuffer, 5, 5, 5);
        
        _webView.url = PolicyUrl;

        // This check performs a blocking download of the policy page, so this call waits on the
        // network.
        if (!CheckForInternetConnection())
        {
            _webView.url = "file:///android_asset/priv_tou_cached.html";
        }

        // The fragment selects the section in either the online or the cached page.
        _webView.url += isPrivacyPolicy == true ? "#textBox_priv_a" : "#textBox_tou_a";
        
        _webView.backButtonEnable = false;
        _webView.toolBarShow = false;
        _webView.Load();
        _webView.Show();
    }

    void OnReceivedKeyCode(UniWebView webView, int keyCode)
    {
        if (keyCode == BackKeyCode)
        {
            // Goes to the title screen if the agreement was accepted, otherwise to the agreement
            // scene.
            string scene = PlayerPrefs.GetInt("AgreementAccepted", 0) == 1 ? "titlescreen" : "agreement";
            fox.loadscene(scene);
        }
    }

    public void CloseWebView()
    {
        _webView.Hide();
        Destroy(_webView);

        _webView.OnLoadComplete -= OnLoadComplete;
        _webView.OnReceivedKeyCode -= OnReceivedKeyCode;
        _webView.OnWebViewShouldClose -= OnWebViewShouldClose;
        _webView.InsetsForScreenOreitation -= InsetsForScreenOreitation;

        _webView = null;

        fox.playbuttonsfx();
        fox.loadscene(g.lastscene);
        Debug.Log("CloseWebView()");
    }

    void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
        Debug.Log("WebView loaded");
        if (success)
        {
            Debug.Log("WebView loaded successfully");
            webView.Show();
        }
        else
        {
            Debug.Log("Something wrong in webview loading: " + errorMessage);
            Debug.Log("WebView failed to load.");
            Debug.Log("CloseWebView()");

            // A second failure is only logged. The retry keeps the original fragment by cutting
            // the URL at its first '#'.
            if (!this.firstFailure)
            {
                this.firstFailure = true;
                _webView.url = "file:///android_asset/priv_tou_cached.html" + _webView.url.Substring(_webView.url.IndexOf('#'));
                _webView.Load();
            }
        }
    }

    bool OnWebViewShouldClose(UniWebView webView)
    {
        if (webView == _webView)
        {
            _webView = null;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the same insets for either orientation, recomputed from the current screen height.
    /// </summary>
    UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
    {
        int topBuffer = (int)(UniWebViewHelper.screenHeight * 0.20);

        if (orientation == UniWebViewOrientation.Portrait)
            return new UniWebViewEdgeInsets(topBuffer, 5, 5, 5);
        else
            return new UniWebViewEdgeInsets(topBuffer, 5, 5, 5);
    }

    /// <summary>
    /// Returns true only if the URL opens for reading; any exception, not just a network error,
    /// gives false.
    /// </summary>
    public static bool CheckForInternetConnection()
    {
        try
        {
            using (var client = new WebClient())
            using (var stream = client.OpenRead(PolicyUrl + "#textBox_priv_a"))
            {
                return true;
            }
        }
        catch
        {
            return false;
        }
    }
}
