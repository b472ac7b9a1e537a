/*
 * Attaches a collided garbage-tagged object to Parent at a fixed pose, removes its Rigidbody,
 * shows the camera and lift buttons and points the errow lookat at the garbage area. A Finish
 * trigger then ends the game with a message that depends on isLoaded.
 */
using UnityEngine;

public class garbageCollection : MonoBehaviour {

	public Transform Parent;
	public GameObject camButton;
	public GameObject liftButton;
	public bool isLoaded;
	bool isAnimation;
	bool isFinished;

	// Use this for initialization
	void Start () {
		isLoaded = false;
	
		camButton.SetActive(false);
		liftButton.SetActive(false);
		isAnimation =  false;
		isFinished = false;
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "garbage")
		{
			// Parenting first makes the following local position and rotation relative to Parent,
			// so the load rides with it.
			col.collider.transform.parent = Parent.transform;
			col.collider.transform.localPosition = new Vector3(-1.44f,0.19f,1.11f);
			col.collider.transform.localRotation = Quaternion.Euler(-5.500092e-06f, 293.4669f, 0.00001294553f);
			isLoaded = true;
			camButton.SetActive(true);
			liftButton.SetActive(true);
			GameObject.Find("errow").GetComponent<lookat>().target = GameObject.Find("garbage area").transform;
			Destroy(col.gameObject.GetComponent<Rigidbody>());
		}
	}
	void OnTriggerEnter(Collider other){
		Debug.Log("trigger enter");
		// isFinished lets Finish count only once: message 2 if loaded, with the truck frozen,
		// otherwise 3.
		if(other.collider.tag == "Finish" &&!isFinished){
			if(isLoaded){
                transform.rigidbody.isKinematic = true;
				GameObject.Find("UiCamera").GetComponent<GameController>().GameOverMessage(2);
				}
			else{
				GameObject.Find("UiCamera").GetComponent<GameController>().GameOverMessage(3);
			}	
			isFinished = true;

		}
		
	}
}
