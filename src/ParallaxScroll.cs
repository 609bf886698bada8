using UnityEngine;

public class ParallaxScroll : MonoBehaviour {

	private float offsetValue;
	public float _Speed = 1.0f;

	private Vector2 mTextureOffset=new Vector2(0,0);
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Offset grows without bound; wrapping relies on the texture repeating.
		offsetValue += Time.deltaTime * _Speed;
		mTextureOffset.x =offsetValue;
		renderer.material.mainTextureOffset = mTextureOffset;
	}
}
