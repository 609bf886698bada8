/*
 * Once started, fades the material's alpha from 1 to 0 over _Time seconds, then destroys the
 * object; a _Time of 0 ends it after one frame.
 */
using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {

	public float  _Time = 4 ;

	// Use this for initialization
	void Start () {
		StartCoroutine(FadeOutObj (1.0f,0.0f,_Time));
	}
	
	IEnumerator FadeOutObj (float start, float end, float time)
	{
		float speed = 1.0f/time;

		float t = 0.0f;
		while(t < 1.0f)
		{
			
			float a = Mathf.Lerp(start, end, t);
			renderer.material.color = new Color(1f, 1f, 1f, a);
			yield return 0;
			
			t += Time.deltaTime*speed ;
		}
		Destroy (gameObject) ;
	}
}
