// Stand-in for I2 Localization (I2.Loc): languages and terms read from Resources/I2Languages.csv.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static List<string> languages;
		static readonly Dictionary<string, string[]> terms = new Dictionary<string, string[]>();
		internal static readonly List<Localize> active = new List<Localize>();
		const string Pref = "I2 Language";

		/// <summary>
		/// Terms come from a CSV text asset named I2Languages in Resources, whose first row names
		/// the languages after a key column; real I2 Localization reads LanguageSource assets
		/// instead. If the file is absent, languages stays null and later calls try again.
		/// </summary>
		static void Load()
		{
			if (languages != null) return;
			TextAsset asset = Resources.Load("I2Languages") as TextAsset;
			if (asset == null) return;
			List<List<string>> rows = Parse(asset.text);
			languages = rows.Count > 0 ? rows[0].GetRange(1, rows[0].Count - 1) : new List<string>();
			for (int i = 1; i < rows.Count; i++)
				if (rows[i][0].Length > 0) terms[rows[i][0]] = rows[i].ToArray();
		}

		static List<List<string>> Parse(string s)
		{
			List<List<string>> rows = new List<List<string>>();
			List<string> row = new List<string>();
			StringBuilder f = new StringBuilder();
			bool q = false;
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (q) {
					if (c != '"') f.Append(c);
					else if (i + 1 < s.Length && s[i + 1] == '"') { f.Append(c); i++; }
					else q = false;
				} else if (c == '"') q = true;
				else if (c == ',' || c == '\n') {
					row.Add(f.ToString());
					f.Clear();
					if (c == '\n') { rows.Add(row); row = new List<string>(); }
				} else if (c != '\r') f.Append(c);
			}
			if (f.Length > 0 || row.Count > 0) { row.Add(f.ToString()); rows.Add(row); }
			return rows;
		}

		public static List<string> GetAllLanguages()
		{
			Load();
			return new List<string>(languages ?? new List<string>());
		}

		public static string CurrentLanguage
		{
			get {
				List<string> all = GetAllLanguages();
				string l = PlayerPrefs.GetString(Pref, "");
				return all.Contains(l) ? l : all.Count > 0 ? all[0] : "";
			}
			set {
				if (!GetAllLanguages().Contains(value)) return;
				PlayerPrefs.SetString(Pref, value);
				active.RemoveAll(x => !x);
				foreach (Localize x in active.ToArray())
					if (x.isActiveAndEnabled) x.OnLocalize();
			}
		}

		public static bool IsRight2Left
		{
			get { return new List<string> { "Arabic", "Hebrew", "Persian", "Urdu" }.Contains(CurrentLanguage); }
		}

		public static string GetTermTranslation(string term)
		{
			Load();
			string[] row;
			if (term == null || !terms.TryGetValue(term, out row)) return null;
			int i = languages.IndexOf(CurrentLanguage) + 1;
			return i < row.Length ? row[i] : "";
		}
	}
}
