/*
 * An action that completes at once: runAction calls the callback stored by actionWithCallBack, if
 * any, then internalAnimationCallBack with itself.
 */
using UnityEngine;

public class CCallFunc : CAction {
	 
	 public delegate void CallBack () ; 
	 public CCallFunc.CallBack animationCompleteCallBack ;
	// Use this for initialization
	void Start () {
	
	}
	
	public void actionWithCallBack(CCallFunc.CallBack pCompletionCallBack)
	{
		animationCompleteCallBack = pCompletionCallBack;
	}
	 
	public override void runAction()
	{
	 
		onActionComplete(); 
	}
	 
	private void onActionComplete ()
	{
	    if (animationCompleteCallBack != null)
            animationCompleteCallBack ();
		if(internalAnimationCallBack != null)
		{
			internalAnimationCallBack(this);
		}
	}
}
