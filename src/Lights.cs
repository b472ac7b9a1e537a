/*
 * Blinks a light object: it stays on for DipperDelay seconds, then off for about DipperDelay
 * seconds, then the cycle restarts.
 */
using UnityEngine;

public class Lights : MonoBehaviour {

    public GameObject light;
    float current;
    public float DipperDelay;
    float lastOnTime;
	// Use this for initialization
	void Start () {
        current = Time.time;
        lastOnTime = 1.5f;
	}
	
	// Update is called once per frame
	void Update () {
        if (current + DipperDelay > Time.time)
        {
            light.SetActive(true);
            lastOnTime = Time.time;
        }
        else if(current < Time.time )
        {
            // When the last on-frame is DipperDelay old, current resets to now and the next frame
            // turns the light on again.
            if(lastOnTime + DipperDelay > Time.time)
            {
                light.SetActive(false);
            }
            else
            {
                current = Time.time;      
            }
        }
	}
}
