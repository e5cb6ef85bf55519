// Stand-in for the part of the Unity player that runs the scripts (UnityEngine, a host that is not
// rebuilt here): the scenes registered by the host program, a frame loop at 50 frames a second of
// game time, Invoke timers and coroutines, touches between colliders, and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		const float FrameTime = 0.02f;

		class Timer
		{
			public MonoBehaviour owner;
			public double due;
			public double repeatRate;
			public string methodName;
			public IEnumerator routine;
		}

		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject[]> touching = new List<GameObject[]>();
		static readonly List<Timer> timers = new List<Timer>();
		static double now;
		static int levelToLoad = -1;
		public static bool quitting;

		public static void Register(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		internal static void LoadAtFrameEnd(int index)
		{
			levelToLoad = index;
		}

		internal static void LoadAtFrameEnd(string name)
		{
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> scene in scenes)
				if (scene.Value.Key == name)
				{
					levelToLoad = scene.Key;
					return;
				}
			Error("Level '" + name + "' can't be loaded: it is not a registered scene");
		}

		public static void Load(int index)
		{
			levelToLoad = -1;
			objects.Clear();
			touching.Clear();
			timers.Clear();
			Print("Scene " + index + " \"" + scenes[index].Key + "\" loaded");
			scenes[index].Value();
		}

		/// <summary>
		/// Each frame runs FixedUpdate exactly once, before Update, whereas Unity runs it as many
		/// times as the fixed timestep fits into the elapsed time, zero included.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components)
					if (c is MonoBehaviour)
						scripts.Add((MonoBehaviour)c);
			foreach (MonoBehaviour script in scripts)
				if (!script.started && script.enabled && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Call(script, "Start");
				}
			if (Time.timeScale > 0)
			{
				CallEach(scripts, "FixedUpdate");
				foreach (GameObject[] pair in touching.ToArray())
				{
					Send(pair[0], "OnTriggerStay", pair[1]);
					Send(pair[1], "OnTriggerStay", pair[0]);
				}
			}
			CallEach(scripts, "Update");
			now += Time.deltaTime;
			Time.time = (float)now;
			foreach (Timer timer in timers.ToArray())
			{
				if (!timers.Contains(timer) || timer.due > now + 1e-6)
					continue;
				if (timer.routine != null)
					Resume(timer);
				else
				{
					if (timer.repeatRate < 0)
						timers.Remove(timer);
					timer.due += timer.repeatRate;
					Call(timer.owner, timer.methodName);
				}
			}
			Input.keyDown = null;
			if (levelToLoad >= 0)
				Load(levelToLoad);
		}

		static void CallEach(List<MonoBehaviour> scripts, string methodName)
		{
			foreach (MonoBehaviour script in scripts)
				if (script.started && script.enabled && script.gameObject.activeInHierarchy)
					Call(script, methodName);
		}

		// The physics engine's part: bringing two objects into touch or parting them.
		public static void Touch(GameObject a, GameObject b, bool inTouch)
		{
			GameObject[] pair = touching.Find(p => (p[0] == a && p[1] == b) || (p[0] == b && p[1] == a));
			if (inTouch == (pair != null))
				return;
			if (inTouch)
				touching.Add(new[] { a, b });
			else
				touching.Remove(pair);
			Send(a, inTouch ? "OnTriggerEnter" : "OnTriggerExit", b);
			Send(b, inTouch ? "OnTriggerEnter" : "OnTriggerExit", a);
		}

		static void Send(GameObject to, string message, GameObject other)
		{
			if (to.activeInHierarchy)
				foreach (Component c in to.components.ToArray())
					if (c is MonoBehaviour)
						Call(c, message, other.GetComponent<Collider>());
		}

		// Calls a script's method, private ones too, as Unity's messages do; an exception is logged
		// and the game goes on.
		internal static bool Call(object target, string methodName, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, AnyInstance);
			if (method == null)
				return false;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException.ToString());
			}
			return true;
		}

		public static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Error(e.ToString());
			}
		}

		internal static void Schedule(MonoBehaviour owner, float time, float repeatRate, string methodName)
		{
			timers.Add(new Timer { owner = owner, due = now + time, repeatRate = repeatRate, methodName = methodName });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			timers.RemoveAll(t => t.owner == owner && t.methodName == methodName);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Resume(new Timer { owner = owner, routine = routine });
		}

		// Runs a coroutine up to its next yield; WaitForSeconds counts game time.
		static void Resume(Timer timer)
		{
			bool more = false;
			Run(() => more = timer.routine.MoveNext());
			timers.Remove(timer);
			if (!more)
				return;
			WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
			// Because the timer pass follows Update, a coroutine started in Start or Update that
			// yields null or a WaitForSeconds shorter than a frame resumes in that same frame,
			// where Unity waits at least until the next; nor does it stop when its object is
			// deactivated, as Unity's coroutines do.
			timer.due = now + (wait == null ? 0 : wait.seconds);
			timers.Add(timer);
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			timers.RemoveAll(t => t.owner == owner && t.routine != null);
		}

		internal static void Print(string line)
		{
			Console.WriteLine(line);
		}

		internal static void Error(string message)
		{
			Console.Error.WriteLine(message);
			Debug.Log(message);
		}
	}
}
