// Stand-in for the rest of the Unity engine that the game's scripts call: values, time, input, the
// application, cameras, sounds, animators, colliders and web requests. No rendering, no audio device,
// no animation clips: sounds and logs print a line, an Animator only keeps its bools.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static float Distance(Vector3 a, Vector3 b)
		{
			var d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta) return target;
			var d = target - current;
			float k = maxDistanceDelta / distance;
			return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}
	}

	public record struct Rect(float x, float y, float width, float height)
	{
		public override string ToString() => $"(x:{x:0.00}, y:{y:0.00}, width:{width:0.00}, height:{height:0.00})";
	}

	public static class Time
	{
		/// <summary>The frame's step times timeScale; unscaledDeltaTime is the step alone.</summary>
		public static float deltaTime, unscaledDeltaTime, timeScale = 1;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		/// <summary>The keys the host holds down for the coming frame.</summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		/// <summary>The host holds a key for one frame only, so it goes down on that frame.</summary>
		public static bool GetKeyDown(KeyCode key) => held.Contains(key);
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void Quit() => Engine.quitting = true;

		/// <summary>The scene is dropped and built again at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.levelToLoad = index;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed) => random = new System.Random(seed);

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Screen
	{
		public static int width = 1000, height = 800;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main => Array.Find(FindObjectsOfType<Camera>(), c => c.tag == "MainCamera");

		/// <summary>Orthographic: the camera's position is the middle of its rect on the screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var d = position - transform.position;
			float height = 2 * orthographicSize, width = height * Screen.width * rect.width / (Screen.height * rect.height);
			return new Vector3((rect.x + (d.x / width + .5f) * rect.width) * Screen.width,
				(rect.y + (d.y / height + .5f) * rect.height) * Screen.height, d.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public float pitch = 1;

		public void Play()
		{
			if (!mute) Console.WriteLine("sound: " + name);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
	}

	/// <summary>A sphere of the radius round its object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>Fetches the url over HTTP when made; error is null on a 2xx answer.</summary>
	public class WWW
	{
		public readonly string error;

		public WWW(string url)
		{
			if (!url.Contains("://")) url = "http://" + url;
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				var answer = client.GetAsync(url).Result;
				if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public class ExecuteInEditMode : Attribute { }

	public class HideInInspector : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
