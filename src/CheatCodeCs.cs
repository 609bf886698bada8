/*
 * Holding the primary mouse button longer than mi_MaxTimeInSec seconds opens a hidden form drawn
 * with immediate-mode GUI. Matching credentials switch that form to a score form, and a whole
 * number entered there is saved to PlayerPrefs under "BESTSCORE". OnGUI drives the whole flow
 * through mb_EnableCheatCode and mb_IsCorrectPass, a CustomTimer measures the hold, and
 * ResolutionHelper scales every rect.
 */
using UnityEngine;

public class CheatCodeCs : MonoBehaviour {
	//Variable that were supposed to display cheat code
	//and its timer
	private bool mb_EnableCheatCode;
	private bool mb_IsCorrectPass;
	private CustomTimer CustomTimerobj;

	//Cheat Code Username and Password
	public string mstr_Username="CHEAT_USERNAME";
	public string mstr_password="CHEAT_PASSWORD";

	//Capture what is typed by the user
	private string mstr_enter_Username=string.Empty;
	private string mstr_enter_password=string.Empty;
	private string mstr_enter_number=string.Empty;

	//If the username and password is incorrect
	private bool mb_diaplayWrongUser;

	//style of username and password 
	public GUIStyle m_guistyle;

	//Time take in second
	public int mi_MaxTimeInSec=120;

	void OnGUI()
	{
		// If another hold passes the limit while the form is open, mb_IsCorrectPass goes back to
		// false and the credentials form returns.
		if(CustomTimerobj!=null&&CustomTimerobj.TimerDifference()>mi_MaxTimeInSec)
		{
			mb_EnableCheatCode=true;
			mb_IsCorrectPass=false;
			CustomTimerobj=null;
		}

		if(Input.GetMouseButtonDown(0))
		{
			CustomTimerobj=new CustomTimer();
			CustomTimerobj.startTimer();
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// Releasing early drops the timer, so the hold must be unbroken.
			CustomTimerobj=null;
		}
		if(mb_EnableCheatCode==false)
		{
			return;
		}

		if(mb_EnableCheatCode==true&&mb_IsCorrectPass==false)
		{
			//Maintaining a resolution of 320,480 for mobile devices and screens
			GUI.TextField(ResolutionHelper(new Rect(150f,0.0f,50f,50f)),"username",m_guistyle);
			mstr_enter_Username =GUI.TextField (ResolutionHelper(new Rect (200f, 0.0f, 100f, 50f)), mstr_enter_Username);

			GUI.TextField(ResolutionHelper(new Rect(150f,50f,50f,50f)),"password",m_guistyle);
			mstr_enter_password =GUI.PasswordField (ResolutionHelper(new Rect (200f, 50f, 100f, 50f)), mstr_enter_password, '*');
			
			if(GUI.Button(ResolutionHelper(new Rect(200f,100f,100f,50f)),"Submit"))
			{
				// The comparison is exact and case-sensitive against the public fields.
				if(mstr_enter_Username == mstr_Username && mstr_password == mstr_enter_password)
				{
					mb_IsCorrectPass=true;
					mb_diaplayWrongUser=false;
				}
				else
				{
					mb_IsCorrectPass=false;
					mb_diaplayWrongUser=true;
				}
			}
			if(mb_diaplayWrongUser)
			{
				GUI.TextField(ResolutionHelper(new Rect(180f,150f,120f,50f)),"Username and Password Incorrect",m_guistyle);
			}
		}

		if(mb_EnableCheatCode==true && mb_IsCorrectPass == true)
		{
			GUI.TextField (ResolutionHelper(new Rect(200f, 0.0f, 100f, 50f)), "Enter your Desire Score", m_guistyle);
		
			mstr_enter_number =GUI.TextField (ResolutionHelper(new Rect(200f,50f,100f,50f)), mstr_enter_number);
			
			// With an empty field, Submit does nothing.
			if(GUI.Button(ResolutionHelper(new Rect(200f,100f,100f,50f)),"Submit")&&mstr_enter_number.Length>0)
			{
				// A whole number entered becomes the best score.
				int iScore;
				if(int.TryParse(mstr_enter_number,out iScore))
				{
					PlayerPrefs.SetInt("BESTSCORE",iScore);
				}
				// The form closes and the inputs reset even when TryParse fails, for example on
				// letters or a value beyond int range; the saved score is then left unchanged.
				mb_EnableCheatCode=false;
				mb_diaplayWrongUser=false;
				CustomTimerobj=null;

				mstr_enter_Username=string.Empty;
				mstr_enter_password=string.Empty;
				mstr_enter_number=string.Empty;
			}
		}
	}
	/// <summary>
	/// Maps a rect laid out for 320x480 to the current screen; on 640x960 both factors are 2, so
	/// (200,0,100,50) becomes (400,0,200,100).
	/// </summary>
	Rect ResolutionHelper(Rect rect)
	{
		float XAxis = Screen.width / 320f;
		float YAxis = Screen.height / 480f;
		return new Rect(rect.x*XAxis, rect.y*YAxis, rect.width*XAxis, rect.height*YAxis);
	}
}
class CustomTimer
{
	public float mf_start;
	public void startTimer()
	{
		mf_start=Time.time;
	}
	/// <summary>
	/// Returns the seconds of game time since startTimer.
	/// </summary>
	public float TimerDifference()
	{
		return Time.time-mf_start;
	}
		
}
