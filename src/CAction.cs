using UnityEngine;

public enum ActionState
{
	ActionIdle,
	ActionRun,
	ActionPause,
	ActionComplete
}

/// <summary>
/// Base of the small action framework: an action runs, may be paused and resumed, and reports
/// its end through internalAnimationCallBack.
/// </summary>
public class CAction : MonoBehaviour {

	public delegate void InternalCallBack (CAction pAction) ;
	public CAction.InternalCallBack internalAnimationCallBack ;

	// Set in Start by actions that step themselves in Update.
	public bool _SelfUpdate ;
	public float _duration ;

	public virtual void runAction()
	{
	}

	public virtual void pauseAction()
	{
	}

	public virtual void resumeAction()
	{
	}

	public virtual void setCompletion (float completion)
	{
	}
}
