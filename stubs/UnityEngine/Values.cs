// Stand-in for the Unity engine, not Unity: the values, clocks, settings and devices that the scripts
// read. No sound is played: a one-shot sound prints a line.
using System;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3 (a.x * k, a.y * k, a.z * k); }

		public override string ToString () { return FormattableString.Invariant ($"({x:F1}, {y:F1}, {z:F1})"); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Keeps the angles exactly as given, so eulerAngles can read back negative or past 360;
		/// Unity stores a rotation and returns angles from 0 to 360.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3 (x, y, z) }; }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f, 1f); } }
		public static Color red { get { return new Color (1f, 0f, 0f, 1f); } }

		public override string ToString () { return FormattableString.Invariant ($"RGBA({r}, {g}, {b}, {a})"); }
	}

	public static class Mathf
	{
		public static float Atan (float f) { return (float)Math.Atan (f); }
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath			//the setting PERSISTENT_DATA_PATH, else a folder in local application data
		{
			get { return Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH") ?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "TrainGame"); }
		}
	}

	/// <summary>
	/// Only these two keys exist, unlike Unity's full set, so a key command naming any other fails
	/// to parse.
	/// </summary>
	public enum KeyCode { H, U }

	public static class Input
	{
		public static bool GetKey (KeyCode key) { return Engine.Held.Contains (key); }
	}

	public static class Random
	{
		private static System.Random source = new System.Random ();

		public static void InitState (int seed) { source = new System.Random (seed); }
		public static int Range (int min, int max) { return source.Next (min, max); }		//max excluded
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public void PlayOneShot (AudioClip clip, float volumeScale) { Console.WriteLine ("sound: " + clip.name); }
	}
}
