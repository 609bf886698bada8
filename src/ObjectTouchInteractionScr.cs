/*
 * Lets the player drag this rigidbody with the pointer and fling it on release. Start creates a
 * connector object with a FixedJoint. A press that raycasts onto this object and lands between
 * restricedRange and _MaxRange of restricterPosition snaps the object to the pointer and joins it
 * to the connector, which then follows the pointer. Pointer travel builds a running throw
 * strength. Release, leaving the screen or range, or the PlayerRelease timeout then detaches the
 * joint and calls DoThrowEffect. Update polls only HandleMouseClick while mbTouchActive is set;
 * HandleTouch repeats the same steps per finger, tracked by fingerId.
 */
using UnityEngine;
using System.Collections;

public class ObjectTouchInteractionScr : MonoBehaviour
{

	public delegate void _InteractionCallBack ();

	public _InteractionCallBack _InteractionBeganCallBack;
	public _InteractionCallBack _InteractionCompleteCallBack;
	public GameObject _JointObjectPrefab;
	private GameObject mJointObject;
	private FixedJoint mJoint;
	private RaycastHit mRaycastHit;

	private bool mbMouseActive;
	private bool mbWasInRestrictedRange;

	private Vector3 mvecMousePosition;
	private Vector3 mvecMouseCurPositionConverted;
	private Vector3 mvecMousePrevPositionConverted;

	public float _MovementSensitivity = 1.0f;

	private Vector3 mMovementDirection = Vector3.zero;
	/// <summary>
	/// Holds a running average of pointer step lengths during a drag; DoThrowEffect clamps it and
	/// resets it to zero.
	/// </summary>
	private float mThrowForce = 100.0f;
	public float ThrowSensitivity = 1.0f;
	public float MaxThrowForce = 0.8f;
	public float _MaxRange = 5.0f;
	public bool hasRestrictedRange = true;
	public Vector3 restricterPosition = Vector3.zero;
	/// <summary>
	/// Sets an inner radius around restricterPosition. A press inside it is refused even when
	/// hasRestrictedRange is false. During a drag, the connector stops following while the pointer
	/// stays inside it, unless hasRestrictedRange is false.
	/// </summary>
	public float restricedRange = 1.0f;

	//operations
	private Touch currentTouch;

	/// <summary>
	/// When set, each grab starts PlayerRelease, so a hold ends after mfLimitedTouchDuration
	/// seconds.
	/// </summary>
	public bool mbIsLimitedTouchDuration;
	private bool mbTouchActive = true;
	public float mfLimitedTouchDuration = 5.0f;

	// Use this for initialization
	void Start ()
	{
		// The joint lives on the connector; setting this object's rigidbody as its connectedBody
		// is what makes the object follow the pointer.
		mJointObject = Instantiate (_JointObjectPrefab)as GameObject;
		mJointObject.name = "Mouse Joint Connector";
		mJoint = mJointObject.AddComponent<FixedJoint> ();
		mThrowForce = 0.0f;
		mMovementDirection = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (mbTouchActive == true) {
			HandleMouseClick ();
		}
	}

	void HandleMouseClick ()
	{
		if (Input.GetMouseButtonDown (0)) {
			if (mbMouseActive == false) {
				mvecMousePosition = Input.mousePosition;
				mvecMouseCurPositionConverted = Camera.main.ScreenToWorldPoint (mvecMousePosition);
				// The raycast uses the converted point before its z is zeroed on the next line.
				if (IsPlayerSelected (mvecMouseCurPositionConverted) == true) {
					mvecMouseCurPositionConverted.z = 0.0f;
					if ((mvecMouseCurPositionConverted - restricterPosition).magnitude < this._MaxRange) {
						if ((mvecMouseCurPositionConverted - restricterPosition).magnitude > restricedRange) {
							if (mbIsLimitedTouchDuration == true) {
								StartCoroutine ("PlayerRelease");
							}
							mbMouseActive = true;
							// Zeroing both velocities keeps leftover motion from carrying into the
							// drag.
							mJointObject.rigidbody.velocity = Vector3.zero;
							gameObject.rigidbody.velocity = Vector3.zero;
							mJointObject.transform.position = mvecMouseCurPositionConverted;
							mvecMousePrevPositionConverted = mvecMouseCurPositionConverted;
							gameObject.transform.position = mJointObject.transform.position;
							// The object is placed on the connector first, so the joint holds the
							// two together at the pointer rather than at their earlier offset.
							mJoint.connectedBody = gameObject.rigidbody;
							if (_InteractionBeganCallBack != null) {
								_InteractionBeganCallBack ();
							}
						}
					}
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			if (mbMouseActive == true) {
				if (mbIsLimitedTouchDuration == true) {
					StopCoroutine ("PlayerRelease");
				}

				mbMouseActive = false;
				mvecMouseCurPositionConverted = Input.mousePosition;
				mvecMouseCurPositionConverted.z = 0.0f;
				mvecMousePrevPositionConverted = mvecMouseCurPositionConverted;
				// Detaching frees the object; the throw then uses mMovementDirection from the last
				// drag step, not the release point.
				mJoint.connectedBody = null;
				DoThrowEffect ();
				if (_InteractionCompleteCallBack != null) {
					_InteractionCompleteCallBack ();
				}
			} 
		}

		if (mbMouseActive == true) {
			mvecMousePosition = Input.mousePosition;
			mvecMouseCurPositionConverted = Camera.main.ScreenToWorldPoint (mvecMousePosition);
			mvecMouseCurPositionConverted.z = 0.0f;
			if ((mvecMouseCurPositionConverted - restricterPosition).magnitude > restricedRange || hasRestrictedRange==false) {

				// On leaving the inner radius, the previous point is reset and the object is
				// teleported to the pointer, so the jump does not count as a throw stroke.
				if (mbWasInRestrictedRange == true) {
					mbWasInRestrictedRange = false;
					mvecMousePrevPositionConverted = mvecMouseCurPositionConverted;
					gameObject.transform.position = mvecMousePrevPositionConverted;
					mJointObject.transform.position = mvecMouseCurPositionConverted;
				}

				mMovementDirection = mvecMouseCurPositionConverted - mvecMousePrevPositionConverted;
				// Steps shorter than _MovementSensitivity leave the previous point in place, so
				// slow motion adds up until it crosses the threshold. For example, with a strength
				// of 0, a step of 1.2 gives 0.6, and a second step of 1.2 gives 0.9.
				if (mMovementDirection.magnitude >= _MovementSensitivity) {
					mThrowForce = (Vector3.Magnitude (mMovementDirection) + mThrowForce) / 2.0f;
					mvecMousePrevPositionConverted = mvecMouseCurPositionConverted;
				}

				mJointObject.transform.position = mvecMouseCurPositionConverted;
			} else {
				if (mbWasInRestrictedRange == false) {
					mbWasInRestrictedRange = true;
				}
			}
			// Going off-screen or beyond _MaxRange ends the drag with a throw, just as a release
			// would.
			bool check = false;
			if (mvecMousePosition.x > Screen.width || mvecMousePosition.x < 0) {
				check = true;
			}
			if (mvecMousePosition.y > Screen.height || mvecMousePosition.y < 0) {
				check = true;
			}
			if ((mvecMouseCurPositionConverted - restricterPosition).magnitude > _MaxRange) {
				check = true;
			}

			if (check == true) {
				if (mbIsLimitedTouchDuration == true) {
					StopCoroutine ("PlayerRelease");
				}

				mbMouseActive = false;
				mvecMousePosition = Input.mousePosition;
				mJoint.connectedBody = null;
				DoThrowEffect ();
				if (_InteractionCompleteCallBack != null) {
					_InteractionCompleteCallBack ();
				}
			}
		}
	}

	/// <summary>
	/// Follows the same flow as HandleMouseClick but for touches. Only the touch whose fingerId was
	/// stored in currentTouch at grab time can move or release the object; while a drag is active,
	/// Began touches from other fingers are ignored.
	/// </summary>
	void HandleTouch ()
	{
		int length = Input.touchCount;
		if (length > 0) {
			for (int i=0; i<length; i++) {
				Touch cur = Input.GetTouch (i);
				if (cur.phase == TouchPhase.Began) {
					if (mbMouseActive == false) {
						mvecMousePosition = cur.position;
						mvecMouseCurPositionConverted = Camera.main.ScreenToWorldPoint (mvecMousePosition);
						if (IsPlayerSelected (mvecMouseCurPositionConverted) == true) {
							mvecMouseCurPositionConverted.z = 0.0f;
							if ((mvecMouseCurPositionConverted - restricterPosition).magnitude < _MaxRange) {
								if ((mvecMouseCurPositionConverted - restricterPosition).magnitude > restricedRange) {
									if (mbIsLimitedTouchDuration == true) {
										StartCoroutine ("PlayerRelease");
									}
									mbMouseActive = true;
									currentTouch = cur;
									mJointObject.rigidbody.velocity = Vector3.zero;
									gameObject.rigidbody.velocity = Vector3.zero;
									mJointObject.transform.position = mvecMouseCurPositionConverted;
									mvecMousePrevPositionConverted = mvecMouseCurPositionConverted;
									gameObject.transform.position = mJointObject.transform.position;
									mJoint.connectedBody = gameObject.rigidbody;
									if (_InteractionBeganCallBack != null) {
										_InteractionBeganCallBack ();
									}
								}
							}
						}
					}
				} else if (cur.phase == TouchPhase.Ended) {
					if (currentTouch.fingerId == cur.fingerId) {
						if (mbMouseActive == true) {
							if (mbIsLimitedTouchDuration == true) {
								StopCoroutine ("PlayerRelease");
							}
								
							mbMouseActive = false;
							mvecMouseCurPositionConverted = cur.position;
							mvecMouseCurPositionConverted.z = 0.0f;
							mvecMousePrevPositionConverted = mvecMouseCurPositionConverted;
							mJoint.connectedBody = null;
							DoThrowEffect ();
							if (_InteractionCompleteCallBack != null) {
								_InteractionCompleteCallBack ();
							}
						}
					}
				}

				// Runs in the same pass as a Began grab, so the first drag step happens at once.
				if (mbMouseActive == true && cur.fingerId == currentTouch.fingerId) {
					mvecMousePosition = cur.position;
					mvecMouseCurPositionConverted = Camera.main.ScreenToWorldPoint (mvecMousePosition);
					mvecMouseCurPositionConverted.z = 0.0f;
					if ((mvecMouseCurPositionConverted - restricterPosition).magnitude > restricedRange || hasRestrictedRange==false) {

						if (mbWasInRestrictedRange == true) {
							mbWasInRestrictedRange = false;
							mvecMousePrevPositionConverted = mvecMouseCurPositionConverted;
							gameObject.transform.position = mvecMousePrevPositionConverted;
							mJointObject.transform.position = mvecMouseCurPositionConverted;
						}

						mMovementDirection = mvecMouseCurPositionConverted - mvecMousePrevPositionConverted;
						if (mMovementDirection.magnitude >= _MovementSensitivity) {
							mThrowForce = (Vector3.Magnitude (mMovementDirection) + mThrowForce) / 2.0f;
							mvecMousePrevPositionConverted = mvecMouseCurPositionConverted;
						}

						mJointObject.transform.position = mvecMouseCurPositionConverted;
					} else {
						if (mbWasInRestrictedRange == false) {
							mbWasInRestrictedRange = true;
						}
					}
					bool check = false;
					if (mvecMousePosition.x > Screen.width || mvecMousePosition.x < 0) {
						check = true;
					}
					if (mvecMousePosition.y > Screen.height || mvecMousePosition.y < 0) {
						check = true;
					}
					if ((mvecMouseCurPositionConverted - restricterPosition).magnitude > _MaxRange) {
						check = true;
					}

					if (check == true) {
						if (mbIsLimitedTouchDuration == true) {
							StopCoroutine ("PlayerRelease");
						}

						mbMouseActive = false;
						mvecMousePosition = Input.mousePosition;
						mJoint.connectedBody = null;
						DoThrowEffect ();
						if (_InteractionCompleteCallBack != null) {
							_InteractionCompleteCallBack ();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Started by name, so StopCoroutine with the same name cancels it on a normal release; if it
	/// survives the wait, it releases and throws as a normal release would.
	/// </summary>
	IEnumerator PlayerRelease ()
	{
		yield return new WaitForSeconds (mfLimitedTouchDuration);
		if (mbMouseActive == true) {
			mbMouseActive = false;
			mvecMousePosition = Input.mousePosition;
			mJoint.connectedBody = null;
			DoThrowEffect ();
			if (_InteractionCompleteCallBack != null) {
				_InteractionCompleteCallBack ();
			}
		}
	}

	void DoThrowEffect ()
	{
		// For example, a strength of 1.1 is cut to the default MaxThrowForce of 0.8, giving a
		// force of 0.8 × 1500 = 1200 along the normalized direction when ThrowSensitivity is 1.
		if (mThrowForce > MaxThrowForce) {
			mThrowForce = MaxThrowForce;
		}
		// A zero direction stays zero, so a grab with no counted movement applies no force.
		if (mMovementDirection.magnitude > 0.0f) {
			mMovementDirection = mMovementDirection.normalized;
		}
		gameObject.rigidbody.AddForce (mMovementDirection * mThrowForce * 1500.0f * ThrowSensitivity);
		mMovementDirection = Vector3.zero;
		mThrowForce = 0.0f;
	}

	bool IsPlayerSelected (Vector3 pos)
	{
		// Casts 40 units along +z and accepts only a hit on this object's own collider; any closer
		// collider in the way blocks the grab.
		if (Physics.Raycast (pos, new Vector3 (0, 0, 1), out mRaycastHit, 40.0f)) {
			if (mRaycastHit.collider.gameObject == gameObject) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Ends an active drag without a throw, then stops Update from polling input until
	/// activateTouch is called.
	/// </summary>
	public void deactivateTouch ()
	{
		if (mbMouseActive == true) {
			if (mbIsLimitedTouchDuration == true) {
				StopCoroutine ("PlayerRelease");
			}
			
			mbMouseActive = false;
			mvecMouseCurPositionConverted = Input.mousePosition;
			mvecMouseCurPositionConverted.z = 0.0f;
			mvecMousePrevPositionConverted = mvecMouseCurPositionConverted;
			mJoint.connectedBody = null;
			if (_InteractionCompleteCallBack != null) {
				_InteractionCompleteCallBack ();
			}
		} 
		mbTouchActive = false;
	}

	public void activateTouch ()
	{
		mbTouchActive = true;
	}
}
