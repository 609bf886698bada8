/*
 * Fades a GUITexture's colour in a straight line from its colour at runAction time to the target
 * set by actionWith. runAction stores the direction and length of that change. While running and
 * _SelfUpdate is set, Update advances a completion value each frame, and setCompletion puts the
 * colour at that fraction of the way. Reaching 1 marks the action complete and reports through
 * internalAnimationCallBack.
 */
using UnityEngine;


public class CChangeColorGUITexture : CAction {
	//the  variable that is to change
	public GUITexture _TargetTexture ; 
	public Vector4 _StartColor = new Vector4(0.0f,0.0f,0.0f,0.0f);
	public Vector4 _DestinationColor = new Vector4(0.0f,0.0f,0.0f,0.0f);
	
	private Vector4 mvNormalized = new Vector4(0.0f,0.0f,0.0f,0.0f) ;
	public float mfDistanceMagnitude ; 
	
	public float mfMagnitudeDisplacement ;
	
	public Vector4 mvColor4d = new Vector4(0.0f,0.0f,0.0f,0.0f) ; 
	private Color mColor ; 
	
	public float mfRate ; 
	
	ActionState meState ; 
	
	void Start () {
		
		_SelfUpdate = true;
		 
	}
	
	public void actionWith(GUITexture pTexture,Color pEndColor,float pDuration)
	{
		_DestinationColor = new Vector4(pEndColor.r,pEndColor.g,pEndColor.b,pEndColor.a) ;
		
		 
		_duration = pDuration;
		_TargetTexture = pTexture ; 
		
	}
	
	public override void runAction()
	{
		
		if(_TargetTexture == null)
		{
			Debug.Log("Missing target object in action script") ; 
			
			
			return;
		}
		Color temp = _TargetTexture.color ; 
		_StartColor.x = temp.r ; 
		_StartColor.y = temp.g ; 
		_StartColor.z = temp.b ; 
		_StartColor.w = temp.a ; 
		
		
		meState = ActionState.ActionRun ; 
		// A duration of 0 gives an infinite rate, so the first Update completes the fade.
		mfRate = 1.0f/_duration;
		mvNormalized = _DestinationColor - _StartColor ; 
		
		mfDistanceMagnitude = Mathf.Sqrt(Vector4.SqrMagnitude(mvNormalized)) ; 
		// If start equals destination the distance is 0, so every completion leaves the start
		// colour.
		mvNormalized = Vector4.Normalize(mvNormalized) ; 
		
		mfMagnitudeDisplacement = 0.0f ; 
		
		
		
		mvColor4d = _StartColor ;
		
	}
	
	public override void pauseAction()
	{
		if(meState == ActionState.ActionRun) 
		{ 
			meState = ActionState.ActionPause ; 
			
		}
	}
	public override void resumeAction()
	{
		if(meState == ActionState.ActionPause)
		{
			meState = ActionState.ActionRun ; 
		}
	}
	
	public override void setCompletion (float completion)
	{
		
		mfMagnitudeDisplacement = completion ; 
		// Same as lerping start to destination: completion 0.5 from (0,0,0,1) to (1,1,1,1) gives
		// (0.5,0.5,0.5,1).
		mvColor4d =  (_StartColor) + ( mvNormalized * (mfDistanceMagnitude*mfMagnitudeDisplacement));
		
		mColor.r = mvColor4d.x;
		mColor.g = mvColor4d.y ; 
		mColor.b = mvColor4d.z ; 
		mColor.a = mvColor4d.w ; 
		
		_TargetTexture.color = mColor;
		
		
	}
	
	private void performAction ()
	{
		if (mfMagnitudeDisplacement > 0.0f && mfMagnitudeDisplacement < 1.0f)
		{
			setCompletion (mfMagnitudeDisplacement);
		}
		else if (mfMagnitudeDisplacement >= 1.0f)
		{			
			setCompletion (1.0f);
			onActionComplete ();
		}
	}
	
	private void onActionComplete ()
	{
		meState = ActionState.ActionComplete  ; 
		
		if (internalAnimationCallBack != null) {
			internalAnimationCallBack (this);
		}
	}
	
	void Update()
	{
		if(_SelfUpdate)
		{
			if(meState == ActionState.ActionRun)
			{
				// Advances per frame, not per second: each frame adds 0.02 × mfRate, so a duration
				// of 2 (rate 0.5) finishes after 100 frames.
				mfMagnitudeDisplacement += 200*0.0001f*mfRate;  
				performAction();
			}
		}
	}
	
}
