/*
 * Singleton wrapper over PlayerPrefs that stores the privacy-policy choice as the strings "True"
 * or "False", plus the previous scene name.
 */
using UnityEngine;

public class PlayerPrefsHelper : SingletonManager<PlayerPrefsHelper>
{
    protected PlayerPrefsHelper() 
    { 
        
    }

	public void SetIsPrivacyPolicy(bool isPrivacyPolicy)
	{
		string stringBool;

        if(isPrivacyPolicy)
        {
            stringBool = "True";
        }
		else
        {
            stringBool = "False";
        }

		PlayerPrefs.SetString("isPrivacyPolicy", stringBool);
	}

	public bool GetIsPrivacyPolicy()
	{
        string stringBool;
		// A missing key gives null, so only an exact "True" reads as true.
		stringBool = PlayerPrefs.GetString("isPrivacyPolicy", null);

		if(stringBool == "True")
        {
			return true;
        }
		else
        {
			return false;
        }
	}

    public void SetPreviousSceneName(string sceneName)
    {
        PlayerPrefs.SetString("PreviousSceneName", sceneName);
    }

    public string GetPreviousSceneName()
    {
        // Returns an empty string when nothing was saved.
        return PlayerPrefs.GetString("PreviousSceneName");
    }
}
