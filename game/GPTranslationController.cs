/*
 * Sets every listed Text's font to the Fonts entry indexed by the "IsEnglishLanguage" value, which
 * is 0 if the key is unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPTranslationController : MonoBehaviour {
	public Font[] Fonts;
	public Text[] Texts;
	// Use this for initialization
	void Start () {
		for (int i=0; i<Texts.Length; i++) {
			Texts[i].font=Fonts[PlayerPrefs.GetInt("IsEnglishLanguage")];
		}
	}
}
