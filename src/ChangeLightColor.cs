/*
 * Drives theme visuals: it recolours the obstacle, player and trail materials from a random
 * palette index that differs from the last one. It also cycles the background material through the
 * active theme's texture list. Each theme has its own counter pointing at the next texture to
 * show, and DecreaseCounter steps the active one back with wraparound.
 */
using UnityEngine;

public class ChangeLightColor : MonoBehaviour 
{

	public MenuManager menuManager;

	public Material _ObstacleMat;
	public Material _PlayerMat;
	public Color32[] _randCOlorObstacle;
	public Color32[] _randCOlorPlayer;

	public Material _TrailMat;

	//Bg variables
	public Material _BgMaterial;
	public Texture[] _BgTextures;
	public Texture[] _BgGraveYardTextures;
	int bgClassicCounter;
	int bgGraveYardCounter;

	int randNum;
	// Use this for initialization
	void Start () 
	{
		 randNum = 0;
		 // The classic counter starts at 1, so the first ChangeBG shows the second texture; the
		 // graveyard counter starts at 0.
		 bgClassicCounter = 1;
	}

	public void ChangeColor()
	{
		UniqueInt();
	}

	void UniqueInt()
	{
		int num = Random.Range(0,_randCOlorObstacle.Length);
		// Rerolls by recursion until the index differs from the previous pick, so one palette
		// never repeats twice in a row. The player array must be at least as long as the obstacle
		// array.
		if(num == randNum)
		{
			UniqueInt();
		}
		else
		{
			randNum = num;
			_ObstacleMat.SetColor("_EmisColor",_randCOlorObstacle[randNum]);
			_PlayerMat.SetColor("_EmisColor",_randCOlorPlayer[randNum]);
			_TrailMat.SetColor("_EmisColor",_randCOlorPlayer[randNum]);
		}
	}
	//Bg
	public void ChangeBG()
	{
		if(MenuManager.e_currentTheme == E_THEME.e_Classic)
		{
			_BgMaterial.SetTexture("_MainTex",_BgTextures[bgClassicCounter]);
			bgClassicCounter++;
			
			if(bgClassicCounter > _BgTextures.Length -1)
			{
				bgClassicCounter = 0;
			}
			
		}else if(MenuManager.e_currentTheme == E_THEME.e_GraveYard)
		{
			_BgMaterial.SetTexture("_MainTex",_BgGraveYardTextures[bgGraveYardCounter]);
			bgGraveYardCounter ++;
			
			if(bgGraveYardCounter > _BgGraveYardTextures.Length -1)
			{
				bgGraveYardCounter = 0;
			}
		}
	}

	public void DecreaseCounter()
	{
		if(MenuManager.e_currentTheme == E_THEME.e_Classic)
		{
			if(bgClassicCounter > 0)
			{
				bgClassicCounter--;
			}else
			{
				bgClassicCounter = _BgTextures.Length-1;
			}



		}else if(MenuManager.e_currentTheme == E_THEME.e_GraveYard)
		{
			if(bgGraveYardCounter > 0)
			{
				bgGraveYardCounter--;
			}else
			{
				bgGraveYardCounter = _BgGraveYardTextures.Length-1;
			}
		}
	}
}
