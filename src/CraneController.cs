using UnityEngine;

/// <summary>
/// Tells GameController, through lookAttruck, when the crane faces the dumper on the ground.
/// </summary>
public class CraneController : MonoBehaviour {

	public static bool lookAttruck;
	Transform dumper;

	// Use this for initialization
	void Start () {
		// Static, so it is reset for each level.
		lookAttruck = false;
		dumper = GameObject.Find("dumper").transform;
	}

	// Update is called once per frame
	void Update () {
		Vector3 toDumper = dumper.position - transform.position;
		Vector3 facing = transform.forward;
		toDumper.y = 0;
		facing.y = 0;
		if (Vector3.Angle(facing, toDumper) < 5f)
			lookAttruck = true;
	}
}
