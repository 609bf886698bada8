using UnityEngine;

/// <summary>
/// A button of a GUIItemsManager. The tap is read here, since the managers declare their own
/// Update.
/// </summary>
public class GUIItem : MonoBehaviour {

	public GUIItemsManager mManager ;
	private RaycastHit mHit ;

	void Update () {

		// Only a release on this item's own collider counts, and only once a manager is set.
		if(mManager != null && Input.GetMouseButtonUp(0))
		{
			Ray oCamRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(oCamRay,out mHit,Mathf.Infinity) && mHit.collider.gameObject == gameObject)
			{
				mManager.OnSelectedEvent(this);
			}
		}
	}
}
