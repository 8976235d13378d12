using UnityEngine;

/// <summary>
/// Loading overlay shown on the way to gameplay, while the level selection loads.
/// </summary>
public class LoadingSpin : MonoBehaviour {

	public GameObject Loading;

	public void GamePlayLoading() {
		Loading.SetActive(true);
		MASHApplication.LoadLevel("LevelSelection");
	}
}
