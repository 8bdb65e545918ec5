/*
 * Opens the agreement page in an in-app web view, using the anchor as the URL fragment. It loads
 * the localized online page when the network is reachable or the section was opened before, and
 * otherwise loads a bundled English copy. The static ShowAgreement goes through the instance last
 * set in Awake, so one must have awoken first.
 */
using I2.Loc;
using UnityEngine;

public class CNPopupAgreementManager : MonoBehaviour
{
	public enum Anchor
	{
		textBox_priv_a,
		textBox_tou_a,
		textBox_analytics_a,
        textBox_ads_a
	}

	private static CNPopupAgreementManager _instance;

	public string AgreementTerm = "#AgreementURL";

	private static UniWebView _webView;

	private void Awake()
	{
		_instance = this;
	}

	public static void ShowAgreement(Anchor anchor)
	{
		_instance.AgreementClicked(anchor);
	}

	public void AgreementClicked(Anchor anchor)
	{
		AgreementClicked(anchor.ToString());
	}

	public void AgreementClicked(string anchor)
	{
		// A PlayerPrefs key named after the anchor is set after every online open, and that key
		// alone makes the online URL be chosen later.
		bool isPlayerOnline = (Application.internetReachability != NetworkReachability.NotReachable) || (PlayerPrefs.HasKey(anchor) == true);
		string url = isPlayerOnline
			? LocalizationManager.GetTermTranslation(AgreementTerm) + "/#" + anchor
			: UniWebViewHelper.streamingAssetURLForPath("Agreements/English.html#" + anchor);
        
		if (isPlayerOnline) PlayerPrefs.SetInt(anchor, 1);

		// Only one web view is kept, because the previous one is destroyed before a new one is
		// added.
		if (_webView != null) 
        {
			Destroy(_webView);
		}

		Debug.Log(url);
		
		_webView = gameObject.AddComponent<UniWebView>();
		_webView.ShowToolBar(true);
		_webView.SetShowSpinnerWhenLoading(true);
		_webView.Load(url);
		_webView.Show();
	}
}
