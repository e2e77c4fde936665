using System.Linq;
using Idnet;
using UnityEngine;
using Xunit;

// The engine and SDK stand-ins keep global state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Starts a level as the start does, from a fresh game's global state, and plays it through the host's commands.
static class Play
{
	public static string Load(string level, string user = null)
	{
		Reset(user);
		return Host.Load(level);
	}

	/// A fresh game's global state, signed in as user where one is given.
	public static void Reset(string user = null)
	{
		Engine.SceneBuilder = Scenes.Build;
		Application.LoadLevel("Empty");
		Engine.Frame();
		Time.timeScale = 1;
		foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" }) Input.SetAxis(axis, 0);
		Application.absoluteURL = "";
		IntroManager.Terre = IntroManager.Osiris = IntroManager.Aberdeen = false;
		GameManager.AchievementsList_killedFighter.Clear();
		GameManager.AchievementsList_killedCruiser.Clear();
		GameManager.AchievementsList_killedStation.Clear();
		User.SignOut();
		if (user != null) User.SignIn(user);
	}

	/// The screens the commands show, one after the other.
	public static string Run(params string[] commands)
	{
		return string.Concat(commands.Select(Host.Run));
	}

	public static T Find<T>() where T : Component
	{
		return Engine.Objects.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c);
	}

	public static GameObject[] Named(string name)
	{
		return Engine.Objects.Where(go => go.name == name).ToArray();
	}

	public static Drawing Drawn(string text)
	{
		return Engine.Drawn.FirstOrDefault(d => d.text == text);
	}
}
