// Stand-in for the Unity engine, which does not run here: its value types, saved preferences,
// time, logging, and the camera, animator, audio, URL and sign-in services the game calls.
// There is no renderer or sound device: audio and URLs are printed, sign-in has no account.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f); } }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogException(Exception exception) { Console.WriteLine(exception); }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	// Saved progress, kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	// No canvas is laid out here: positions are set directly, so there is nothing to update.
	public static class Canvas
	{
		public static void ForceUpdateCanvases() { }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float aspect = 16f / 9f;
	}

	// Parameters only: there is no controller, so a trigger stays set as Unity leaves one that no
	// transition consumes.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play()
		{
			isPlaying = clip != null;
			Debug.Log("[audio " + gameObject.name + "] plays " + (clip == null ? "nothing" : clip.name));
		}
		public void PlayOneShot(AudioClip oneShot) { Debug.Log("[audio " + gameObject.name + "] plays " + oneShot.name + " once"); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("[open URL] " + url); }
	}

	// Sign-in: no account can be reached here, so every attempt answers false.
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
	}
	public class LocalUser
	{
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback)
		{
			authenticated = false;
			callback(false);
		}
	}
}
