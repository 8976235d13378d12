/*
 * Runs the main menu. On load it starts looping background music when the stored SoundOn value is
 * 3, hides the settings and loading panels, shows the coin total, and sets first-run flags. Its
 * buttons start the game by showing the loading panel, requesting an ad and loading the car
 * selection scene, or open store pages in the browser.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MMController : MonoBehaviour
{
	public SoundController GameSounds;
	public Text CoinsText;
	public GameObject Loading;
	public GameObject Setting;

	public MMController()
	{
	}

	public virtual void Start()
	{
		Debug.Log(RuntimeServices.op_Addition(" PlayerPrefs ", PlayerPrefs.GetInt("SoundOn")));
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.BackGAudioSource.Play();
			GameSounds.BackGAudioSource.loop = true;
		}
		Setting.SetActive(false);
		Loading.SetActive(false);
		CoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
		// The first-run flags are written only when "FirstTime" is 0. GameConstants.ResetAll sets
		// it back to 0.
		if (PlayerPrefs.GetInt("FirstTime") == 0)
		{
			PlayerPrefs.SetInt("FirstTime", 1);
			PlayerPrefs.SetInt("ShowHelp", 0);
		}
	}

	public virtual void PlayClick()
	{
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		Loading.SetActive(true);
		GameObject.Find("AdInitializer").SendMessage("ShowStartButtonPressAddNonStatic");
		Application.LoadLevel("CarSelection");
	}

	public virtual void MoreAppClick()
	{
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		Debug.Log("MoreApp ......click");
	}

	public virtual void RateUsClick()
	{
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.citybus.driver.police");
		Debug.Log("MoreApp ......click");
	}

	public virtual void Main()
	{
	}
}
