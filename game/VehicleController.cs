using UnityEngine;

/// <summary>
/// A garage car: remembers its garage spot and angle at start, and turns about the vertical axis by
/// y degrees a frame (1 on the selection spot, 0 back in the garage).
/// </summary>
public class VehicleController : MonoBehaviour {

	public Color DefaultCarColor;
	public Material CarMaterial;
	public float y;
	public Vector3 CarPosition;
	public Vector3 CarRotation;

	void Start() {
		CarPosition = transform.position;
		CarRotation = transform.eulerAngles;
	}

	void Update() {
		transform.rotation = transform.rotation * Quaternion.Euler(0, y, 0);
	}
}
