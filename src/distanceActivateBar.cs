using UnityEngine;

public class distanceActivateBar : MonoBehaviour {

	public Transform heap;
	public GameObject Bars;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The Unity null check skips the update while heap is unassigned or destroyed.
		if(heap&&transform){
			// Bars show only within 15 units of the heap.
			if(Vector3.Distance(this.transform.position,heap.position)<15f)
				Bars.SetActive(true);
			else
				Bars.SetActive(false);
		}
	}
}
