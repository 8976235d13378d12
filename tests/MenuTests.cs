/*
 * Drives each menu scene (MainMenu, CarSelection, LevelSelection, GamePlay) through GameTest,
 * which loads scenes, runs tap and wait commands against named objects, and reads back
 * PlayerPrefs, UI state, the log and the active scene name. Every fact sets any PlayerPrefs it
 * depends on before Load, so the scene's start-up code reads them. Many facts reload a scene in
 * the middle to show that a choice was saved to PlayerPrefs and not only held in memory.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Facts are grouped by feature: sound, controls, car and jeep colours, coins, language and level
/// locks.
/// </summary>
public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuShowsCoinsPlaysMusicAndPlayLoadsCarSelection()
	{
		// Set before Load so the coin label is filled from the saved total when the scene starts.
		PlayerPrefs.SetInt("TotalCoins", 250);
		Load("MainMenu");
		Assert.Equal("250", Get<Text>("CoinsText").text);
		// A first visit stores FirstTime as 1 and SoundOn as 3; the main menu treats 3 as sound
		// on.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		Assert.Equal(3, PlayerPrefs.GetInt("SoundOn"));
		Assert.True(Get<SoundController>("Sounds").BackGAudioSource.isPlaying);

		// PlayClick shows the loading panel and logs an ad request straight away, but the scene
		// changes only after the next frame.
		GameObject.Find("MMController").SendMessage("PlayClick");
		Assert.True(Shown("Loading"));
		Assert.Contains("StartButtonPress ad asked for", Log.ToString());
		Engine.Frame();
		Assert.Equal("CarSelection", Engine.SceneName);
	}

	[Fact]
	public void StorePagesOpenTheirAddresses()
	{
		Load("CarSelection");
		// Both link taps are checked together at the end by searching the collected log for their
		// OpenURL lines.
		Run("tap SelectionMenu openUrl https://example.org/bus");
		Load("MainMenu");
		Run("tap MMController MoreAppClick", "tap MMController RateUsClick");
		string log = Log.ToString();
		Assert.Contains("OpenURL https://example.org/bus", log);
		// MoreAppClick and RateUsClick each open a different store page.
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.citybus.driver.police", log);
	}

	[Fact]
	public void SoundSwitchesOffAndOn()
	{
		Load("MainMenu");
		SoundController sounds = Get<SoundController>("Sounds");
		// soundImage is the switch knob, whose x position shows the state: -40 for off and 40 for
		// on.
		Transform knob = Get<SettingHandler>("SettingHandler").soundImage;
		// Starting from the saved 3, one tap stores 2, moves the knob to -40 and stops the
		// background music.
		Run("tap SettingHandler SoundClick");
		Assert.Equal(2, PlayerPrefs.GetInt("SoundOn"));
		Assert.Equal(-40, knob.localPosition.x);
		Assert.False(sounds.BackGAudioSource.isPlaying);
		// The saved off outlasts a reload of the menu.
		Load("MainMenu");
		sounds = Get<SoundController>("Sounds");
		knob = Get<SettingHandler>("SettingHandler").soundImage;
		Assert.Equal(2, PlayerPrefs.GetInt("SoundOn"));
		Assert.Equal(-40, knob.localPosition.x);
		Assert.False(sounds.BackGAudioSource.isPlaying);
		Run("tap SettingHandler SoundClick");
		Assert.Equal(3, PlayerPrefs.GetInt("SoundOn"));
		Assert.Equal(40, knob.localPosition.x);
		Assert.True(sounds.BackGAudioSource.isPlaying);

		// SettingController reads the menu's saved 3 as off.
		Load("CarSelection");
		Run("tap Settings SoundController");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
		// The volume of every AudioSource in the scene is checked, not only the music.
		Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.Equal(1, a.volume));
		Assert.True(Shown("SoundOnImage"));
		Run("tap Settings SoundController");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
		Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.Equal(0, a.volume));
		Assert.True(Shown("SoundOffImage"));
		Assert.False(Shown("SoundOnImage"));
	}

	[Fact]
	public void ControlSchemeWhitensItsButtonAndSetsSteering()
	{
		Load("MainMenu");
		// SettingClick runs first so the settings panel is open before a scheme is chosen.
		Run("tap SettingHandler SettingClick", "tap SettingHandler ControllSelect 2");
		Assert.Equal(2, PlayerPrefs.GetInt("ControllSelect"));
		// The chosen button turns white and the others stay grey; C0 is checked as one unchosen
		// example.
		Assert.Equal(Color.white, Get<Image>("C2").color);
		Assert.Equal(Color.gray, Get<Image>("C0").color);

		Load("CarSelection");
		Run("tap Settings ControllSelect 1");
		Assert.Equal(1, PlayerPrefs.GetInt("ControllSelect"));
		Assert.Equal(Color.white, Get<Image>("C1").color);
		Assert.Equal(Color.gray, Get<Image>("C2").color);
		// In CarSelection, scheme 1 turns on steering-wheel steering and turns off accelerometer
		// steering, and scheme 2 does the opposite.
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
		Run("tap Settings ControllSelect 2");
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void SelectionMenuScreensTurnTheSavedCarAndPutItBack()
	{
		// With SelectedVehicleNum 1 the car shown and moved is Car1, while Car0 is the one hidden
		// on the vehicle screen.
		PlayerPrefs.SetInt("SelectedVehicleNum", 1);
		Load("CarSelection");
		GameObject car = Find("Car1");
		Vector3 garage = car.transform.position;
		Assert.True(Shown("MainMenu"));
		// Play moves from the MainMenu panel to BusSelection and asks for the same ad as the main
		// menu's play button.
		Run("tap MyScript Play");
		Assert.True(Shown("BusSelection"));
		Assert.False(Shown("MainMenu"));
		Assert.Contains("StartButtonPress ad asked for", Log.ToString());
		Run("tap SelectionMenu backClick", "tap SelectionMenu NextClickVSelectGarage");
		Assert.True(Shown("VehicleSelection"));
		Assert.False(Shown("Car0"));
		// Opening vehicle selection hides Car0 and moves the saved car from its garage spot to
		// SelectionSpot.
		Near(Find("SelectionSpot").transform.position, car.transform.position);
		Run("wait 0.5");
		// After half a second the car's yaw reads 56 degrees.
		Assert.Equal(56, car.transform.eulerAngles.y, 1);
		Run("tap SelectionMenu NextClickESelect");
		Assert.True(Shown("EnvSelection"));
		// Two back steps restore Car0, return the car to its garage spot and reset its yaw to 30;
		// another 0.2 seconds leaves it at 30, so it no longer turns.
		Run("tap SelectionMenu BackClickETV", "tap SelectionMenu BackClickVTM");
		Assert.True(Shown("Car0"));
		Near(garage, car.transform.position);
		Assert.Equal(30, car.transform.eulerAngles.y, 1);
		Run("wait 0.2");
		Assert.Equal(30, car.transform.eulerAngles.y, 1);
		Run("tap SelectionMenu nextClick");
		Assert.Equal("LevelSelection", Engine.SceneName);
	}

	[Fact]
	public void FirstStartShowsHelpOnceAndTheLanguageBarAfterHalfASecond()
	{
		Load("CarSelection");
		// On a first start the help panel shows at once, and the language bar appears only after
		// about half a second.
		Assert.True(Shown("TrainSelectionHelp"));
		Assert.False(Shown("TranslationBar"));
		Run("wait 0.6");
		Assert.True(Shown("TranslationBar"));
		Run("tap Help hideTrainSelectionHelp");
		Assert.False(Shown("TrainSelectionHelp"));
		Assert.True(Shown("EnvironmentHelp"));

		// Neither appears on the second load, even after a full second.
		Load("CarSelection");
		Run("wait 1");
		Assert.False(Shown("TrainSelectionHelp"));
		Assert.False(Shown("TranslationBar"));
	}

	[Fact]
	public void CarColourPaintsTheSelectedCarAndCentresTheStrip()
	{
		// A ColorLock value of 1 marks that colour as owned, so selecting colour 3 applies it
		// without a purchase.
		PlayerPrefs.SetInt("ColorLock3", 1);
		Load("CarSelection");
		Run("tap ColorContent ColorSelect 3");
		Assert.Equal(Color.white, Scenes.CarMaterials[0].color);
		Assert.Equal(3, PlayerPrefs.GetInt("CarColor0"));
		Run("tap ColorContent ColorSelect 0");
		Assert.Equal(Scenes.CarColors[0], Scenes.CarMaterials[0].color);

		// The saved colour is set directly here to check what a fresh load restores: the toggle
		// and the strip position, -300 for colour 3.
		PlayerPrefs.SetInt("CarColor0", 3);
		Load("CarSelection");
		Assert.True(Get<Toggle>("Color3").isOn);
		Assert.Equal(-300, Get<RectTransform>("ColorContent").anchoredPosition.x);
	}

	[Fact]
	public void LockedColourIsBoughtWithEnoughCoinsAndNotWithout()
	{
		PlayerPrefs.SetInt("TotalCoins", 250);
		Load("CarSelection");
		// Colour 5 costs more than 250 coins, so the insufficient-coins dialogue opens and OK
		// closes it without spending.
		Run("tap ColorContent ColorSelect 5");
		Assert.True(Shown("InsufficentDialogue"));
		Run("tap SelectionMenu OK");
		Assert.False(Shown("InsufficentDialogue"));
		Assert.Equal(250, PlayerPrefs.GetInt("TotalCoins"));

		// Refusing a purchase keeps colour 0 selected and leaves colour 1 locked.
		Run("tap ColorContent ColorSelect 1", "tap SelectionMenu NO");
		Assert.False(Shown("PurchaseDialogue"));
		Assert.True(Get<Toggle>("Color0").isOn);
		Assert.Equal(0, PlayerPrefs.GetInt("ColorLock1"));

		Run("tap ColorContent ColorSelect 2");
		Assert.True(Shown("PurchaseDialogue"));
		// YES spends 200 (250 to 50), updates the coin label, paints the car, saves the colour and
		// removes the lock icon.
		Run("tap SelectionMenu YES");
		Assert.False(Shown("PurchaseDialogue"));
		Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("50", Get<Text>("MainMenuCoins").text);
		Assert.Equal(Color.blue, Scenes.CarMaterials[0].color);
		Assert.Equal(2, PlayerPrefs.GetInt("CarColor0"));
		Assert.False(Shown("Color2Lock"));

		// The unlock is stored, so a fresh scene builds Color2 unlocked.
		Load("CarSelection");
		Assert.False(Get<LockController>("Color2").isLock);
	}

	[Fact]
	public void PurchaseThatOverdrawsClampsCoinsAtZeroAndStillUnlocks()
	{
		PlayerPrefs.SetInt("TotalCoins", 250);
		Load("CarSelection");
		// The colour purchase dialogue stays open while the jeep colour 2 purchase spends 200 (250
		// to 50). Confirming the 200-coin car colour then gives -150, which is stored as 0, and
		// the colour is still unlocked.
		Run("tap ColorContent ColorSelect 2", "tap JeepColours ChangeVehicle 2", "tap JeepColours YesClicked");
		Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
		Run("tap SelectionMenu YES");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("ColorLock2"));
	}

	[Fact]
	public void JeepColourIsAppliedBoughtOrRefusedAndPaintedInGamePlay()
	{
		PlayerPrefs.SetInt("TotalCoins", 250);
		Load("CarSelection");
		// ColourCheck refreshes the jeep lock icons: colour 0 starts free and colour 1 starts
		// locked.
		Run("tap JeepColours ColourCheck");
		Assert.False(Shown("JeepColour0Lock"));
		Assert.True(Shown("JeepColour1Lock"));
		// Colour 3 costs more than 250 coins, so the no-coins panel opens instead of the purchase
		// dialogue.
		Run("tap JeepColours ChangeVehicle 3");
		Assert.True(Shown("NoCoinsPanel"));
		Run("tap JeepColours OkClicked");
		Assert.False(Shown("NoCoinsPanel"));
		Run("tap JeepColours ChangeVehicle 1", "tap JeepColours NoClicked");
		Assert.False(Shown("JeepPurchaseDialogue"));
		Assert.Equal(250, PlayerPrefs.GetInt("TotalCoins"));

		Run("tap JeepColours ChangeVehicle 2");
		Assert.True(Shown("JeepPurchaseDialogue"));
		Run("tap JeepColours YesClicked");
		Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("50", Get<Text>("JeepCoins").text);
		Assert.Equal(2, PlayerPrefs.GetInt("JeepColour"));
		// Buying colour 2 paints the shared Galvanized material at once.
		Assert.Equal(new Color(0.30196078f, 0.42352942f, 1f), Scenes.Galvanized.color);
		Run("tap JeepColours ColourCheck");
		Assert.False(Shown("JeepColour2Lock"));
		// An owned colour is applied without a dialogue and is saved as JeepColour.
		Run("tap JeepColours ChangeVehicle 0");
		Assert.Equal(0, PlayerPrefs.GetInt("JeepColour"));

		PlayerPrefs.SetInt("JeepColour", 1);
		// GamePlay paints Galvanized from the saved JeepColour on load.
		Load("GamePlay");
		Assert.Equal(new Color(0.41176471f, 0.36470588f, 0.20392157f), Scenes.Galvanized.color);
	}

	[Fact]
	public void CoinLabelsFollowTotalCoins()
	{
		Load("CarSelection");
		// With no saved coins the low-coins label shows and the normal one is hidden.
		Assert.True(Shown("LowCoinsText"));
		Assert.False(Shown("CoinsText"));
		PlayerPrefs.SetInt("TotalCoins", 300);
		// The coin labels pick up a changed total within a short wait, without a reload.
		Run("wait 0.02");
		Assert.Equal("300", Get<Text>("MainMenuCoins").text);
		Assert.Equal("300", Get<Text>("JeepCoins").text);
		Load("CarSelection");
		Assert.True(Shown("CoinsText"));
		Assert.False(Shown("LowCoinsText"));
		Load("LevelSelection");
		Assert.Equal("300", Get<Text>("CoinResetText").text);
		Assert.Equal("300", Get<Text>("CoinsText").text);
	}

	[Fact]
	public void LanguageIsAppliedSavedAndRestored()
	{
		Load("CarSelection");
		Assert.Equal("PLAY", Get<Text>("PlayText").text);
		// A language choice rewrites the menu texts at once, saves its code and shows BlackOut.
		Run("tap Translation TranslationClick FR", "tap Translation TranslationSound 4");
		Assert.Equal("JOUER", Get<Text>("PlayText").text);
		Assert.Equal("REGLAGES", Get<Text>("SettingsText").text);
		Assert.Equal("FR", PlayerPrefs.GetString("LanguageText"));
		Assert.True(Shown("BlackOut"));

		Load("CarSelection");
		Assert.Equal("JOUER", Get<Text>("PlayText").text);
		// On reload the saved language is shown as selected: toggle 4 is on and the list sits at x
		// -800.
		Transform list = Get<TranslationController>("Translation").LanguageContentTrans;
		Assert.True(list.GetChild(4).GetComponent<Toggle>().isOn);
		Assert.Equal(-800, list.position.x);
		// An unknown code leaves the current texts unchanged.
		Run("tap Translation TranslationClick XX");
		Assert.Equal("JOUER", Get<Text>("PlayText").text);

		// With IsEnglishLanguage 1, GamePlay gives the objective text the second font in
		// Scenes.Fonts.
		PlayerPrefs.SetInt("IsEnglishLanguage", 1);
		Load("GamePlay");
		Assert.Same(Scenes.Fonts[1], Get<Text>("ObjectiveText").font);
	}

	[Fact]
	public void UnlockAllCarsIsSaved()
	{
		Load("CarSelection");
		Run("tap SelectionMenu UnlockAllCars");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockAll"));
	}

	[Fact]
	public void LevelSelectionLocksFromLevelLockFromAndStartsTheChosenLevel()
	{
		Load("LevelSelection");
		// Loading LevelSelection stores levelLockFrom as 1, so level 0 is open and level 1 shows a
		// lock.
		Assert.Equal(1, PlayerPrefs.GetInt("levelLockFrom"));
		Assert.False(Shown("Level0Lock"));
		Assert.True(Shown("Level1Lock"));
		Assert.Equal(1, GameConstants.TotalLevel);
		// Pressing a level stores its number as levelNo, and NextClick loads GamePlay with that
		// level.
		Run("tap SelectionUI LevelBPressed 1");
		Assert.Equal(1, PlayerPrefs.GetInt("levelNo"));
		Run("tap SelectionUI NextClick");
		Assert.Equal("GamePlay", Engine.SceneName);
		Assert.True(Shown("PickStop"));

		// Raising levelLockFrom to 2 removes the lock on level 1.
		PlayerPrefs.SetInt("levelLockFrom", 2);
		Load("LevelSelection");
		Assert.False(Shown("Level1Lock"));
		Run("tap SelectionUI HomeClick");
		Assert.Equal("MainMenu", Engine.SceneName);
	}
}
