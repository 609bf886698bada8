/*
 * Rotates the character each frame: with IsCharacter3 set it snaps z to 0, 90 or 270 degrees for
 * up, left or right swipes; otherwise it spins by 5 times Direction degrees per frame.
 */
using UnityEngine;

public class CharacterRotation : MonoBehaviour {
	public playermovement PlayermovementScript;
	
	public bool IsCharacter3;
	public int Direction = 1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(IsCharacter3)
		{
			if(PlayermovementScript.e_touch_status == e_swipeStatus.E_UP)
			{
				transform.eulerAngles = new Vector3(0,0,0);
			}
			else if(PlayermovementScript.e_touch_status == e_swipeStatus.E_LEFT)
			{
				transform.eulerAngles = new Vector3(0,0,90);
			}else if(PlayermovementScript.e_touch_status == e_swipeStatus.E_RIGHT)
			{
				transform.eulerAngles = new Vector3(0,0,270);
			}
		}
		else
		{
			transform.eulerAngles += new Vector3(0,0,5*Direction);
		}
	}
}
