using UnityEngine;

public class Cam : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Forces a fixed 1.6 aspect on the main camera regardless of the device screen.
		Camera.main.aspect = 1.6F;
	}
}
