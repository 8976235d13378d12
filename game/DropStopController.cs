/*
 * Runs the passenger drop-off at a stop. When the player's collider enters the trigger, it
 * disables the trigger, shows LoadingParking aimed at this stop and registers a callback for the
 * end of parking. That callback walks passengers off the bus, and five seconds later BackToGame
 * either reports level completion or hands control back to the driver.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DropStopController : MonoBehaviour
{
	public GameObject gameController;
	public LoadingParking loadingParking;
	public GameObject MainCamera;
	public GameObject ParkCamera;
	public GameObject GameUI;
	public GameObject VehiclePosition;
	public Button busDoorsBtn;
	private GameObject playerVehicle;
	private GameObject rider;
	public GameObject doorBus;
	private bool areDoorsOpen;
	public bool isLevelCompleteOnPassengerDrop = true;

	// Start is called before the first frame update
	void Start()
	{
		ParkCamera.SetActive(false);
		doorBus.SetActive(false);
		playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
		rider = GameObject.FindGameObjectWithTag("Rider");
	}

	// Update is called once per frame
	void Update()
	{
		// The vehicle may not exist yet when Start runs, so the lookup is retried every frame
		// until it succeeds.
		if(playerVehicle == null)
		{
			playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
		}
	}

	public void ParkedVehicle()
	{
		GameUI.SetActive(false);
		ParkCamera.SetActive(true);
		doorBus.SetActive(true);
		// Kinematic keeps physics from moving the bus while it is snapped to VehiclePosition and
		// the passengers get off.
		playerVehicle.GetComponent<Rigidbody>().isKinematic = true;
		rider.gameObject.GetComponent<Animator>().enabled = false;
		playerVehicle.transform.position = VehiclePosition.transform.position;
		playerVehicle.transform.rotation = VehiclePosition.transform.rotation;
	}

	public void BackToGame()
	{
		doorBus.SetActive(false);
		if(isLevelCompleteOnPassengerDrop)
		{
			Debug.Log("Level completed here");
			// SendMessage looks up GameCompleted by name on gameController, so renaming that
			// method breaks this call without a compile error.
			gameController.SendMessage("GameCompleted");
		}
		else
		{
			GameUI.SetActive(true);
			ParkCamera.SetActive(false);
			playerVehicle.GetComponent<Rigidbody>().isKinematic = false;
			rider.gameObject.GetComponent<Animator>().enabled = true;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("PlayerColider"))
		{  
			gameObject.GetComponent<BoxCollider>().enabled = false;
			if(playerVehicle == null)
			{
				playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
			}
			Debug.Log("playercolider");
			loadingParking.gameObject.SetActive(true);
			loadingParking.parkingPoint = gameObject;
			// LoadingParking drops its listeners once raised, so only this stop's callback runs.
			loadingParking.OnParkingEnd.AddListener(() => { AssignListenerToDoorsBtn(); });
		}
		else
			Debug.Log("othercolider");
	}

	public void AssignListenerToDoorsBtn()
	{
		PassengersController.Instance.EnablePassengerAgents(true);
		PassengersController.Instance.DoDropFromBus();
		// Invoke finds BackToGame by name. Its 5 s delay starts at the same moment as the 2.7 s
		// stand-up wait in DoDropFromBus.
		Invoke("BackToGame", 5.0f);
	}

	void MakeInteractableDoorsBtn()
	{
		busDoorsBtn.interactable = true;
	}
}
