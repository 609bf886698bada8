/*
 * Lazily creates one persistent audio object with a single AudioSource and four clips loaded from
 * Resources, and plays button, game-over or looping theme music through it. Every play call first
 * reads the SOUND preference: 0 means sound on, and any other value stops playback instead.
 * Because all clips share one source, starting any clip cuts off whatever was playing, background
 * music included.
 */
using UnityEngine;
public class ButtonSoundManagerCs : MonoBehaviour
{
    private static AudioSource _audiosource = null;
	private static AudioClip _btnclip = null;
	private static AudioClip _musicClip = null;
	private static AudioClip _GameOverClip = null;
	private static AudioClip _Scary = null;
	private static ButtonSoundManagerCs minstance;

	public static ButtonSoundManagerCs Instance
    {
        get
        {
            // The first access builds the object, keeps it across scene loads and fills the static
            // source and clips; later calls return the cached component.
            if (minstance == null)
            {
                GameObject go = new GameObject();
                go.name = "ButtonSoundManager";
                go.transform.position = new Vector3(0, 0, -10);
                DontDestroyOnLoad(go);
                minstance = go.AddComponent<ButtonSoundManagerCs>();
                _audiosource = go.AddComponent<AudioSource>();
				_btnclip = Resources.Load("Xbutton") as AudioClip;
				_musicClip = Resources.Load("Music") as AudioClip;
				_GameOverClip = Resources.Load("GameOver") as AudioClip;
				_Scary = Resources.Load("Scary") as AudioClip;
            }
            return minstance;
	}
    }

	//------------playbtn-Sound-----------------------
    
    public void PlayBtnSound()
	{
		if(PlayerPrefs.GetInt("SOUND") == 0)
		{
			_audiosource.clip = _btnclip;
			_audiosource.Play();
			_audiosource.loop = false;
		}
		else
		{
			StopSound();
		}
    }
	//----------GameOver-clip------------------------
	public void PlayGamoverClip()
	{
		if(PlayerPrefs.GetInt("SOUND") == 0)
		{
			_audiosource.clip = _GameOverClip;
			_audiosource.Play();
			_audiosource.loop = false;
		}else
		{
			StopSound();
		}
	}
	//-------------BG-Music--------------------------
	public void PlayBgMusic(E_THEME theme)
	{	
		if(PlayerPrefs.GetInt("SOUND") == 0)
		{
			// A theme other than these two keeps the previous clip and volume but still plays it
			// looping.
			if(theme == E_THEME.e_Classic)
			{
				_audiosource.clip = _musicClip;
				_audiosource.volume = 0.3f;
			}
			else if(theme == E_THEME.e_GraveYard)
			{

				_audiosource.clip = _Scary;
				_audiosource.volume = 1.0f;
			}
			
			_audiosource.Play();
			_audiosource.loop = true;
		}
		else
		{
			StopSound();
		}
		
		
	}
	//--------------Stop Sound-----------------------
	public void StopSound()
	{
		_audiosource.Stop();
	}
}
