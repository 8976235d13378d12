/*
 * Counts down the current level's time limit once per second and shows it as minutes and seconds.
 * Start loads that level's limit from LevelTime and begins a repeating one-second tick, but the
 * count advances only after another component sets isGameStart. When the remaining time drops
 * below zero, the time-over panel is shown and time is stopped.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GameTimer : MonoBehaviour
{
	public GameObject TimeController;
	public bool isGameStart;
	public Text DisplayTimeText;
	public int[] LevelTime;
	private int time;
	private int RoundedRestSeconds;
	private int countDownSeconds;
	private int displaySeconds;
	private int displayMinutes;

	public GameTimer()
	{
		countDownSeconds = 45;
	}

	public virtual void Start()
	{
		Reset(LevelTime[GameConstants.LevelNo]);
		TimeController.SetActive(false);
		// InvokeRepeating runs on scaled time, so the countdown slows while a dialog has slowed
		// time.
		InvokeRepeating("UpdateTime", 1f, 1f);
	}

	public virtual void UpdateTime()
	{
		if (isGameStart)
		{
			time++;
			Calculation();
		}
	}

	public virtual void Calculation()
	{
		// For example, with 75 seconds remaining the text reads 01:15. When 0 remains it reads
		// 00:00, and the next tick, at -1, calls TimeOver.
		if (countDownSeconds - time >= 0)
		{
			RoundedRestSeconds = Mathf.CeilToInt(countDownSeconds - time);
			displaySeconds = RoundedRestSeconds % 60;
			displayMinutes = RoundedRestSeconds / 60;
			DisplayTimeText.text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
		}
		else
		{
			TimeOver();
		}
	}

	public virtual void Reset(int seconds)
	{
		time = 0;
		displaySeconds = 0;
		displayMinutes = 0;
		countDownSeconds = seconds;
		Calculation();
	}

	public virtual void TimeOver()
	{
		DisplayTimeText.text = string.Format("{0:00}:{1:00}", 0, 0);
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
		TimeController.SetActive(true);
		// A time scale of 0 also stops the repeating tick, so TimeOver is not called again.
		Time.timeScale = 0f;
	}

	public virtual void Main()
	{
	}
}
