/*
 * Each frame it maps the Escape key to navigation: it quits from the main menu, returns from the
 * leaderboard to the menu, or tears gameplay, pause and game-over screens back down to the menu.
 */
using UnityEngine;

public class AndroidEscapeButton : MonoBehaviour {

	public GameObject _menuScene,_PauseScene,_GameOverscene,lederboard, _player, _pauseButton, _hand;
	public GameObject _VideoAdsPopup;

	public GUIText _timerTxt;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(_menuScene.activeInHierarchy)
			{
				Application.Quit();
			}
			
			// The menu check has already run for this press, so re-enabling the menu here returns
			// to it without also quitting.
			if(lederboard.activeInHierarchy)
			{
				lederboard.SetActive(false);
				_menuScene.SetActive(true);
			}
			
			if(_PauseScene.activeInHierarchy || _GameOverscene.activeInHierarchy ||_player.activeInHierarchy )
			{
				_menuScene.SetActive(true);
				_player.SetActive(false);
				_GameOverscene.SetActive(false);
				_PauseScene.SetActive(false);
				_pauseButton.SetActive(false);
				_hand.SetActive(false);
				_timerTxt.text = " ";
				_VideoAdsPopup.SetActive(false);
				ButtonSoundManagerCs.Instance.StopSound(); 
			}
		
		
		}
	}
}
