// Stand-in for the Unity engine's scene objects: game objects, their components and transforms, and the
// script base class with its coroutines. Only the members the game's scripts and the host use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>The first of the components of type T on active objects, in creation order.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>Active when it and all its parents are.</summary>
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>Calls the method on each active script of this object that has it.</summary>
		internal void Send(string method, params object[] args)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
			{
				if (script.isActiveAndEnabled) script.Send(method, args);
			}
		}

		internal void Collect<T>(List<T> found)
		{
			if (!activeInHierarchy) return;
			found.AddRange(components.OfType<T>());
			foreach (var child in transform.children) child.gameObject.Collect(found);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>Those of this object first, then of its active descendants in order.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			gameObject.Collect(found);
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	/// <summary>A parent, a local position and a rotation about z, in degrees.</summary>
	public class Transform : Component
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		float angle;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		float worldAngle { get { return angle + (mParent == null ? 0 : mParent.worldAngle); } }

		/// <summary>World position: the local one turned by the parents' rotations.</summary>
		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + Turn(localPosition, mParent.worldAngle); }
			set { localPosition = mParent == null ? value : Turn(value - mParent.position, -mParent.worldAngle); }
		}

		public void Rotate(float x, float y, float z)
		{
			angle += z;
		}

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double radians = degrees * Math.PI / 180;
			float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
			return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool wasOn, started;
		internal readonly List<Coroutine> routines = new List<Coroutine>();

		/// <summary>Runs the routine to its first yield now, and on from there in the frames to come.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(routine);
			if (coroutine.Step()) routines.Add(coroutine);
			return coroutine;
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(After(time, methodName));
		}

		IEnumerator After(float time, string methodName)
		{
			yield return new WaitForSeconds(time);
			Send(methodName);
		}

		/// <summary>Calls a message method by name, as the engine does, private or not.</summary>
		internal void Send(string method, params object[] args)
		{
			var key = (GetType(), method);
			if (!methods.TryGetValue(key, out var found))
			{
				methods[key] = found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Coroutine
	{
		readonly IEnumerator routine;
		float wait;
		internal readonly int born = Engine.frame;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		/// <summary>
		/// Counts down a WaitForSeconds in scaled time, then runs on to the next yield; false once the
		/// routine has ended. A WWW has ended its fetch when it is made, so it waits a frame, as null does.
		/// </summary>
		internal bool Step()
		{
			if (wait > 0 && (wait -= Time.deltaTime) > 0) return true;
			if (!routine.MoveNext()) return false;
			wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			return true;
		}
	}
}
