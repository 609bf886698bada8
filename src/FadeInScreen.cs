/*
 * On start, sets a 50 fps target, warms up all shaders and resets time scale, then runs a
 * CSequence on this object: a GUITexture colour change over _Duration followed by a callback that
 * destroys the object.
 */
using UnityEngine;

public class FadeInScreen : MonoBehaviour {

	public float _Duration = 1.0f;

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 50;

		Shader.WarmupAllShaders();

		Time.timeScale = 1.0f;

		Color sColor = this.GetComponent<GUITexture> ().color;
		// Only alpha is changed, so the target keeps the texture's current RGB and differs in
		// transparency alone.
		sColor.a = 0.0f;

		CChangeColorGUITexture sColorAction = this.gameObject.AddComponent<CChangeColorGUITexture>();
		sColorAction.actionWith(this.GetComponent<GUITexture>(), sColor, _Duration);

		CCallFunc sCallBackAction = this.gameObject.AddComponent<CCallFunc>();
		sCallBackAction.actionWithCallBack(this.callBack);

		CSequence sAction = this.gameObject.AddComponent<CSequence>();
		sAction.actionWithActions(sColorAction, sCallBackAction);
		sAction.runAction();
	}
	
	void callBack()
	{
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
