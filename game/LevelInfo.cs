/*
 * Holds a level's rings and target counter. On Start it shows every ring except the last one,
 * which stays hidden. ResetText adds one to the counter and rewrites the counter text.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LevelInfo : MonoBehaviour
{
	public GameObject[] RingsArr;
	[HideInInspector]
	public int currentTargetCount;
	[HideInInspector]
	public int totalTargetCount;
	public Text targetText;
	public int levelCoin;

	public LevelInfo()
	{
		levelCoin = 200;
	}

	public virtual void Start()
	{
		for (int i = 0; i < RingsArr.Length; i++)
		{
			if (i == RingsArr.Length - 1)
			{
				RingsArr[i].SetActive(false);
			}
			else
			{
				RingsArr[i].SetActive(true);
			}
		}
	}

	public virtual void ResetText()
	{
		currentTargetCount++;
		// A leading "0" is added to both numbers. For example, 3 of 5 shows as "03/05". When the
		// total is above 9, no padding is used, so 3 of 12 shows as "3/12".
		targetText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("0", currentTargetCount), "/"), "0"), totalTargetCount);
		if (totalTargetCount > 9)
		{
			targetText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, currentTargetCount), "/"), string.Empty), totalTargetCount);
		}
	}

	public virtual void Main()
	{
	}
}
