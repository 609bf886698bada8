using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Shared by the tests: a fresh engine, the start's game scene, objects, input and the log.
static class T
{
	static StringWriter log;

	public static string Log { get { return log.ToString(); } }

	// A fresh engine and store, with the log captured.
	public static void Fresh()
	{
		Host.Reset();
		NativeInterface.mb_paid = false;
		log = new StringWriter();
		Console.SetOut(log);
	}

	// The game scene as the start builds it, after its first frame; past the first launch unless asked.
	public static void Game(bool firstLaunch = false)
	{
		Fresh();
		if(!firstLaunch)
		{
			PlayerPrefs.SetInt("FIRST_LAUNCH", 1);
		}
		Scenes.Game();
		Host.Frame();
	}

	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// An orthographic camera at z -10, named as the buttons look it up and tagged MainCamera.
	public static Camera Cam()
	{
		Camera c = Obj("OrthoGraphicCamera", 0, 0, -10).AddComponent<Camera>();
		c.orthographic = true;
		c.tag = "MainCamera";
		return c;
	}

	// Sets the mouse over a world point, as Camera.main sees it, and runs a frame.
	public static void Mouse(float x, float y, bool held)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		Host.SetMouse(p.x, p.y, held);
		Host.Frame();
	}
}
