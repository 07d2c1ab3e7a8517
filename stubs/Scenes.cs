// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): the host registers each scene by name with
// the code that builds its objects, as a scene file holds them in Unity.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Additive }

	public static class SceneManager
	{
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<(string, AsyncOperation)> loads = new List<(string, AsyncOperation)>();
		static List<string> unloads = new List<string>();
		internal static string building;

		public static void Register(string sceneName, Action build) { scenes[sceneName] = build; }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var operation = new AsyncOperation();
			loads.Add((sceneName, operation));
			return operation;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			unloads.Add(sceneName);
			return new AsyncOperation { isDone = true };
		}

		// Loading builds the scene's objects at the end of the frame; unloading destroys those that it built.
		internal static void EndOfFrame()
		{
			foreach (string sceneName in unloads.ToArray())
			{
				foreach (GameObject o in EngineLoop.objects.ToArray())
				{
					if (o.scene == sceneName && !o.destroyed) EngineLoop.DestroyNow(o);
				}
			}
			unloads.Clear();
			foreach (var (sceneName, operation) in loads.ToArray())
			{
				building = sceneName;
				scenes[sceneName]();
				building = null;
				operation.isDone = true;
			}
			loads.Clear();
		}

		internal static void Reset()
		{
			scenes.Clear();
			loads.Clear();
			unloads.Clear();
		}
	}
}
