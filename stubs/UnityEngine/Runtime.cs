// Stand-in for the Unity engine's runtime services: Time, Input (set by the host for the next frame),
// Screen, Cursor, Application, PlayerPrefs (kept in memory) and Debug (a line on the console).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { C, P, Mouse0, Mouse1 }

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), wasHeld = new HashSet<KeyCode>(), heldNow = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		/// Host: holds or releases a key or mouse button from the next frame on.
		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		/// Host: holds an axis at a value until it is set again.
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void BeginFrame() { heldNow = new HashSet<KeyCode>(held); }
		internal static void EndFrame() { wasHeld = heldNow; }

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static bool GetKeyDown(KeyCode key) { return heldNow.Contains(key) && !wasHeld.Contains(key); }
		public static bool GetMouseButton(int button) { return heldNow.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen;
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	public static class Application
	{
		public static string absoluteURL = "";
		public static string loadedLevelName { get; internal set; } = "";
		/// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
