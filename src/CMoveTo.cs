using UnityEngine;

public class CMoveTo : CAction {

	public GameObject _Target ;
	public Vector2 _Destination ;

	private Vector3 mvStart ;
	private float mfCompletion ;
	private float mfRate ;

	ActionState meState ;

	void Start () {

		_SelfUpdate = true;

	}

	public void actionWith(GameObject pTarget,Vector2 pPosition,float pDuration)
	{
		_Target = pTarget ;
		_Destination = pPosition ;
		_duration = pDuration ;
	}

	public override void runAction()
	{
		// Starts from where the target stands when the action runs.
		mvStart = _Target.transform.position ;
		mfRate = 1.0f/_duration ;
		mfCompletion = 0.0f ;
		meState = ActionState.ActionRun ;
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
		mfCompletion = completion ;
		// x and y go to the destination; z is kept.
		Vector3 sEnd = new Vector3(_Destination.x,_Destination.y,mvStart.z) ;
		_Target.transform.position = mvStart + (sEnd - mvStart) * mfCompletion ;
	}

	void Update()
	{
		if(_SelfUpdate && meState == ActionState.ActionRun)
		{
			mfCompletion += Time.deltaTime*mfRate ;
			if(mfCompletion < 1.0f)
			{
				setCompletion(mfCompletion);
			}
			else
			{
				setCompletion(1.0f);
				meState = ActionState.ActionComplete ;
				if(internalAnimationCallBack != null)
				{
					internalAnimationCallBack(this);
				}
			}
		}
	}
}
