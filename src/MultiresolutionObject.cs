/*
 * Forces landscape-left orientation, then once at Start scales this object's x scale and x
 * position by the screen's aspect ratio relative to 800:480. The static MultiScaleX applies the
 * same factor to another object's x position only.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
    public float x, y;
    SpriteRenderer render;
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().renderer;
        Vector3 spriteWidthInWorldUnits = Camera.main.WorldToScreenPoint(render.transform.localScale);

        

        float width = Screen.width;
        float height = Screen.height;
        float x = this.transform.localScale.x;

        float xscale = x * 480f / 800f * width / height;
        // On an 800x480 screen the factor equals 1, so scale is unchanged.
        this.transform.localScale = new Vector3(xscale, this.transform.localScale.y, this.transform.localScale.z);

        float xpos = this.transform.localPosition.x * 480f / 800f * width / height;
        this.transform.localPosition = new Vector3(xpos, this.transform.localPosition.y, this.transform.localPosition.z);
    }

    /// <summary>
    /// Multiplies the current x, so calling it twice on one object applies the factor twice: on a
    /// 4:3 screen an x of 10 becomes 8, then 6.4.
    /// </summary>
    public static void MultiScaleX(GameObject obj)
    {
        float xpos = obj.transform.localPosition.x * 480f / 800f * Screen.width / Screen.height;
        obj.transform.localPosition = new Vector3(xpos, obj.transform.localPosition.y, obj.transform.localPosition.z);
    }
}
