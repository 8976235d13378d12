/*
 * Handlers for the main-menu buttons. Play swaps the main menu for the bus selection panel and
 * calls for an ad, backClick swaps back, and nextClick loads the LevelSelection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MyScript : MonoBehaviour
{


    public GameObject MainMenu;
    public GameObject BusSelection;

    public GameObject BlackOut;

    public LoadingSpin LoadingScript;

    void Start()
    {
        
    }

    public void Play()
    {
        // Logs the saved vehicle choice. GetInt yields 0 if none was saved.
        Debug.Log("Env selected Vehicle " + PlayerPrefs.GetInt("SelectedVehicleNum"));
        BlackOut.SetActive(true);
        BusSelection.SetActive(true);
        MainMenu.SetActive(false);
        AdInitializerJS.ShowStartButtonPressAdd();
    }

    public void   backClick ()
    {
        BlackOut.SetActive(true);
        BusSelection.SetActive(false);
        MainMenu.SetActive(true);
    }

    public void  nextClick ()
    {
        MASHApplication.LoadLevel("LevelSelection");
    }

    void Update()
    {
        
    }
}
