using UnityEngine;

/// <summary>
/// The garage's cars, indexed by SelectedVehicleNum.
/// </summary>
public class MainMenuGarage : MonoBehaviour {

	public GameObject[] CarArr;
}
