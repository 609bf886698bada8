/*
 * Handles a pause pop-up: when the manager is settled, MenuButton loads MainMenuScene,
 * RestartButton reloads GameScene, and ResumeButton moves this object away. The move runs on a
 * temporary GameObject held in mMoveToBackGroundObj, whose CSequence performs a CMoveTo to (0, 3)
 * over 1.0 and then calls afterMoveToBackGround, which destroys that holder and clears the field.
 */
using UnityEngine;

public class PausePopUpItemManager : GUIItemsManager {

	GameObject mMoveToBackGroundObj;
	
	// Use this for initialization
	void Start () {
		Init ();
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			if (item.name == "MenuButton") {
				Debug.Log ("MenuButton");

				Application.LoadLevel("MainMenuScene");

			}else if (item.name == "RestartButton") {
				Debug.Log ("RestartButton");

				Application.LoadLevel("GameScene");

			}else if (item.name == "ResumeButton") {
				Debug.Log ("ResumeButton");

				movePopUpToBackGround();

			}
		}		
	}

	void movePopUpToBackGround()
	{
		// A press while the slide still runs is ignored.
		if (mMoveToBackGroundObj)
			return;
		// The actions live on a separate holder so that destroying them afterwards leaves the
		// pop-up object itself in place.
		mMoveToBackGroundObj = new GameObject ();
		CMoveTo sAction1 = mMoveToBackGroundObj.AddComponent<CMoveTo>();
		sAction1.actionWith (this.gameObject, new Vector2 (0, 3), 1.0f);

		CCallFunc sAction2 = mMoveToBackGroundObj.AddComponent<CCallFunc> ();
		sAction2.actionWithCallBack (this.afterMoveToBackGround);

		CSequence sAction = mMoveToBackGroundObj.AddComponent<CSequence>();
		sAction.actionWithActions (sAction1, sAction2);
		sAction.runAction ();
	}

	void afterMoveToBackGround()
	{
		if (mMoveToBackGroundObj) {
			Destroy (mMoveToBackGroundObj);
			mMoveToBackGroundObj = null;
		}
	}

	public override void OnExitAnimationCompleted()
	{
	}
	
	public override void OnEntryAnimationCompleted()
	{
	}

	// Update is called once per frame
	void Update () {
	
	}
}
