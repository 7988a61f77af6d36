// Stand-in for the Unity engine's player loop: a plain replacement so the game's scripts run, with no
// rendering, physics or audio. The host builds a scene's objects, then calls Frame to run one frame of
// a fixed step of game time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 1f / 60;
		/// <summary>Builds the objects of the level with the given index; set by the host.</summary>
		public static Action<int> BuildLevel;
		/// <summary>Set by Application.Quit: the host runs no more frames.</summary>
		public static bool quitting;
		internal static int? levelToLoad;
		internal static int frame;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Drops the scene and has the host build the level's objects anew.</summary>
		public static void LoadLevel(int level)
		{
			objects.Clear();
			touching.Clear();
			levelToLoad = null;
			Application.loadedLevel = level;
			BuildLevel(level);
		}

		/// <summary>
		/// One frame: OnEnable for what became active, Start once, Update, the coroutines and Invokes
		/// that are due, LateUpdate, then the triggers; a level asked for is loaded at its end.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.unscaledDeltaTime = Step;
			Time.deltaTime = Step * Time.timeScale;
			var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var m in scripts)
			{
				if (m.isActiveAndEnabled == m.wasOn) continue;
				m.wasOn = !m.wasOn;
				if (m.wasOn) m.Send("OnEnable");
				else m.routines.Clear();
			}
			foreach (var m in scripts)
			{
				if (m.isActiveAndEnabled && !m.started)
				{
					m.started = true;
					m.Send("Start");
				}
			}
			foreach (var m in scripts) if (m.isActiveAndEnabled) m.Send("Update");
			foreach (var m in scripts)
			{
				if (!m.isActiveAndEnabled) continue;
				foreach (var routine in m.routines.ToArray())
				{
					if (routine.born != frame && !routine.Step()) m.routines.Remove(routine);
				}
			}
			foreach (var m in scripts) if (m.isActiveAndEnabled) m.Send("LateUpdate");
			Triggers();
			if (levelToLoad is int level) LoadLevel(level);
		}

		/// <summary>Sends OnTriggerEnter to both sides of each pair of active colliders that began to overlap.</summary>
		static void Triggers()
		{
			var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().ToList();
			var at = colliders.Select(c => c.transform.position).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(at[i], at[j]) > a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					a.gameObject.Send("OnTriggerEnter", b);
					b.gameObject.Send("OnTriggerEnter", a);
				}
			}
			touching = now;
		}
	}
}
