using UnityEngine;

public class TEST : MonoBehaviour {

	// Use this for initialization
	void Start () {
		for(int i=0;i<6;i++){
			// Skipping 3 logs 0, 1, 2, 4, 5.
			if(i==3)
				continue;
			Debug.Log(i);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
