using UnityEngine.SceneManagement;

/// <summary>
/// Scene loading by name.
/// </summary>
public class MASHApplication {

	public static void LoadLevel(string name) {
		SceneManager.LoadScene(name);
	}
}
