/*
 * Stretches this object's x scale and x position by the screen's aspect ratio relative to 800:480,
 * leaving y and z alone; each part has its own flag to turn it off. It runs once at Start, so a
 * later resolution change is not applied.
 */
using UnityEngine;

public class MultiResGameObject : MonoBehaviour {

    public bool MultiresPosition = true;
    public bool MultiresScale = true;

	// Use this for initialization
	void Start () {
        float width = Screen.width;
        float height = Screen.height;
        float x = this.transform.localScale.x;



        // Multiplies by (480/800) times width/height; a 16:9 screen gives 0.6 times 1.78, about
        // 1.07.
        float xscale = x * 480f / 800f * width / height;

        if (MultiresScale) {
            this.transform.localScale = new Vector3(xscale, this.transform.localScale.y, this.transform.localScale.z);
        }
        if (MultiresPosition) {
            // A 4:3 screen gives 0.6 times 1.33, which is 0.8, so an x of 10 moves to 8.
            float xpos = this.transform.localPosition.x * 480f / 800f * width / height;
            this.transform.localPosition = new Vector3(xpos, this.transform.localPosition.y, this.transform.localPosition.z);
        }
	}

}
