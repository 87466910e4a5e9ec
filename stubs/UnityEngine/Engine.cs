// A stand-in for the Unity engine, which is not rebuilt: time, maths, animation and saved
// preferences, with only the members that the scripts call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	/// <summary>Whoever runs the frames moves time on by each frame's length times timeScale.</summary>
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
	}

	public class Animator : Behaviour {
		public float speed = 1;
		/// <summary>The state last played.</summary>
		public string state;

		public void Rebind() {
			state = null;
			speed = 1;
		}

		public void CrossFade(string stateName, float normalizedTransitionDuration) {
			state = stateName;
		}

		public void Play(string stateName) {
			state = stateName;
		}
	}

	/// <summary>Kept as key=value lines in PlayerPrefs.txt in the working folder, read back at the next start.</summary>
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Read() => File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
