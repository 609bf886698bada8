/*
 * Reacts to selections in a gameplay menu: only when settled, SkipButton bumps the stored
 * CURRENT_LEVEL by one and reloads GameScene.
 */
using UnityEngine;

public class GamePlayMenuManager : GUIItemsManager {

	private int mICurrLevel;

	// Use this for initialization
	void Start () {
		Init ();
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			if (item.name == "SkipButton") {
				// GetInt returns 0 for a missing key, so a first skip stores 1.
				mICurrLevel = PlayerPrefs.GetInt ("CURRENT_LEVEL");
					
				mICurrLevel++;
					
				PlayerPrefs.SetInt ("CURRENT_LEVEL", mICurrLevel);
					
				Application.LoadLevel ("GameScene");
			}else	if (item.name == "DeleteButton") {
					
			}
		} else if (item.name == "RevealButton"){

		}
	}

	public override void OnExitAnimationCompleted ()
	{

	}
	
	public override void OnEntryAnimationCompleted()
	{

	}

	// Update is called once per frame
	void Update () {
	
	}
}
