// Stand-in for the Unity engine's plain types, assets and device settings: vectors, random
// numbers, the Resources folder, the clock, the screen and the log. Unity itself can't be had here.
using System;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
	}

	/// <summary>A rotation kept as its Euler angles, which is all the tweens need.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time { get { return (float)Engine.time; } }
		public static float realtimeSinceStartup { get { return (float)Engine.time; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Assets of the output's Resources folder, found by path without extension.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string[] extensions = systemTypeInstance == typeof(TextAsset) ? new[] { ".bytes", ".txt" }
				: systemTypeInstance == typeof(AudioClip) ? new[] { ".wav", ".ogg" } : new[] { ".png" };
			foreach (string extension in extensions)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
				if (!File.Exists(file)) continue;
				Object asset = systemTypeInstance == typeof(TextAsset) ? new TextAsset { bytes = File.ReadAllBytes(file) }
					: (Object)Activator.CreateInstance(systemTypeInstance);
				asset.name = Path.GetFileName(path);
				return asset;
			}
			return null;
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Material(Shader shader) { this.shader = shader; }
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class Animator : Behaviour { }

	public static class Application
	{
		/// <summary>This is a player, never the editor.</summary>
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName = string.Empty;

		/// <summary>The scenes are not part of the project: this notes the level's name only.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("level loaded: " + name);
		}
	}

	public static class Screen
	{
		public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true;
		public static bool autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
