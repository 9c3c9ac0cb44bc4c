// Stand-in for Unity's Time, Random, PlayerPrefs (in memory), Resources, Application, Input and Debug.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}//end class Time

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}//end class Random

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}//end class PlayerPrefs

	public static class Resources {
		//a text asset from <Application.dataPath>/Resources/<path>.txt, .json or .bytes
		public static Object Load(string path, Type systemTypeInstance) {
			if (systemTypeInstance != typeof(TextAsset)) return null;
			foreach (string extension in new[] { ".txt", ".json", ".bytes" }) {
				string file = Path.Combine(Application.dataPath, "Resources", path + extension);
				if (File.Exists(file)) return new TextAsset(File.ReadAllText(file));
			}
			return null;
		}
	}//end class Resources

	public static class Application {
		public static string dataPath = "Assets";

		//the scene registered under that name replaces the current one
		public static void LoadLevel(string name) {
			EngineHost.Load(name);
		}

		//no browser here: the address is printed
		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL: " + url);
		}
	}//end class Application

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKey(KeyCode key) { return EngineHost.heldKeys.Contains(key); }
	}//end class Input

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) {
			//named after the first method outside the framework that it passed through
			StackFrame frame = Array.Find(new StackTrace(exception).GetFrames(), f => f.GetMethod()?.DeclaringType?.Namespace?.StartsWith("System") != true);
			MethodBase method = frame?.GetMethod();
			Console.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message + " (in " + method?.DeclaringType?.Name + "." + method?.Name + ")");
		}
	}//end class Debug
}
