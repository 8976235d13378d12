using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The current language's texts, read from Resources/Languages/CODE as key=value lines.
/// </summary>
public class Language {

	public static Dictionary<string, string> Texts = new Dictionary<string, string>();

	/// <summary>
	/// A code with no file leaves the current language as it is.
	/// </summary>
	public static void SwitchLanguage(string code) {
		TextAsset file = Resources.Load<TextAsset>("Languages/" + code);
		if (file == null)
			return;
		Texts.Clear();
		foreach (string line in file.text.Split('\n')) {
			int eq = line.IndexOf('=');
			if (eq > 0)
				Texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
		}
	}
}
