using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MenuManager: ButtonManager {


	private Ray m_ray;
	private RaycastHit m_hit;
	public GameObject mg_player;
	public GameObject mg_menuscene;
	public GameObject mg_PauseBtn;
	public GameObject mg_GameoverScene;
	public GameObject mg_PauseScene;
	public GameObject mg_RemoveAds;
	public GameObject mg_Sound;
	public GameObject mg_moreGames;
	public GameObject _SettingsPrefab;
	public TextMesh mtxt_bestScore;

	//gameover variables
	public TextMesh mtxt_yourScore;
	public GameObject mg_Continue;
	public GameObject mg_Menu1;
	public GameObject mg_Replay;
	public GameObject mg_Menu2;

	//theme variable
	public GraveYardManager graveyardManager;
	public static E_THEME e_currentTheme;

	public CanvasScaler canvas;


	public Sprite ImageOn;
	public Sprite ImageOff;
	public Image sound;
	// Use this for initialization
	void Awake()
	{
		if(_OrthographicCamera.aspect > 2.4f)
		{
			canvas.matchWidthOrHeight = 1;
		}
		Input.multiTouchEnabled = false;
		Application.targetFrameRate = 60;
	}
	void Start () 
	{

		if(PlayerPrefs.GetInt("FIRST_LAUNCH") == 0)
		{
			e_currentTheme = E_THEME.e_Classic;
			graveyardManager.DisableGraveyard();
			
			PlayerPrefs.SetInt("FIRST_LAUNCH",1);
			mg_player.SetActive(true);
			mg_GameoverScene.SetActive(false);
			mg_menuscene.SetActive(false);
			playermovement.mb_tutorial = true;
			mg_player.GetComponent<playermovement>().StartGame();
		}

		float f_screenRatio = (float)Screen.width/Screen.height;

		float f_cureectPOs = 1;

		if(f_screenRatio>1.2f && f_screenRatio < 1.4f)
		{
			f_cureectPOs = 0.75f;

		}
		else if(f_screenRatio>1.4f && f_screenRatio < 1.58f)
		{
			f_cureectPOs = 0.85f;

		}
		else if(f_screenRatio>=1.58f && f_screenRatio < 1.7f)
		{
			f_cureectPOs = 0.95f;
		}
		else if(f_screenRatio >= 1.9f)
		{
			f_cureectPOs = 1.5f;
		}

		//Note: DO NOT EDIT!!!! object placing logic
		mg_PauseBtn.transform.position = new Vector3(mg_PauseBtn.transform.position.x*f_cureectPOs,mg_PauseBtn.transform.position.y,mg_PauseBtn.transform.position.z);
	  // Note-Ends
	}
	void OnEnable()
	{

		//UI settings.   
		float f_getBestScore = PlayerPrefs.GetInt("BESTSCORE");
		float f_getYourScore =  PlayerPrefs.GetInt("YOURSCORE");

		if( f_getBestScore > 0)
		{
			mtxt_bestScore.text = "BEST SCORE : " + f_getBestScore;
			mtxt_bestScore.gameObject.SetActive(true);
		}else
		{
			mtxt_bestScore.text = "MAZE RUNNER";
			mtxt_bestScore.gameObject.SetActive(true);
		}
			
		mtxt_yourScore.text = "YOUR SCORE : " + f_getYourScore;

		//RemoveAds settings
		RemoveAds();

		//sound settings
		CheckSound();
		if(this.gameObject.name == "_PauseScene")
		{
			mg_Continue.SetActive(false);
			mg_Menu1.SetActive(false);
			StartCoroutine(PauseSceneAnimations());

		}else if(this.gameObject.name == "GameOver")
		{
			int currentPlayCOunt = PlayerPrefs.GetInt("RATEAPPLICATION");
			PlayerPrefs.SetInt("RATEAPPLICATION",currentPlayCOunt + 1);

			if(currentPlayCOunt > 0 && currentPlayCOunt % 25 == 0){
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,string.Empty);
			}

			GoogleAnalytics(f_getYourScore);
			mg_Replay.SetActive(false);
			mg_Menu2.SetActive(false);
			StartCoroutine(GameOverSceneAnimations());
			
		}else if(!playermovement.mb_tutorial)
		{
			print ("calling main menu scene");
		}
		
	}
	void GoogleAnalytics(float f_YourScore)
	{
		if(f_YourScore>=1000)
		{
			string EventAction = "Scored above 1000";

		}else if(f_YourScore>=750 && f_YourScore<1000)
		{
			string EventAction = "Scored between 750 to 1000";
			
		}else if(f_YourScore>=500 && f_YourScore<750)
		{
			string EventAction = "Scored between 500 to 750";

		}else if(f_YourScore>=300 && f_YourScore<500)
		{
			string EventAction = "Scored between 300 to 500";
			
		}else if(f_YourScore>=100 && f_YourScore<300)
		{
			string EventAction = "Scored between 100 to 300";
			
		}else if(f_YourScore>=50 && f_YourScore<100)
		{
			string EventAction = "Scored between 50 to 100";
			
		}
	}
	IEnumerator PauseSceneAnimations()
	{
		
		if(PlayerPrefs.GetInt("NOADS")>1){
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty);
		}
			
		mg_Continue.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		mg_Menu1.SetActive(true);
	}
	
	IEnumerator GameOverSceneAnimations()
	{
		
		mg_Replay.SetActive(true);
		
		yield return new WaitForSeconds(0.3f);
		
		mg_Menu2.SetActive(true);
		
	}

	//-------------------------Radiobutton events---------------------------
	public void OnClassicThemeClicked()
	{
		e_currentTheme = E_THEME.e_Classic;
		graveyardManager.DisableGraveyard();
		ButtonSoundManagerCs.Instance.PlayBtnSound();
		ButtonSoundManagerCs.Instance.PlayBgMusic(e_currentTheme);
		mg_player.SetActive(true);
		mg_GameoverScene.SetActive(false);
		mg_menuscene.SetActive(false);
		playermovement.mb_tutorial = false;
		mg_player.GetComponent<playermovement>().StartGame();
	}
	
	public void OnGraveYardButtonClicked()
	{
		e_currentTheme = E_THEME.e_GraveYard;
		graveyardManager.EnableeGraveyard();
		ButtonSoundManagerCs.Instance.PlayBtnSound();
		ButtonSoundManagerCs.Instance.PlayBgMusic(e_currentTheme);
		mg_player.SetActive(true);
		mg_GameoverScene.SetActive(false);
		mg_menuscene.SetActive(false);
		playermovement.mb_tutorial = false;
		mg_player.GetComponent<playermovement>().StartGame();
	}
	public void OnTutorialClicked()
	{
		e_currentTheme = E_THEME.e_Classic;
		graveyardManager.DisableGraveyard();

		ButtonSoundManagerCs.Instance.PlayBtnSound();

		mg_player.SetActive(true);
		mg_GameoverScene.SetActive(false);
		mg_menuscene.SetActive(false);

		playermovement.mb_tutorial = true;
		mg_player.GetComponent<playermovement>().StartGame();	
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty);
	}


	//--------------------Sound Button---------------------
	public void OnSoundButtonClicked()
	{
		if(PlayerPrefs.GetInt("SOUND") == 1)
		{
			PlayerPrefs.SetInt("SOUND",0);
		}else
		{
			PlayerPrefs.SetInt("SOUND",1);
		}

		CheckSound();

		ButtonSoundManagerCs.Instance.PlayBtnSound();
	}

	public void OnLeaderBoardClicked()
	{
		Debug.Log ("Leader board clicked");
		ButtonSoundManagerCs.Instance.PlayBtnSound();
		_SettingsPrefab.gameObject.SetActive(true);
		Instantiate(_SettingsPrefab);
	}
	//-------------Rate Interface------------
	public void OnRateButtonClicked()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,string.Empty);
	}
	
	//-------------RemoveAds-------------
	public void OnRemoveAdsClicked()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable,"1",OnRemoveAdsCallback);
		ButtonSoundManagerCs.Instance.PlayBtnSound();
	
	}

	//------------Base Classes Related To Button-------------
	
	public override void OnSelectedEvent (GameObject item)
	{
		if(item.name == "Btn_MENU")
		{
			ButtonSoundManagerCs.Instance.PlayBtnSound();
			mg_player.SetActive(false);
			mg_GameoverScene.SetActive(false);
			mg_menuscene.SetActive(true);
			mg_PauseScene.SetActive(false);
			mg_PauseBtn.SetActive(false);
		}
		else if(item.name == "Btn_Tutorial")
		{
			ButtonSoundManagerCs.Instance.PlayBtnSound();

			mg_player.SetActive(true);
			mg_GameoverScene.SetActive(false);
			mg_menuscene.SetActive(false);

			playermovement.mb_tutorial = true;
			mg_player.GetComponent<playermovement>().StartGame();	
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty);
		}
		else if(item.name == "Settings")
		{
			print ("SettingbTN pressed");
			ButtonSoundManagerCs.Instance.PlayBtnSound();
			_SettingsPrefab.gameObject.SetActive(true);
			Instantiate(_SettingsPrefab);
		}
		else if(item.name == "Btn_Removeads")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable,"1",OnRemoveAdsCallback);
			ButtonSoundManagerCs.Instance.PlayBtnSound();
		}
		else if(item.name == "Btn_Sound")
		{
			if(PlayerPrefs.GetInt("SOUND") == 1)
			{
				PlayerPrefs.SetInt("SOUND",0);
			}else
			{
				PlayerPrefs.SetInt("SOUND",1);
			}
			
			CheckSound();
			
			ButtonSoundManagerCs.Instance.PlayBtnSound();
		}
		else if(item.name == "Btn_PLAY")
		{
			ButtonSoundManagerCs.Instance.PlayBtnSound();
			ButtonSoundManagerCs.Instance.PlayBgMusic(e_currentTheme);
			mg_player.SetActive(true);
			mg_GameoverScene.SetActive(false);
			mg_menuscene.SetActive(false);
			
			playermovement.mb_tutorial = false;
			mg_player.GetComponent<playermovement>().StartGame();
		}
		else if(item.name == "Btn_Continue")
		{
			mg_player.GetComponent<ChangeLightColor>().DecreaseCounter();
			ButtonSoundManagerCs.Instance.PlayBtnSound();
			ButtonSoundManagerCs.Instance.PlayBgMusic(e_currentTheme);
			mg_player.GetComponent<playermovement>().ResumeGame(true);
			mg_PauseScene.SetActive(false);
		}
		else if(item.name == "Btn_Reply")
		{
			ButtonSoundManagerCs.Instance.PlayBtnSound();
			ButtonSoundManagerCs.Instance.PlayBgMusic(e_currentTheme);
			mg_GameoverScene.SetActive(false);
			mg_player.SetActive(true);
			mg_menuscene.SetActive(false);
			mg_player.GetComponent<playermovement>().ResumeGame(false);
		}	
	}
	
	void OnRemoveAdsCallback(eEXTERNAL_REQ_TYPE eRequestType,
	                          string strRequestedData,
	                          string result)
	{
		if(eRequestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
		{
			if(result == "true")
			{
				PlayerPrefs.SetInt("REMOVE_ADS",1);
				
				RemoveAds();
				
				string t = "In-App Success";
			}
			else
			{
				string t = "In-App Success";
			}
		}
	
	}


	void RemoveAds()
	{
		if(PlayerPrefs.GetInt("REMOVE_ADS") == 1)
		{
			mg_RemoveAds.SetActive(false);
			
		}else
		{
			mg_RemoveAds.SetActive(true);
		}
	}

	//sound button
	void CheckSound()
	{
		if(PlayerPrefs.GetInt("SOUND") == 0)
		{
			if(sound != null)
			{
				sound.sprite =  ImageOn;
			}
		}else
		{
			if(sound != null)
			{
				sound.sprite =  ImageOff;
			}
		}
	}



}
