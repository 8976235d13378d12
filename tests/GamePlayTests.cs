/*
 * Drives the GamePlay and MainMenu scenes through the shared GameTest helpers and checks what a
 * player would see: which named objects exist, label text, the bus position, PlayerPrefs values,
 * Time.timeScale and lines written to the captured log. Each test sets PlayerPrefs or
 * GameConstants before loading when the level setup matters, then advances play with the script
 * commands wait, enter, stay, exit, tap and set. Pairs of waits around a deadline check that a
 * panel, camera or move has not happened yet and then has, which pins the game's timings from both
 * sides.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
	/// <summary>
	/// Looked up again on every read, so the result follows passengers that were parented or moved
	/// since the previous call.
	/// </summary>
	static GameObject[] Passengers { get { return GameObject.FindGameObjectsWithTag("Passenger"); } }

	/// <summary>
	/// A ring's respawn point is the position of that ring's first child in Level0's RingsArr, so
	/// this helper only fits level 0.
	/// </summary>
	static Vector3 RespawnOf(int ring)
	{
		return Get<LevelInfo>("Level0").RingsArr[ring].transform.GetChild(0).position;
	}

	/// <summary>
	/// Level 1 until the bus has left the pick-up stop with the passengers aboard.
	/// </summary>
	static void Board()
	{
		Play(1);
		// 11.1 s is the sum of the three waits in the pick-up test: 2.1 s of parking, 4 s until
		// the passengers are aboard and 5 s until control returns.
		Run("enter PickStop", "wait 11.1");
	}

	[Fact]
	public void LevelStartSpawnsTheBusAndStartsTheCountdownOnceTheObjectiveIsRead()
	{
		// levelNo 1 selects Level1 and ControllSelect 1 selects the wheel controls, as the later
		// Shown checks expect.
		PlayerPrefs.SetInt("levelNo", 1);
		PlayerPrefs.SetInt("SelectedVehicleNum", 1);
		PlayerPrefs.SetInt("ControllSelect", 1);
		Load("GamePlay");
		Assert.False(Shown("Level0"));
		Assert.True(Shown("Level1"));
		Assert.Equal("Bus1(Clone)", Bus.name);
		Near(new Vector3(0, 0, 100), Bus.position);
		Assert.True(Shown("BlackOut"));
		// The blackout is gone within 0.7 s of loading; the objective dialogue is checked only
		// after a further 0.5 s, 1.2 s in.
		Run("wait 0.7");
		Assert.False(Shown("BlackOut"));
		Assert.True(Shown("WheelControls"));
		Assert.False(Shown("ArrowControls"));
		Run("wait 0.5");
		Assert.True(Shown("ObjectiveDialogue"));
		// While the objective is up, time crawls at 0.0001, so the clock still reads 02:00; once
		// okClick restores 1, a 2 s wait takes it to 01:58.
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.Equal("02:00", Get<Text>("TimeText").text);
		Run("tap GameController okClick");
		Assert.Equal(1, Time.timeScale);
		Run("wait 2");
		Assert.Equal("01:58", Get<Text>("TimeText").text);
	}

	[Fact]
	public void RingRunCountsRingsPointsTheArrowAndCompletesAfterTheFinalRing()
	{
		Play(0);
		Assert.Equal("Bus1(Clone)", Bus.name);
		ArrowController arrow = Get<ArrowController>("GuideArrow");
		Assert.Same(Find("Ring0").transform, arrow.Target);
		Run("enter Ring0");
		Assert.Equal("01/05", Get<Text>("TargetText").text);
		Assert.False(Shown("Ring0"));
		Assert.Same(Find("Ring1").transform, arrow.Target);
		// Ring4 stays hidden until Ring3 is passed, so the final ring appears only after the four
		// before it.
		Run("enter Ring1", "enter Ring2");
		Assert.False(Shown("Ring4"));
		Run("enter Ring3");
		Assert.True(Shown("Ring4"));
		Assert.Same(Find("Ring4").transform, arrow.Target);
		Run("enter Ring4");
		Assert.Equal("05/05", Get<Text>("TargetText").text);
		Assert.True(Get<ParticleSystem>("FireWorks").emission.enabled);
		// The bus is frozen within 0.5 s of the last ring; the complete panel is still absent at
		// 2.8 s but shown at 3.1 s.
		Run("wait 0.5");
		Assert.True(Bus.GetComponent<Rigidbody>().isKinematic);
		Run("wait 2.3");
		Assert.False(Shown("CompletePanel"));
		Run("wait 0.3");
		Assert.True(Shown("CompletePanel"));
		Assert.False(Shown("GuideArrow"));
	}

	[Fact]
	public void PickUpStopParksTheBusSeatsThePassengersAndPointsAtTheDropStop()
	{
		Play(1);
		ArrowController arrow = Get<ArrowController>("GuideArrow");
		Assert.Same(Find("PickStop").transform, arrow.Target);
		Run("enter PickStop");
		Assert.True(Shown("LoadingParking"));
		// 2.1 s after entering the stop, the parking overlay and game UI are gone and the bus is
		// kinematic at PickMarker.
		Run("wait 2.1");
		Assert.False(Shown("LoadingParking"));
		Assert.False(Shown("GameUI"));
		Assert.True(Bus.GetComponent<Rigidbody>().isKinematic);
		Near(Find("PickMarker").transform.position, Bus.position);
		// By 6.1 s every passenger is a child of the bus, and by 11.1 s the UI and physics are
		// back and the arrow has moved on.
		Run("wait 4");
		foreach (GameObject passenger in Passengers)
			Assert.Same(Bus, passenger.transform.parent);
		Run("wait 5");
		Assert.True(Shown("GameUI"));
		Assert.False(Bus.GetComponent<Rigidbody>().isKinematic);
		Assert.Same(Find("DropStop").transform, arrow.Target);
		Vector3 seated = Passengers[0].transform.position;
		// Moving the bus 10 units on x must carry a seated passenger the same 10 units, which
		// holds because passengers are children of the bus transform.
		Bus.position = Bus.position + new Vector3(10, 0, 0);
		Near(seated + new Vector3(10, 0, 0), Passengers[0].transform.position);
	}

	[Fact]
	public void DropStopLetsThePassengersOffAtTheDropPositionsAndCompletesTheLevel()
	{
		Board();
		Run("enter DropStop", "wait 2.1");
		Near(Find("DropMarker").transform.position, Bus.position);
		Assert.True(Bus.GetComponent<Rigidbody>().isKinematic);
		// 4.6 s after entering DropStop the passengers still ride the bus; by 7.1 s they are
		// children of DropStop and the level is complete.
		Run("wait 2.5");
		Assert.Same(Bus, Passengers[0].transform.parent);
		Run("wait 2.5");
		Transform dropStop = Find("DropStop").transform;
		foreach (GameObject passenger in Passengers)
		{
			Assert.Same(dropStop, passenger.transform.parent);
			// The third argument is xUnit's decimal precision, so 0 rounds z to a whole number
			// before comparing with 182.
			Assert.Equal(182, passenger.transform.position.z, 0);
		}
		Assert.True(Shown("CompletePanel"));
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelOnceAndAddsTheLevelCoinsOnce()
	{
		// With one level in total and the lock at 1, finishing level 0 raises levelLockFrom to 2;
		// the second GameCompleted must leave it at 2.
		GameConstants.TotalLevel = 1;
		PlayerPrefs.SetInt("TotalCoins", 100);
		PlayerPrefs.SetInt("levelLockFrom", 1);
		Play(0);
		Run("tap GameController GameCompleted");
		Assert.Equal(2, PlayerPrefs.GetInt("levelLockFrom"));
		Assert.True(Shown("CompletePanel"));
		Assert.Contains("GameCompleteScreen ad asked for", Log.ToString());
		Assert.Equal(0.0001f, Time.timeScale);
		Run("wait 3");
		// Three seconds in, the level award shows 200 and the total 100 + 200 = 300; a further
		// second still leaves 300, so the award is added once.
		Assert.Equal("200", Get<Text>("LevelCoinsText").text);
		Assert.Equal("300", Get<Text>("TotalCoinsText").text);
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
		Run("wait 1");
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));

		Run("tap GameController GameCompleted");
		Assert.Equal(2, PlayerPrefs.GetInt("levelLockFrom"));
	}

	[Fact]
	public void BoundaryOrResetCarFailsTheLevelAfterTheBlackout()
	{
		Play(0);
		// Entering Boundary shows the blackout first; the failed panel replaces it within 0.5 s.
		Run("enter Boundary");
		Assert.True(Shown("BlackOut"));
		Assert.False(Shown("FailedPanel"));
		Run("wait 0.5");
		Assert.True(Shown("FailedPanel"));
		Assert.False(Shown("BlackOut"));
		Assert.Contains("GameFaillScreen ad asked for", Log.ToString());
		Assert.Equal(0.0001f, Time.timeScale);

		// The level is restarted so that tapping ResetCar on Boundary can be checked to take the
		// same path to the failed panel.
		Play(0);
		Run("tap Boundary ResetCar", "wait 0.5");
		Assert.True(Shown("FailedPanel"));
	}

	[Fact]
	public void TimerRunningOutShowsTimeOverAndStopsTime()
	{
		Play(0);
		// On level 0 the clock reads 00:01 89.6 s after the objective is dismissed and 00:00 two
		// seconds later, with timeScale exactly 0 rather than the 0.0001 the other panels use.
		Run("wait 89.6");
		Assert.Equal("00:01", Get<Text>("TimeText").text);
		Assert.False(Shown("TimeOverPanel"));
		Run("wait 2");
		Assert.Equal("00:00", Get<Text>("TimeText").text);
		Assert.True(Shown("TimeOverPanel"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void WaterRespawnsAtTheNextRingAfterEightSecondsUnlessStopped()
	{
		Play(0);
		// Passing Ring0 first makes ring 1 the next ring, so the water respawn is expected at
		// RespawnOf(1).
		Run("enter Ring0", "stay Water");
		Vector3 water = Find("Water").transform.position;
		Assert.True(Shown("WaterDrops"));
		Assert.True(Get<Animation>("ResetButton").IsPlaying("ResetBtnAnim"));
		// Still at the water at 7.8 s but moved by 8.1 s, which places the automatic respawn at
		// about 8 s after the stay.
		Run("wait 7.8");
		Near(water, Bus.position);
		Run("wait 0.3");
		Near(RespawnOf(1), Bus.position);
		Assert.False(Shown("WaterDrops"));

		// After StopRefresh the bus stays in the water for 9 s, and only the manual ReSETClick
		// moves it.
		Run("stay Water", "tap GameController StopRefresh", "wait 9");
		Near(water, Bus.position);
		Run("tap GameController ReSETClick");
		Near(RespawnOf(1), Bus.position);
	}

	[Fact]
	public void RespawnSkipsTheFinalRingAndFallsBackToTheSpawnPoint()
	{
		Play(0);
		// With Ring0 to Ring3 passed, a reset lands on ring 3's point; once Ring4 is also passed,
		// the reset falls back to SpawnPoint0.
		Run("enter Ring0", "enter Ring1", "enter Ring2", "enter Ring3", "tap GameController ReSETClick");
		Near(RespawnOf(3), Bus.position);
		Run("enter Ring4", "tap GameController ReSETClick");
		Near(Find("SpawnPoint0").transform.position, Bus.position);
	}

	[Fact]
	public void WatchingTheVideoResumesTheFailedLevelOnce()
	{
		Play(0);
		// The rewarded-video stub reports the video as watched at once, so the panel closes, time
		// returns to 1 and the bus sits at ring 0's respawn point, with VideoWatched left at 0.
		Run("enter Boundary", "wait 0.5", "tap WatchVideo ShowUnityAdForResumeGP");
		Assert.Contains("Rewarded video", Log.ToString());
		Assert.False(Shown("FailedPanel"));
		Assert.Equal(1, Time.timeScale);
		Near(RespawnOf(0), Bus.position);
		Assert.Equal(0, PlayerPrefs.GetInt("VideoWatched"));
	}

	[Fact]
	public void PauseMenuPausesResumesRestartsGoesOnAndHome()
	{
		GameConstants.TotalLevel = 1;
		Play(0);
		Run("tap GameController PauseClick");
		Assert.True(Shown("PausePanel"));
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.Contains("GamePaused ad asked for", Log.ToString());
		Run("tap GameController ResumeClick");
		Assert.False(Shown("PausePanel"));
		Assert.Equal(1, Time.timeScale);
		// Ring0 reappearing after the restart shows the level was reloaded; each 0.1 s wait lets
		// the pending scene load take effect.
		Run("enter Ring0", "tap GameController RestartClick", "wait 0.1");
		Assert.True(Shown("Ring0"));
		Run("tap GameController NextClick", "wait 0.1");
		Assert.True(Shown("PickStop"));
		// With TotalLevel 1, a second Next from level 1 keeps levelNo at 1 and reloads the same
		// level.
		Run("tap GameController NextClick", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("levelNo"));
		Assert.True(Shown("PickStop"));
		Run("tap GameController HomeClick");
		Assert.Equal("MainMenu", Engine.SceneName);
		Assert.Contains("BackToMainMenuScreen ad asked for", Log.ToString());
	}

	[Fact]
	public void InBusControlsCycleCamerasSwapLightsAndRunWipersHornBeltAndLoopCamera()
	{
		Play(0);
		Assert.False(Shown("GCCamera1"));
		// Each CameraClick steps from no extra camera to GCCamera1, then GCCamera2, then back to
		// none.
		Run("tap GameController CameraClick");
		Assert.True(Shown("GCCamera1"));
		Assert.False(Shown("GCCamera2"));
		Run("tap GameController CameraClick");
		Assert.False(Shown("GCCamera1"));
		Assert.True(Shown("GCCamera2"));
		Run("tap GameController CameraClick");
		Assert.False(Shown("GCCamera2"));

		Run("tap GameController PoliceLightClick");
		Assert.True(Shown("GCPoliceLight1") && Shown("GCPoliceLight2") && Shown("PoliceOffButton"));
		Assert.False(Shown("PoliceOnButton"));
		Run("tap GameController PoliceLightClick");
		Assert.False(Shown("GCPoliceLight1"));
		Assert.True(Shown("PoliceOnButton"));

		Animator wiper = Get<Animator>("Wiper");
		Run("tap GameController toggleViper");
		Assert.True(wiper.GetBool("ViperMoving"));
		Run("tap GameController toggleViper");
		Assert.False(wiper.GetBool("ViperMoving"));

		AudioSource horn = Get<SoundController>("Sounds").HornAudioSource;
		Run("tap GameController HornClick");
		Assert.True(horn.isPlaying);
		Run("tap GameController HornClickEnd");
		Assert.False(horn.isPlaying);

		Run("tap GameController BeltDialogue");
		Assert.True(Shown("SeatBeltDialogue"));
		Assert.Equal(0.1f, Time.timeScale);
		Run("tap GameController OkOnBeltDialogue");
		Assert.False(Shown("SeatBeltDialogue"));
		Assert.Equal(1, Time.timeScale);

		// Two stays in LoopRing followed by 0.9 s leave RingCamera off; at 1.1 s it is on, and
		// leaving the ring turns it off at once.
		Run("stay LoopRing", "stay LoopRing", "wait 0.9");
		Assert.False(Shown("RingCamera"));
		Run("wait 0.2");
		Assert.True(Shown("RingCamera"));
		Run("exit LoopRing");
		Assert.False(Shown("RingCamera"));
	}

	[Fact]
	public void SceneHelpersScrollToggleMeshesRenderTheMirrorAndHide()
	{
		Load("MainMenu");
		Run("tap BlackOut HideBO", "wait 1.1");
		Assert.False(Shown("BlackOut"));
		SoundController sounds = Get<SoundController>("Sounds");
		Assert.False(sounds.ButtonAudioSource.isPlaying);
		Run("tap Sounds ButtonClickSound");
		Assert.True(sounds.ButtonAudioSource.isPlaying);

		Load("GamePlay");
		Run("wait 0.5");
		// The road texture is expected to scroll at 0.5 units per second of Time.time, compared to
		// 4 decimal places.
		Assert.Equal(Time.time * 0.5f, Scenes.Road.mainTextureOffset.x, 4);
		Run("set MeshesDisabler enableMeshes true");
		Assert.True(Get<MeshRenderer>("NavMesh1").enabled);
		Run("set MeshesDisabler enableMeshes false");
		Assert.False(Get<MeshRenderer>("NavMesh1").enabled);
		Assert.NotNull(MirrorReflection.m_ReflectionTexture);
		Assert.Same(MirrorReflection.m_ReflectionTexture, Get<Camera>("MirrorCamera").targetTexture);
		Assert.False(GL.invertCulling);
		Run("tap GameController BeltDialogue", "tap SeatBeltClose Hide");
		Assert.False(Shown("SeatBeltDialogue"));
	}

	[Fact]
	public void EachAdCallReachesTheAdService()
	{
		Load("MainMenu");
		foreach (string ad in new[] { "StartButtonPress", "GamePlayStart", "GamePaused", "GameCompleteScreen", "GameFaillScreen", "BackToMainMenuScreen", "SelectionScreenEntred", "GameStarted" })
		{
			// Every request name ends in Add except SelectionScreenEntred, which ends in Ad.
			Run("tap AdInitializer Show" + ad + (ad == "SelectionScreenEntred" ? "Ad" : "Add"));
			Assert.Contains(ad + " ad asked for", Log.ToString());
		}
	}
}
