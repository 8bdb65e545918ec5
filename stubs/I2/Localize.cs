// Stand-in for I2 Localization (I2.Loc): the Localize component and LocalizedString.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	public class Localize : MonoBehaviour
	{
		public string mTerm;

		public string Term
		{
			get { return mTerm; }
			set { mTerm = value; OnLocalize(); }
		}

		void OnEnable()
		{
			if (!LocalizationManager.active.Contains(this)) LocalizationManager.active.Add(this);
			OnLocalize();
		}

		/// <summary>
		/// Only text changes here, tried as TMP_Text, then Text, then TextMesh; real Localize also
		/// drives sprites and fonts.
		/// </summary>
		internal void OnLocalize()
		{
			string s = string.IsNullOrEmpty(mTerm) ? null : LocalizationManager.GetTermTranslation(mTerm);
			if (s == null) return;
			TMP_Text tmp = GetComponent<TMP_Text>();
			Text text = GetComponent<Text>();
			TextMesh mesh = GetComponent<TextMesh>();
			if (tmp) tmp.text = s;
			else if (text) text.text = s;
			else if (mesh) mesh.text = s;
		}
	}

	public struct LocalizedString
	{
		public string mTerm;

		public static implicit operator string(LocalizedString s)
		{
			return LocalizationManager.GetTermTranslation(s.mTerm);
		}

		public static implicit operator LocalizedString(string term)
		{
			return new LocalizedString { mTerm = term };
		}
	}
}
