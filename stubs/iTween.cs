// Stand-in for the iTween tweening library: MoveTo slides the target's x to "x" over "time"
// seconds of scaled time (linear, whatever the ease type), then sends "oncomplete" to
// "oncompletetarget".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInOutElastic }

    Hashtable args;
    float fromX, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    void Start()
    {
        fromX = transform.position.x;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float done = System.Math.Min(1f, elapsed / (float)args["time"]);
        Vector3 position = transform.position;
        position.x = fromX + ((float)args["x"] - fromX) * done;
        transform.position = position;
        if (done < 1)
            return;
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
            ((GameObject)args["oncompletetarget"]).SendMessage((string)args["oncomplete"]);
    }
}
