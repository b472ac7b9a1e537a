using UnityEngine;

/// <summary>
/// Forces landscape and corrects x scale and x position for the screen aspect ratio, using the same
/// formula as MultiResGameObject.
/// </summary>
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
        float y = this.transform.localScale.y;

        float xscale = x * 480f / 800f * height / width;
        float xscale2 = x * 480f / 800f * width / height;
        float xscale3 = x * 800f / 480f * width / height;
        float xscale4 = x * 800f / 480f * height / width;

        float yscale = y * 480f / 800f * height / width;
        float yscale2 = y * 480f / 800f * width / height;
        float yscale3 = y * 800f / 480f * width / height;
        float yscale4 = y * 800f / 480f * height / width;
        // Only the width/height variant is applied; on an 800x480 screen it equals 1, so scale is
        // unchanged.
        this.transform.localScale = new Vector3(xscale2, this.transform.localScale.y, this.transform.localScale.z);

        float xpos = this.transform.localPosition.x * 480f / 800f * width / height;
        this.transform.localPosition = new Vector3(xpos, this.transform.localPosition.y, this.transform.localPosition.z);
    }

    /// <summary>
    /// Use this to apply the same x position correction to any object from code.
    /// </summary>
    public static void MultiScaleX(GameObject obj)
    {
        float xpos = obj.transform.localPosition.x * 480f / 800f * Screen.width / Screen.height;
        obj.transform.localPosition = new Vector3(xpos, obj.transform.localPosition.y, obj.transform.localPosition.z);
    }
}
