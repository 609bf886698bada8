/*
 * On Awake it spawns a randomly chosen tomb prefab at each object tagged Obstacle, building a
 * graveyard version of the level. The enable methods swap themes by toggling only MeshRenderers,
 * so both sets stay active in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraveYardManager : MonoBehaviour {

	public GameObject[] tombObjs;
	GameObject[] classicObjs;
	List<GameObject> graveyardObjs;
	// Use this for initialization
	void Awake () {
		// Only obstacles active at Awake are found, so obstacles added later get no tomb.
		classicObjs = GameObject.FindGameObjectsWithTag("Obstacle");
		graveyardObjs = new List<GameObject>();
		
		for (int i = 0;i< classicObjs.Length; i++) {
			
			int randNum = Random.Range(0,tombObjs.Length);
			GameObject tombTemp = Instantiate(tombObjs[randNum]) as GameObject;
			tombTemp.transform.position = classicObjs[i].transform.position;
			tombTemp.SetActive(true);
			tombTemp.isStatic = true;
			graveyardObjs.Add(tombTemp);
		}
		
	}

	public void DisableGraveyard()
	{
		for (int i = 0;i<graveyardObjs.Count; i++) {
			graveyardObjs[i].GetComponent<MeshRenderer>().enabled = false;
			
		}
		for (int i = 0; i < classicObjs.Length; i++) {
			classicObjs[i].GetComponent<MeshRenderer>().enabled = true;
		}
	}
	
	public void EnableeGraveyard()
	{
		for (int i=0; i<graveyardObjs.Count; i++) {
			graveyardObjs[i].GetComponent<MeshRenderer>().enabled = true;
		}
		for (int i = 0; i < classicObjs.Length; i++) {
			classicObjs[i].GetComponent<MeshRenderer>().enabled = false;
		}
	}
}
