/*
 * Gives a collider-backed object a pressed and released look driven by mouse or touch input. Each
 * frame Update raycasts through the camera found as "OrthoGraphicCamera", and when the hit
 * object's name equals this object's name it switches the material colour, or the sprite when
 * _isSprite is set. OnEnable must run first, since it caches the camera and SpriteRenderer and,
 * when mb_IsSound is set, lets CheckSound pick the sprite pair. _boolanimation records whether the
 * last held or released pointer was over the button, and PlayAnimation slides the object to a
 * point by coroutine.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (BoxCollider))]
public class ButtonColorAnimation : MonoBehaviour {
	public bool _boolanimation;
	private Camera _OrthographicCamera;
	private RaycastHit hit; //Store Raycast hit info
		
	/// <summary>
	/// When set, Update alternates white and green every second; mf_delayBlink is the white share
	/// of each second, so 0.5 gives half a second of each colour.
	/// </summary>
	public bool _blinking ;
	public float mf_delayBlink = 0.5f ;


	public bool _isSprite ;
	public bool mb_IsSound ;
	private SpriteRenderer m_sprendrer ;
	public Sprite m_ON ;
	public Sprite m_off ;
	public Sprite m_ON1 ;
	public Sprite m_off2 ;

	/// <summary>
	/// Filled only by CheckSound, so they stay unset unless mb_IsSound led OnEnable to call it.
	/// </summary>
	private Sprite TempSpriteOn ; 
	private Sprite TempSpriteOff ; 

	void OnEnable()
	{
		changeColor(false) ;


		if(gameObject.GetComponent<SpriteRenderer>() != null)
		{
			m_sprendrer = gameObject.GetComponent<SpriteRenderer>() ; 
		}
		
		// Requires an active object of this name carrying a Camera; every raycast in Update goes
		// through it.
		_OrthographicCamera = GameObject.Find("OrthoGraphicCamera").GetComponent<Camera>() ;

		if(mb_IsSound) 
		{
			// Runs after m_sprendrer is cached so the chosen off sprite is shown, and before
			// changeSprite so TempSpriteOff is already set.
			CheckSound() ;
		}

		if(_isSprite) changeSprite(false) ;
	}

    void Update()
    {
		if(_blinking)
		{
			if(Time.fixedTime % 1.0f < mf_delayBlink)
			{
				renderer.material.color = Color.white ;
			}
			else
			{
				renderer.material.color = Color.green ;
			}
		}
		//if we click on the object down /drag / end
		if(Input.GetMouseButtonDown(0))
		{
			//Convert the touch position into a ray using the camera
			Ray oCamRay = _OrthographicCamera.ScreenPointToRay(Input.mousePosition);

			//Do the raycast from the Camera (cameraObj) with
			//the ray we created from the touch, which will store all
			//the info from the raycast into a variable called "hit"
			if(Physics.Raycast(oCamRay,out hit,Mathf.Infinity))
			{
				// Matching is by name, so any object sharing this name counts as this button.
				if(hit.collider.gameObject.name == gameObject.name)
				{
					if(!_isSprite)
					changeColor(true);
					else
						changeSprite(true) ;
				}

			}
		}
		else if(Input.GetMouseButton(0))
		{
			Ray oCamRay = _OrthographicCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(oCamRay,out hit,Mathf.Infinity))
			{
				if(hit.collider.gameObject.name == gameObject.name)
				{
					_boolanimation=true;
					if(!_isSprite)
						changeColor(true);
					else
						changeSprite(true) ;
				}
			}
			else
			{
				// Reached only when the ray hits nothing; hitting some other object leaves the
				// state as it was.
				_boolanimation=false;
				if(!_isSprite)
					changeColor(false);
				else
					changeSprite(false) ;
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// Release always restores white and the released sprite, then records whether the
			// release was over this button; a ray that hits nothing leaves _boolanimation
			// unchanged.
			changeColor(false);
			if(_isSprite) changeSprite(false) ;
			Ray oCamRay = _OrthographicCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(oCamRay,out hit,Mathf.Infinity))
			{
				if(hit.collider.gameObject.name == gameObject.name)
				{
					_boolanimation = true;
				}
				else
				{
					_boolanimation = false;
				}
			}
		}
    }

	/// <summary>
	/// True shows the pressed sprite. With sound on, the pair comes from CheckSound; otherwise
	/// pressed shows m_off and released shows m_ON.
	/// </summary>
	private void changeSprite(bool pbool)
	{
		if(m_sprendrer == null) return ; 
		
		if(pbool)
		{
			if(mb_IsSound)
			{
				m_sprendrer.sprite = TempSpriteOn ; 
			}
			else
			{
				m_sprendrer.sprite = m_off ; 
			}
		}
		else
		{
			if(mb_IsSound)
			{
				m_sprendrer.sprite = TempSpriteOff ; 
			}
			else
			{
				m_sprendrer.sprite = m_ON ; 
			}
		}
	}
	private void changeColor(bool pbool)
	{
		if(pbool)
		{
			Color tempColor  ;
			tempColor = Color.green ; 
			renderer.material.color = new Color(tempColor.r,tempColor.g,tempColor.b,0.8f) ;
		}
		else
		{
			Color tempColor  ;
			tempColor = Color.white ; 
			renderer.material.color = new Color(tempColor.r,tempColor.g,tempColor.b,1.0f) ;
		}

	}

	/// <summary>
	/// A "SOUND" value of 0, or none, since GetInt then returns 0, selects m_ON and m_off; any
	/// other value selects m_ON1 and m_off2. The off sprite is shown at once when a renderer
	/// exists.
	/// </summary>
	public void CheckSound()
	{
		if(PlayerPrefs.GetInt("SOUND") == 0) {

			TempSpriteOn = m_ON;
			TempSpriteOff = m_off;
			if(m_sprendrer != null)
			{
				m_sprendrer.sprite = TempSpriteOff;
			} 

		}
		else {

			TempSpriteOn = m_ON1;
			TempSpriteOff = m_off2;
			if(m_sprendrer != null)
			{
				m_sprendrer.sprite = TempSpriteOff;
			} 

		}
	}
	
	public void PlayAnimation(Vector3 to,float speed)
	{
		StartCoroutine( AnimationPlay(to,speed));

	}
	
	/// <summary>
	/// Moves at _speed units per second; MoveTowards lands exactly on _to once within one step,
	/// which ends the loop, while a speed of zero keeps it looping without moving.
	/// </summary>
	IEnumerator AnimationPlay (Vector3 _to,float _speed)
	{
		bool run = true;
		while(run)
		{
			transform.position = Vector3.MoveTowards ( transform.position, _to, _speed * Time.deltaTime);
			
			if ( transform.position.Equals(_to))
			{
				run = false;
			
			}
			yield return null;
		}
	}
}
