/*
 * Scene singleton that moves all Passenger-tagged children between seats on the player's bus and
 * drop points at the drop stop. The stop controllers call EnablePassengerAgents(true) first, then
 * DoBoardOnBus or DoDropFromBus. Each passenger gets a distinct shuffled target, and its arrival
 * callback sets animator state and reparents it to the bus or the stop.
 */
using UnityEngine;

public class PassengersController : MonoBehaviour
{
	private GameObject[] allPassengers;
	private GameObject playerVehicle;
    private GameObject dropStop;
    public static PassengersController Instance { get; set; }

	void Awake()
	{
		// Set in Awake, before any Start runs. A second controller would replace it.
		Instance = this;
	}
	// Start is called before the first frame update
	void Start()
	{
		allPassengers = CustomUtilities.FindGameObjectsInChildrenWithTag(gameObject, "Passenger");
		playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
        dropStop = FindObjectOfType<DropStopController>().gameObject;
		// Agents start disabled, so passengers stay put until a stop enables them.
		EnablePassengerAgents(false);
	}

	// Update is called once per frame
	void Update()
	{
		if(playerVehicle == null)
		{
			playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
		}
	}

	public void EnablePassengerAgents(bool check)
	{
		foreach(GameObject passenger in allPassengers)
		{
			passenger.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = check;
		}
	}
	public void DoBoardOnBus()
	{
		GameObject[] _sittingPositions = CustomUtilities.FindGameObjectsInChildrenWithTag(playerVehicle, "InBusSittingPosition");
		 Debug.Log("Before: " + _sittingPositions);
        _sittingPositions = CustomUtilities.Randomize(_sittingPositions);
        Debug.Log("After: " + _sittingPositions);
        // Passenger i takes shuffled seat i. The bus needs at least as many InBusSittingPosition
        // objects as there are passengers, or the indexing throws.
        for (int i = 0; i < allPassengers.Length; i++)
		{
            PassengerMove _passenger = allPassengers[i].GetComponent<PassengerMove>();
			_passenger.ResetDestination(_sittingPositions[i].transform);
            // _passenger is declared inside the loop, so each lambda captures its own passenger.
            // Parenting to the vehicle makes seated passengers ride along with the bus.
            _passenger.OnReachedDestination.AddListener(() =>
            {
                _passenger.GetComponent<Animator>().SetBool("ReachedDestination", true);
                _passenger.transform.SetParent(playerVehicle.transform);
            });
        }
	}

    public void DoDropFromBus(){
        foreach (GameObject _passenger in allPassengers)
        {
            Animator _passengerAnimator = _passenger.GetComponent<Animator>();
            _passengerAnimator.SetBool("ReachedDestination", false);
            _passengerAnimator.SetBool("Stand", true);
        }
        // Waits 2.7 s for the stand-up animation before walking starts. Invoke finds DropFromBus
        // by name.
        Invoke("DropFromBus", 2.7f);
	}

    void DropFromBus()
    {
        // As with seats, there must be at least as many StationDropPosition objects as passengers.
        GameObject[] stationDropPositions = CustomUtilities.FindGameObjectsInChildrenWithTag(dropStop, "StationDropPosition");
        stationDropPositions = CustomUtilities.Randomize(stationDropPositions); 
        for (int i = 0; i < allPassengers.Length; i++)
        {
            PassengerMove _passenger = allPassengers[i].GetComponent<PassengerMove>();
            _passenger.ResetDestination(stationDropPositions[i].transform);
            _passenger.OnReachedDestination.AddListener(() =>
            {
                _passenger.GetComponent<Animator>().SetBool("Stand", false);
                _passenger.transform.SetParent(dropStop.transform);
            });
        }
    }
}
