// Stand-in for the game's analytics wrapper (namespace tracking): events go to the log.
using UnityEngine;

namespace tracking
{
	public static class ADBMobileController
	{
		public static void TrackLanguage(string language)
		{
			Debug.Log("TrackLanguage: " + language);
		}
	}
}
