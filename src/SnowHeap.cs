/*
 * Keeps a snow heap kinematic until the object tagged ploughtruck is within 12 units and Wheelcol
 * turns faster than 0.1 rpm, then lets physics push it; any movement restores the recorded
 * starting height while lossy height stays under the threshold.
 */
using UnityEngine;

public class SnowHeap : MonoBehaviour {

	private Vector3 currentPosition;
	private float startHeight;
	public Transform snoweffects;
	private bool isCollided;
	public WheelCollider Wheelcol;
	private float t;



	// Use this for initialization
	void Start () {
		currentPosition = transform.position;
		startHeight = transform.localScale.y;
		t = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if((transform.position - currentPosition).magnitude >0.01f){
			if(transform.lossyScale.y<80.0498f){

			transform.localScale = new Vector3(transform.localScale.x,startHeight,transform.localScale.z);
			isCollided = true;
		}}
		// Refreshing this every frame makes the 0.01 test measure movement since the previous
		// frame only.
		currentPosition = transform.position;
		if(Vector3.Distance(transform.position,GameObject.FindGameObjectWithTag("ploughtruck").transform.position)<12&&(Wheelcol.rpm>0.1f)) {
			rigidbody.isKinematic = false;
		}
		else 
		{
			rigidbody.isKinematic = true;
		}
	}
}
