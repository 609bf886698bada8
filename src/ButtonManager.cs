using UnityEngine;

/// <summary>
/// Dispatches a released tap to whatever collider lies under it; subclasses handle it in
/// OnSelectedEvent.
/// </summary>
public class ButtonManager : MonoBehaviour {

	private RaycastHit hit;			//Store Raycast hit info
	
	/// <summary>
	/// Must be assigned in the inspector; Update uses it without checks.
	/// </summary>
	public Camera _OrthographicCamera ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
		// Only a release fires, and a tap that hits nothing is ignored.
		if(Input.GetMouseButtonUp(0))
		{
			Ray oCamRay = _OrthographicCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(oCamRay,out hit,Mathf.Infinity))
			{
				OnSelectedEvent(hit.collider.gameObject) ; 
				
			}
		
		}
	
	}
	
	public virtual void OnSelectedEvent(GameObject item)
	{
		
	}
}
