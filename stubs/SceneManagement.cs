// Stand-in for Unity's scene manager and frame loop (not rebuilt). EngineHost holds the only two
// members that Unity lacks: the scenes in build order with how each is made, and RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static readonly List<(string name, Action make)> scenes = new List<(string name, Action make)>();

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static int? pendingScene;
		internal static int activeScene;
		// The scaled clock, in microseconds, so that waits add up exactly.
		static long clock;

		internal class Timer
		{
			public MonoBehaviour owner;
			public long due;
			public string method;
			public IEnumerator routine;

			public void Run()
			{
				if (method != null)
					owner.Call(method);
				else if (routine.MoveNext())
					Schedule(this, routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
			}
		}

		internal static void Schedule(Timer timer, float seconds)
		{
			timer.due = clock + (long)Math.Round(seconds * 1e6);
			timers.Add(timer);
		}

		// One frame: the pending scene load, the Starts, then the scaled clock moves on and due
		// Invokes and coroutines run.
		public static void RunFrame(float seconds)
		{
			if (pendingScene.HasValue)
			{
				foreach (GameObject root in roots.ToArray())
					Object.Destroy(root);
				activeScene = pendingScene.Value;
				pendingScene = null;
				Console.WriteLine("Scene " + scenes[activeScene].name + " loaded");
				scenes[activeScene].make();
			}
			foreach (MonoBehaviour behaviour in starting.ToArray())
			{
				starting.Remove(behaviour);
				if (behaviour)
					behaviour.Call("Start");
			}
			clock += (long)Math.Round(seconds * Time.timeScale * 1e6);
			foreach (Timer timer in timers.Where(t => t.due <= clock).OrderBy(t => t.due).ToArray())
			{
				timers.Remove(timer);
				if (timer.owner)
					timer.Run();
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		// The load takes effect on the next frame.
		public static void LoadScene(string sceneName)
		{
			LoadScene(EngineHost.scenes.FindIndex(s => s.name == sceneName));
		}

		public static void LoadScene(int sceneBuildIndex) { EngineHost.pendingScene = sceneBuildIndex; }

		public static Scene GetActiveScene() { return new Scene { name = EngineHost.scenes[EngineHost.activeScene].name }; }
	}
}
