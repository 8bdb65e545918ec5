/*
 * Declares two plugin interfaces, for bundle loading and parameter lookup, plus the localization
 * enums.
 */
namespace I2.Loc
{
	#region Plugin Interfaces

	public interface IResourceManager_Bundles
	{
		UnityEngine.Object LoadFromBundle( string path, System.Type assetType );
	}

	public interface ILocalizationParamsManager
	{
		string GetParameterValue(string Param);
	}

	#endregion

	#region Enums

	public enum TranslationFlag			: byte { Normal=1, AutoTranslated=2 };

	public enum ePluralType				: int { Zero, One, Two, Few, Many, Plural };

	/// <summary>
	/// Each value is a distinct bit, so they can be OR-ed together, e.g. DISABLED|NOT_LOADED gives
	/// 5.
	/// </summary>
	public enum eLanguageDataFlags	: int { DISABLED = 0x01, KEEP_LOADED = 0x02, NOT_LOADED = 0x04 };

	public enum eSpreadsheetUpdateMode { None, Replace, Merge, AddNewTerms };

	#endregion
}
