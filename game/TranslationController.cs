/*
 * Manages the language picker. On enable it switches Language to "EN", then reapplies the saved
 * "LanguageText" and selects the toggle for the saved "LanguageSound" index. Each switch updates
 * every Text that has a TextTranslator. A first-run flag opens the translation bar once.
 * TranslationClick saves and applies a new language, and TranslationSound only saves an index.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranslationController : MonoBehaviour {
    public Text MTextLabel;
    public Image MCountryImage;
    public Sprite[] CountryImage;
    public Font[] Fonts;
    public Text[] Texts;
    public GameObject blackout;
    public Transform LanguageContentTrans;
    public SoundController SoundHandler;
    public GameObject TranslationBar;

    void OnEnable(){
        // "EN" is applied first, then ResetLanguages reapplies the saved language.
        ChangeLanguageTo ("EN");
        ResetLanguages ();
    }

    // Use this for initialization
    void Start() {

        if (PlayerPrefs.GetInt("forfirsttime") == 0) {
            // Any non-zero value stops the bar from showing again; the call by name runs half a
            // second later.
            PlayerPrefs.SetInt("forfirsttime", 100);
            Invoke("ShowTranslationBar", 0.5f);
        }
    }

    void ShowTranslationBar() {
        TranslationBar.SetActive(true);
    }

    void ChangeLanguageTo(string newLanguage) {
        Language.SwitchLanguage(newLanguage);
        // FindObjectsOfType only returns active objects, so texts on inactive panels keep their
        // old wording until updated elsewhere.
        Text[] txtObjs = GameObject.FindObjectsOfType<Text>();
        foreach (Text txtObj in txtObjs) {
            if (txtObj.gameObject.GetComponent<TextTranslator>() != null) {
                txtObj.gameObject.GetComponent<TextTranslator>().UpdateText();
            }
        }
    }

    public void TranslationClick(string lan) {

        PlayerPrefs.SetString("LanguageText", lan);

        ChangeLanguageTo(lan);
        if (blackout)
            blackout.SetActive(true);
    }

    public void TranslationSound(int Num) {
        PlayerPrefs.SetInt("LanguageSound", Num);
    }

    void PlayNationalSounds() {
    }
    void ResetLanguages() {

        int soundNum = PlayerPrefs.GetInt("LanguageSound");

        ChangeLanguageTo(PlayerPrefs.GetString("LanguageText"));

        // The saved index picks a child toggle, so children must be ordered by sound index; a
        // missing key reads as 0.
        LanguageContentTrans.GetChild(soundNum).gameObject.GetComponent<Toggle>().isOn = true;

        // Indices 4 and up shift the list to x = -800 so the selected toggle is visible.
        if (soundNum >= 4)
            LanguageContentTrans.position = new Vector3(-800, LanguageContentTrans.position.y, LanguageContentTrans.position.z);
    }
}
