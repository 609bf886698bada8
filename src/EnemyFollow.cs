/*
 * Chases the object tagged Player at speed units per second and faces it using the angle between
 * the two position vectors, offset by plus or minus 210. Each enable re-finds the player and snaps
 * to DefaultPosition.
 */
using UnityEngine;

public class EnemyFollow : MonoBehaviour {
private Transform player; 
	private Transform This;
	public float speed = 5.0f;
	public Vector3 DefaultPosition;
	void OnEnable () {
		player = GameObject.FindGameObjectWithTag("Player").transform;  
		This = transform;
		ResetPosition();
	}

	
	// Update is called once per frame
	void Update () {
		This.position = Vector3.MoveTowards(This.position, player.position, speed * Time.deltaTime);
		float angle = Vector3.Angle(player.position, transform.position);
		if(player.transform.position.y>This.position.y)
		{
		transform.localEulerAngles  = new Vector3(angle+210,270,90);
		}
		else
		{
			transform.localEulerAngles  = new Vector3(angle-210,270,90);
		}
	}
	public void ResetPosition()
	{
		transform.position = DefaultPosition;
	}
	public void DisableScript(bool status)
	{
		// Re-enabling the component runs OnEnable again, which resets the position.
		enabled = status;
	}

}
