using UnityEngine;

/// <summary>
/// Keeps the object (the arrow) turned to its target.
/// </summary>
public class lookat : MonoBehaviour {

	public Transform target;

	// Update is called once per frame
	void Update () {
		if (target)
			transform.LookAt(target);
	}
}
