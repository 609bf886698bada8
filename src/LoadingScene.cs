/*
 * Sends the external Initialize request at startup, then loads build scene 1 after four seconds.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {


	void Start ()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize);
		Invoke ("LoadGame",4f);
	}

	void LoadGame()
	{
		Debug.Log("Loading Scene Loading");
		Application.LoadLevel(1);
	
	}

}
