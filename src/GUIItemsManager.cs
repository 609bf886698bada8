using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Unsettled,
	Settled
}

/// <summary>
/// Owns the GUIItems below it; they report their taps here once Init has settled it.
/// </summary>
public abstract class GUIItemsManager : MonoBehaviour {

	public eGUI_ITEMS_MANAGER_STATE meState ;

	public void Init()
	{
		GUIItem[] sItems = GetComponentsInChildren<GUIItem>();
		for(int i=0; i<sItems.Length; i++)
		{
			sItems[i].mManager = this ;
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Settled ;
		OnEntryAnimationCompleted();
	}

	public abstract void OnSelectedEvent(GUIItem item);

	public abstract void OnExitAnimationCompleted();

	public abstract void OnEntryAnimationCompleted();
}
