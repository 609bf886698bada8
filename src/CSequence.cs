using UnityEngine;

public class CSequence : CAction {

	private CAction[] mActions ;
	private int mICurrent ;

	public void actionWithActions(params CAction[] pActions)
	{
		mActions = pActions ;
	}

	/// <summary>
	/// Runs the actions one after another; each next one starts when the one before reports.
	/// </summary>
	public override void runAction()
	{
		mICurrent = 0 ;
		runCurrentAction();
	}

	private void runCurrentAction()
	{
		mActions[mICurrent].internalAnimationCallBack = onActionComplete ;
		mActions[mICurrent].runAction();
	}

	private void onActionComplete (CAction pAction)
	{
		mICurrent++ ;
		if(mICurrent < mActions.Length)
		{
			runCurrentAction();
		}
		else if(internalAnimationCallBack != null)
		{
			internalAnimationCallBack(this);
		}
	}

	public override void pauseAction()
	{
		if(mICurrent < mActions.Length)
		{
			mActions[mICurrent].pauseAction();
		}
	}

	public override void resumeAction()
	{
		if(mICurrent < mActions.Length)
		{
			mActions[mICurrent].resumeAction();
		}
	}
}
