using UnityEngine;

/// <summary>
/// Keeps the camera distance behind and height above its target, looking at it.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10f;
	public float height = 5f;

	public void SetTarget (Transform newTarget) {
		target = newTarget;
	}

	void LateUpdate () {
		if (!target)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
