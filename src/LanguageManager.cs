using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Strings from the Resources text file "language_&lt;language&gt;", one "key=text" a line. English is
/// read first, so a language without a file, or a key missing from its file, shows English.
/// </summary>
public static class LanguageManager
{
	private static Dictionary<string, string> texts = new Dictionary<string, string>();
	
	public static void LoadLanguageFile(Language pLanguage)
	{
		texts.Clear();
		
		ReadLanguageFile(Language.English);
		if (pLanguage != Language.English && !ReadLanguageFile(pLanguage))
		{
			Debug.Log("no language file for " + pLanguage + ", English is used");
		}
	}
	
	/// <summary>
	/// An unknown key gives the key itself.
	/// </summary>
	public static string GetText(string pTextKey)
	{
		string tmpText = null;
		if (texts.TryGetValue(pTextKey, out tmpText))
		{
			return tmpText;
		}
		
		Debug.LogWarning("text key not found: " + pTextKey);
		return pTextKey;
	}
	
	private static bool ReadLanguageFile(Language pLanguage)
	{
		TextAsset tmpFile = Resources.Load("language_" + pLanguage.ToString().ToLower(), typeof(TextAsset)) as TextAsset;
		if (tmpFile == null)
		{
			return false;
		}
		
		foreach (string tmpLine in tmpFile.text.Split('\n'))
		{
			int tmpIndex = tmpLine.IndexOf('=');
			if (tmpIndex > 0)
			{
				texts[tmpLine.Substring(0, tmpIndex).Trim()] = tmpLine.Substring(tmpIndex + 1).Trim();
			}
		}
		
		return true;
	}
}
