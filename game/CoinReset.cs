/*
 * Shows the saved TotalCoins count in a text label at startup.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinReset : MonoBehaviour {
	public Text CoinsText;
	public virtual void  Start (){
		CoinsText.text=PlayerPrefs.GetInt("TotalCoins").ToString();
	}
}
