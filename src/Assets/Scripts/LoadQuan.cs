using UnityEngine;

public class LoadQuan : MonoBehaviour {

	/// <summary>
	/// Degrees per second about Y, scaled by deltaTime so the speed does not depend on frame rate.
	/// At 60 fps that is 10 degrees a frame.
	/// </summary>
	float RotSpeed=600;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0,RotSpeed*Time.deltaTime,0));
	}
}
