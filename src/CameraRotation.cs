/*
 * Rolls the camera around z toward the player's swipe: left or right swipes turn it at 8 degrees
 * per second until it passes about 20 either way, and an up swipe eases it back to zero, keeping a
 * fixed 317-degree x tilt.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour {
	public playermovement PlayerScript;
	float RotationCounter = 0;
	float speed = 8.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(PlayerScript.e_touch_status == e_swipeStatus.E_UP)
		{
			// Max and Min clamp at zero so a large frame step cannot swing past level.
			if(RotationCounter >0)
				RotationCounter = Mathf.Max(RotationCounter - Time.deltaTime * speed, 0);
			if(RotationCounter <0)
				RotationCounter = Mathf.Min(RotationCounter + Time.deltaTime * speed, 0);
			
			transform.eulerAngles = new Vector3(317,0,RotationCounter);
			
		}
		else if(PlayerScript.e_touch_status == e_swipeStatus.E_RIGHT)
		{
			if(RotationCounter < 20)
			{
				RotationCounter += Time.deltaTime * speed;
				transform.eulerAngles = new Vector3(317,0,RotationCounter);
			}
		}else if(PlayerScript.e_touch_status == e_swipeStatus.E_LEFT)
		{
			if(RotationCounter > -20)
			{
				RotationCounter -= Time.deltaTime*speed;
				transform.eulerAngles = new Vector3(317,0,RotationCounter);
			}
		}
	}
}
