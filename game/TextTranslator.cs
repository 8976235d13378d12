using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits beside a Text and writes the current language's text for its key into it.
/// </summary>
public class TextTranslator : MonoBehaviour {

	public string key;

	public void UpdateText() {
		string value;
		if (Language.Texts.TryGetValue(key, out value))
			GetComponent<Text>().text = value;
	}
}
