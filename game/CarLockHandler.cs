using UnityEngine;

/// <summary>
/// Holds a car number and price, with a default price of 1000.
/// </summary>
public class CarLockHandler : MonoBehaviour {
	public int carNum, price = 1000;

	// Use this for initialization
	void Start () {
	
	}
}
