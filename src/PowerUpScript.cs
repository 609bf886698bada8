/*
 * While enabled, it spawns a wave at this position once per second, starting at once, tinted a
 * random WaveColors entry and destroyed after two seconds.
 */
using UnityEngine;

public class PowerUpScript : MonoBehaviour {


public 	GameObject WavePrefab;
	public Color[] WaveColors;

	private float destroytime = 2;
	// Use this for initialization
	void OnEnable () 
	{
		InvokeRepeating("GenerateWave",0,1);
	}

	void GenerateWave()
	{
		GameObject _wave = Instantiate(WavePrefab) as GameObject;
		_wave.transform.position = transform.position;
		int randColor = Random.Range(0,WaveColors.Length);
		_wave.renderer.material.color = WaveColors[randColor];
		
		Destroy(_wave,destroytime);

	}

	void OnDisable () {
	
		CancelInvoke();
	}
}
