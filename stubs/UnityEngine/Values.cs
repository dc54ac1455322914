// Stand-in for the Unity engine: vectors, time, input, level loading, logging and randomness.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Static state set by the host each frame; Input compares it with last frame's values to find
	/// presses.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	/// <summary>
	/// Buttons and axes as the host set them; a button is down while its value is not 0.
	/// </summary>
	public static class Input
	{
		internal static Dictionary<string, float> values = new Dictionary<string, float>();
		internal static Dictionary<string, float> lastFrame = new Dictionary<string, float>();

		public static float GetAxis(string name)
		{
			// An unknown name gives 0 here, whereas Unity throws for an axis that is not set up.
			return values.GetValueOrDefault(name);
		}

		public static bool GetButton(string name)
		{
			return GetAxis(name) != 0f;
		}

		public static bool GetButtonDown(string name)
		{
			return GetButton(name) && lastFrame.GetValueOrDefault(name) == 0f;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		internal static string levelToLoad;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float value { get { return (float)random.NextDouble(); } }
	}
}
