using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts each test from a clean engine with the game's scenes registered, and drives
/// it as a player would.</summary>
public abstract class Play
{
	protected Play ()
	{
		Host.Reset ();
		Scenes.Register ();
		UnityEngine.Random.seed = 7;
		menu.firstTimeGameStart = true;
		GameController.isGameOver = GameController.isMissionComplete = GameController.isPause = GameController.isMissionFailedUnKilled = false;
		FPSInputController.firstFire = false;
		Gun.gunIsZoomed = false;
	}

	protected static void Load (string scene)
	{
		Host.Load (scene);
		Host.Frame ();
	}

	protected static void Scene (Action build)
	{
		Host.Build (build);
		Host.Frame ();
	}

	protected static GameObject Obj (string name) { return Host.FindAny (name); }
	protected static bool Active (string name) { return Obj (name).activeInHierarchy; }
	protected static string Text (string name) { return Obj (name).GetComponent<Text> ().text; }
	protected static T Get<T> (string name) where T : Component { return Obj (name).GetComponent<T> (); }
	protected static string SceneName { get { return Host.SceneName (Application.loadedLevel); } }
	protected static int Count (string call) { return Host.Calls.FindAll (c => c == call).Count; }

	/// <summary>A UI button's click, then the frame it lands in (and a new scene's first frame).</summary>
	protected static void Press (string name, string method)
	{
		Assert.True (Host.Send (Obj (name), method), method);
		Frames ();
	}

	protected static void Escape ()
	{
		Input.GiveKeyUp (KeyCode.Escape);
		Frames ();
	}

	static void Frames ()
	{
		int loads = Host.loads;
		Host.Frame ();
		if (Host.loads != loads)
			Host.Frame ();
	}

	/// <summary>Runs frames until the condition holds, within a limit of seconds.</summary>
	protected static float Until (Func<bool> condition, float limit = 30)
	{
		float start = Time.time;
		for (int i = 0; i < limit / Host.step && !condition (); i++)
			Host.Frame ();
		Assert.True (condition (), "condition not met in " + limit + " s");
		return Time.time - start;
	}
}
