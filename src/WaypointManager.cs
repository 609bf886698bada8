/*
 * Moves this object at 4 units per second through mt_points in order, starting toward index 1, and
 * wraps to index 0 once it reaches the last point exactly.
 */
using UnityEngine;

public class WaypointManager : MonoBehaviour {
	public Transform[] mt_points;
	private int mi_counter = 1;
	private float mf_speed = 4.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		float step = mf_speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, mt_points[mi_counter].position, step);

		if(transform.position == mt_points[mi_counter].position)
		{
			mi_counter ++;
			if(mi_counter == mt_points.Length)
			{
				mi_counter = 0;
			}
		}
	}
}
