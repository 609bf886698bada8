/*
 * Counts each visit in PlayerPrefs "NOADS" and starts loading "Hypertrip" asynchronously with
 * activation held back. After three seconds, Update raises the slider by one per frame from 20 to
 * 95, about 75 frames, and then lets the loaded scene activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingCs : MonoBehaviour {

	private AsyncOperation asyn;
	private bool enableBar;
	public Slider slider;
	float counter;

	IEnumerator Start()
	{
		enableBar = false;
		PlayerPrefs.SetInt ("NOADS", PlayerPrefs.GetInt ("NOADS") + 1);
		asyn = Application.LoadLevelAsync ("Hypertrip");
		asyn.allowSceneActivation = false;
		counter = 20f;
		slider.value = counter;

		yield return new WaitForSeconds (0f);
		StartCoroutine (LoadLevel ());
	}
	IEnumerator LoadLevel()
	{
		yield return new WaitForSeconds (3f);
			enableBar = true;
	}

	void Update()
	{
		if (enableBar) {
			if(counter<95){
				counter++;
				slider.value = counter;
			}
			else
				asyn.allowSceneActivation = true;
		}
	}

}
