using UnityEngine;

public enum e_swipeStatus
{
	E_UP,
	E_LEFT,
	E_RIGHT
}

/// <summary>
/// The run: the player goes the way of the last swipe until an obstacle ends it. Taps on the pause
/// button come through ButtonManager.
/// </summary>
public class playermovement : ButtonManager {

	public static bool mb_tutorial;
	public e_swipeStatus e_touch_status;

	public GameObject mg_PauseBtn;
	public GameObject mg_PauseScene;
	public GameObject mg_GameoverScene;
	public GameObject mg_hand;
	public GUIText mtxt_timer;
	public LeaderBoardScript leaderBoard;

	public float mf_speed = 5.0f;
	public float mf_swipeLength = 50.0f;

	private Vector3 mv_startPosition;
	private Vector3 mv_swipeStart;
	private float mf_distance;
	private bool mb_isRunning;
	private ChangeLightColor mChangeLightColor;
	private RaycastHit mHit;

	void Awake()
	{
		mv_startPosition = transform.position;
		mChangeLightColor = GetComponent<ChangeLightColor>();
	}

	public void StartGame()
	{
		transform.position = mv_startPosition;
		e_touch_status = e_swipeStatus.E_UP;
		mf_distance = 0;
		// The tap that started the run is no swipe.
		mv_swipeStart = Input.mousePosition;
		mChangeLightColor.ChangeColor();
		mg_hand.SetActive(mb_tutorial);
		ResumeGame(true);
	}

	/// <summary>
	/// true goes on with the paused run; false starts a new one.
	/// </summary>
	public void ResumeGame(bool pContinue)
	{
		if(!pContinue)
		{
			StartGame();
		}
		else
		{
			mChangeLightColor.ChangeBG();
			mg_PauseBtn.SetActive(true);
			mb_isRunning = true;
		}
	}

	public override void Update()
	{
		base.Update();

		// A press is kept while paused, so the tap on Continue counts as no swipe.
		if(Input.GetMouseButtonDown(0))
		{
			mv_swipeStart = Input.mousePosition;
		}
		if(!mb_isRunning)
		{
			return;
		}
		if(Input.GetMouseButtonUp(0))
		{
			Vector3 sSwipe = Input.mousePosition - mv_swipeStart;
			if(sSwipe.magnitude > mf_swipeLength)
			{
				if(Mathf.Abs(sSwipe.x) > Mathf.Abs(sSwipe.y))
				{
					e_touch_status = (sSwipe.x < 0) ? e_swipeStatus.E_LEFT : e_swipeStatus.E_RIGHT;
				}
				else if(sSwipe.y > 0)
				{
					e_touch_status = e_swipeStatus.E_UP;
				}
			}
		}

		Vector3 sWay = new Vector3(0,1,0);
		if(e_touch_status == e_swipeStatus.E_LEFT)
		{
			sWay = new Vector3(-1,0,0);
		}
		else if(e_touch_status == e_swipeStatus.E_RIGHT)
		{
			sWay = new Vector3(1,0,0);
		}
		float fStep = mf_speed * Time.deltaTime;
		if(Physics.Raycast(transform.position,sWay,out mHit,fStep) && mHit.collider.tag == "Obstacle")
		{
			GameOver();
			return;
		}
		transform.position += sWay * fStep;
		mf_distance += fStep;
		mtxt_timer.text = ((int)mf_distance).ToString();
	}

	public override void OnSelectedEvent(GameObject item)
	{
		if(item == mg_PauseBtn)
		{
			mb_isRunning = false;
			mg_PauseBtn.SetActive(false);
			mg_PauseScene.SetActive(true);
		}
	}

	void GameOver()
	{
		int iScore = (int)mf_distance;
		mb_isRunning = false;
		// Saved before the GameOver scene shows, since its MenuManager reads them when enabled.
		PlayerPrefs.SetInt("YOURSCORE",iScore);
		leaderBoard.setScores(iScore);
		ButtonSoundManagerCs.Instance.PlayGamoverClip();
		mg_PauseBtn.SetActive(false);
		mg_GameoverScene.SetActive(true);
		gameObject.SetActive(false);
	}
}
