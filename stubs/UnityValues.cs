// Stand-in for UnityEngine, not Unity itself: the value types, the settings and the parts
// (camera, renderers, animator, audio, text assets) that the game's scripts use. Nothing is drawn
// or heard: each part keeps its state.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color Lerp(Color a, Color b, float t) {
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf {
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
	}

	public static class Random {
		private static System.Random random = new System.Random();
		/// <summary>
		/// The result never reaches max here, where Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
	}

	public static class Time {
		/// <summary>
		/// Always the fixed 0.02 s frame here, unlike Unity, where it is the measured time of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return EngineHost.FrameTime; } }
	}

	/// <summary>width and height are host settings, 720x1280 unless set.</summary>
	public static class Screen {
		public static int width = 720, height = 1280;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		public static int targetFrameRate;
		public static string loadedLevelName = "";
		public static void LoadLevel(string name) { EngineHost.pendingScene = name; }
		public static void LoadLevel(int index) { LoadLevel(EngineHost.Scenes[index]); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		/// <summary>
		/// Any Camera on an active object counts here; Unity's Camera.main takes the first enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public class SpriteRenderer : Behaviour {
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class RuntimeAnimatorController : Object { }

	public class AnimatorOverrideController : RuntimeAnimatorController {
		public RuntimeAnimatorController runtimeAnimatorController;
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Play is called with no clip, while Unity clears it when a
		/// clip that does not loop finishes.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
	}
}
