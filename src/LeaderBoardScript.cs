/*
 * Keeps a top-N score table in PlayerPrefs keys SCORE_BOARD0 onward, N being the number of
 * TextMesh slots, showing zero or unset entries as "-". It tracks the all-time best under
 * BESTSCORE and returns to the main menu on the menu button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LeaderBoardScript : ButtonManager {

	public TextMesh[] _scoreboard;
	List<int> _miscorelist = new List<int>();
	public GameObject LeaderBoard,Mainmenu;
	// Use this for initialization
	void Start () {
		for(int i=0; i<_scoreboard.Length; i++)
		{
			int tempScore = PlayerPrefs.GetInt ("SCORE_BOARD"+i);
			if(tempScore >0)
			{
				_scoreboard[i].text = tempScore.ToString();
			}else
			{
				_scoreboard[i].text = "-";
			}
		}
		
	}

	public void setScores(int presentScore)
	{
		print ("setscores");
		_miscorelist.Clear();
		for(int i=0; i<_scoreboard.Length;i++)
		{
			_miscorelist.Add(PlayerPrefs.GetInt ("SCORE_BOARD"+i));
		}
		// Adds the new score to the stored N, sorts descending and keeps the first N, so the
		// lowest drops off; for example, stored 50, 30, 0 plus 40 becomes 50, 40, 30.
		_miscorelist.Add(presentScore);
		_miscorelist.Sort();
		_miscorelist.Reverse();

		for(int i=0; i<_scoreboard.Length;i++)
		{
			PlayerPrefs.SetInt ("SCORE_BOARD"+i,_miscorelist[i]);
		}

		for(int i=0;i<_scoreboard.Length; i++)
		{
			if(_miscorelist[i]>0)
			{
				_scoreboard[i].text = _miscorelist[i].ToString();
			}else
			{
				_scoreboard[i].text = "-";
			}
		}
	
		
		//update BestScore
		if(PlayerPrefs.GetInt("BESTSCORE") < _miscorelist[0])
		{
			PlayerPrefs.SetInt ("BESTSCORE",_miscorelist[0]);
		}
	}

	public int getHighScore()
	{
		return PlayerPrefs.GetInt("BESTSCORE");
	}

	IEnumerator hignscoreAnim()
	{
		yield return new WaitForSeconds(1f);
	}

	public override void OnSelectedEvent (GameObject item)
	{
		if(Mainmenu.activeInHierarchy)
			return;
		if(item.name == "Btn_MENU")
		{
			LeaderBoard.SetActive(false);
			Mainmenu.SetActive(true);
		}
		
	}

}
