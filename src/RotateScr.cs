using UnityEngine;

public class RotateScr : MonoBehaviour {

	public Vector3 rotateVector=new Vector3(1f,1f,1f);
	public Vector3 moveVector=new Vector3(1f,1f,1f);
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Applied per frame, not scaled by Time.deltaTime, so speed depends on frame rate.
		transform.Rotate(rotateVector);
		transform.Translate(moveVector);
	}
}
