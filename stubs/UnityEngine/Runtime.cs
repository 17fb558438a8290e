// Stand-in for Unity's runtime services: Time, Input, Application, Screen, Debug, Resources, Camera and audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>1/60 in a frame, 0.02 inside FixedUpdate.</summary>
		public static float deltaTime { get; internal set; } = 1f / 60f;
	}

	public enum KeyCode
	{
		None, Space, LeftControl, RightControl,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		internal static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3];

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }
	}

	public static class Application
	{
		/// <summary>
		/// Stored but never read here, whereas Unity uses it to cap the frame rate.
		/// </summary>
		public static int targetFrameRate { get; set; }

		/// <summary>Loads the scene of that build index at the end of the frame.</summary>
		public static void LoadLevel(int index) { Driver.levelToLoad = index; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Driver.quit = true;
		}
	}

	public static class Screen
	{
		public static bool fullScreen { get; set; }
		/// <summary>
		/// Width and height are ignored, and only fullScreen changes.
		/// </summary>
		public static void SetResolution(int width, int height, bool full) { fullScreen = full; }
	}

	public static class Debug
	{
		public static void Log(object message) { Driver.Print(message.ToString()); }
		public static void LogWarning(object message) { Driver.Print("Warning: " + message); }
		public static void LogError(object message) { Driver.Print("Error: " + message); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object
	{
	}

	/// <summary>The sound device's stand-in: it prints what it plays and stops.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Driver.Print("♪ play " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			if (isPlaying && clip != null) Driver.Print("♪ stop " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip shot) { Driver.Print("♪ " + shot.name); }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>The 800x600 screen onto a world with its origin at the centre.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x - 400, p.y - 300, p.z); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly string[] soundTypes = { ".wav", ".ogg", ".mp3" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		/// <summary>Text files under Resources as TextAsset, sound files as AudioClip, prefabs from Scenes.txt as GameObject.</summary>
		public static Object Load(string path, Type type)
		{
			if (loaded.TryGetValue(path, out Object found)) return found;
			Object asset = null;
			if (SceneManager.prefabs.TryGetValue(path, out SceneManager.Node node))
				asset = new GameObject(node.name, false) { spec = node };
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (asset == null && file != null)
			{
				if (soundTypes.Contains(Path.GetExtension(file))) asset = new AudioClip { name = Path.GetFileName(path) };
				else asset = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			if (asset == null || !type.IsInstanceOfType(asset)) return null;
			loaded[path] = asset;
			return asset;
		}
	}
}
