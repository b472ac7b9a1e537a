using UnityEngine;

/// <summary>
/// Drives the object along its forward with the vertical axis while its rigidbody is simulated and
/// the brakes are off.
/// </summary>
public class CarController : MonoBehaviour {

	public bool isTrailer;
	public float speed = 5f;
	bool isBraked;

	// Update is called once per frame
	void Update () {
		if (!rigidbody.isKinematic && !isBraked)
			transform.position = transform.position + transform.forward * (Input.GetAxis("Vertical") * speed * Time.deltaTime);
	}

	public void Pause (bool brake) {
		isBraked = brake;
	}
}
