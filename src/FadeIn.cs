/*
 * On enable, fades the material from transparent to opaque over 0.8 seconds, as t runs from 1
 * down, while growing the scale by 0.02 each frame, then destroys the object.
 */
using UnityEngine;
using System .Collections ;

public class FadeIn : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
	   StartCoroutine(FadeInObj (1.0f,0.0f,0.8f));
	}
	
	IEnumerator FadeInObj (float start, float end, float time)
	{
		float speed = 1.0f/time;

		float t = 1.0f;
		while(t > 0.0f)
		{
			 
			float a = Mathf.Lerp(start, end, t);
			renderer.material.color = new Color(1f, 1f, 1f, a);
			gameObject.transform.localScale += new Vector3(0.02f,0.02f,0.02f);
			yield return 0;

			t -= Time.deltaTime*speed ;
		}



		Destroy (gameObject) ;
	}
}
