// Stand-in for UniRate: the store rating URLs.
using UnityEngine;

public class UniRate : MonoBehaviour
{
	static UniRate instance;
	public int appStoreID;
	public string marketPackageName = "com.example.runnergame";

	public static UniRate Instance
	{
		get {
			if (!instance) {
				GameObject go = new GameObject("UniRateManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<UniRate>();
			}
			return instance;
		}
	}

	public string RatingIOSURL { get { return "itms-apps://itunes.apple.com/app/id" + appStoreID; } }
	public string RatingAndroidURL { get { return "market://details?id=" + marketPackageName; } }
}
