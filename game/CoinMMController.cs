/*
 * Shows the coin label when the stored coin total is above zero, otherwise the low-coins label.
 */
using UnityEngine;

public class CoinMMController : MonoBehaviour {

	public GameObject CoinsText,LowCoinsText;

	void OnEnable () {
		CoinsText.SetActive (false);
		LowCoinsText.SetActive (false);

		if(PlayerPrefs.GetInt("TotalCoins") > 0)
			CoinsText.SetActive (true);
		else
			LowCoinsText.SetActive (true);
	}
}
