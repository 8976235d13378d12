/*
 * Stores the chosen steering mode in PlayerPrefs under "ControllSelect" and applies it to the RCC
 * settings singleton. ControllSelect is the entry point for the UI. It highlights one of three
 * button images, saves the index, then calls SwitchButtonClick to apply it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerChange : MonoBehaviour {

    public Transform C0;
    public Transform C1;
    public Transform C2;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void  SwitchButtonClick ()
    {
        // GetInt returns 0 when the key was never saved, so a fresh install applies mode 0, which
        // turns off both accelerometer and steering-wheel steering. A value other than 0, 1 or 2
        // leaves the settings unchanged.
        int select = PlayerPrefs.GetInt("ControllSelect");

        if (select == 0)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
        else if (select == 1)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
        }
        else if (select == 2)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
    }

    public void ControllSelect(int no)
    {
        // All three images turn gray first, so at most one is white afterwards. For no = 3 none is
        // white, and 3 is still saved.
        C0.GetComponent<Image>().color = Color.gray;
        C1.GetComponent<Image>().color = Color.gray;
        C2.GetComponent<Image>().color = Color.gray;

        if (no == 0)
        {
            C0.GetComponent<Image>().color = Color.white;
        }
        if (no == 1)
        {
            C1.GetComponent<Image>().color = Color.white;
        }
        if (no == 2)
        {
            C2.GetComponent<Image>().color = Color.white;
        }
        PlayerPrefs.SetInt("ControllSelect",no);
        SwitchButtonClick();
    }
}
