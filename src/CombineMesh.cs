using UnityEngine;

public class CombineMesh : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Combines static child meshes at start so they are drawn in fewer batches.
		StaticBatchingUtility.Combine(this.gameObject);
	}

}
