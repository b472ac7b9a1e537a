using UnityEngine;

/// <summary>
/// Steering: turns the object about y with the horizontal axis; PauseThegame toggles a pause that
/// stops the turning.
/// </summary>
public class Rotation : MonoBehaviour {

	public float speed = 45f;
	bool isPaused;

	// Update is called once per frame
	void Update () {
		if (!isPaused)
			transform.Rotate(0, Input.GetAxis("Horizontal") * speed * Time.deltaTime, 0);
	}

	public void PauseThegame () {
		isPaused = !isPaused;
	}
}
