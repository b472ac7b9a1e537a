/*
 * Reports a hurdle to the HurdleManager the first time a BoxCollider tagged Finish enters its
 * trigger.
 */
using UnityEngine;

public class Hurdle : MonoBehaviour
{
	public bool IsEnter;


	public Hurdle ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		IsEnter = false;
	}

	void OnTriggerEnter (Collider collider)
	{
		// GetType compares the exact type, so subclasses of BoxCollider are not counted, and
		// IsEnter stops the same hurdle from counting twice.
		if (collider.GetType () == typeof(BoxCollider) && collider.gameObject.tag == "Finish" && !IsEnter) {
			Debug.Log ("Collider Yahi hai");
			GameObject.Find ("HurdleManager").GetComponent<HurdleManager> ().CountHurdle ();
			IsEnter = true;
		}
	}

}
