// Stand-in for Unity's player loop and runtime services (UnityEngine): the frame the host drives, time, input,
// the application, cameras, renderers and sounds.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// The host's part: it calls Frame() once a frame, as the engine would.
	public static class EngineLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Forgets every object and all the engine's state, for a fresh start of the game.
		public static void Reset()
		{
			foreach (GameObject o in objects) o.destroyedSelf = true;
			objects.Clear();
			pendingDestroy.Clear();
			Physics.Reset();
			SceneManagement.SceneManager.Reset();
			Advertisements.Advertisement.shown.Clear();
			Input.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Application.quitRequested = false;
			Random.InitState(1);
		}

		internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method))
			{
				method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, message)] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void SendAll(GameObject target, string message, params object[] args)
		{
			foreach (Component c in target.components.ToArray())
			{
				if (c is MonoBehaviour b && b.enabled && !b.destroyed) Send(b, message, args);
			}
		}

		static void Broadcast(string message)
		{
			foreach (GameObject o in GameObject.InScene())
			{
				foreach (Component c in o.components.ToArray())
				{
					if (!(c is MonoBehaviour b) || !b.enabled || b.destroyed) continue;
					if (!b.started)
					{
						b.started = true;
						Send(b, "Start");
					}
					if (message != null) Send(b, message);
				}
			}
		}

		public static void Frame()
		{
			Broadcast(null);
			// Each frame runs one FixedUpdate of 0.02 s, skipped when timeScale is 0. Unity runs
			// as many fixed steps as the elapsed time needs, zero or several.
			if (Time.timeScale > 0f)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics.SendTriggers();
			}
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Broadcast("Update");
			foreach (AudioSource a in Object.FindObjectsOfType<AudioSource>()) a.Advance(Time.deltaTime);
			foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
			pendingDestroy.Clear();
			SceneManagement.SceneManager.EndOfFrame();
			Input.Clear();
		}

		internal static void DestroyNow(Object target)
		{
			target.destroyedSelf = true;
			if (target is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)target;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.transform.parent = null;
			objects.Remove(go);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
		/// <summary>
		/// Fixed here. In Unity, fixedDeltaTime is a settable property whose default is 0.02.
		/// </summary>
		public const float fixedDeltaTime = 0.02f;
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host feeds a touch, the Cancel button or the mouse wheel for one frame.
	public static class Input
	{
		static List<Touch> touches = new List<Touch>();
		static bool cancelDown;
		static float scrollWheel;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetButtonDown(string buttonName) { return buttonName == "Cancel" && cancelDown; }
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? scrollWheel : 0f; }

		/// <summary>
		/// A fed touch lasts one frame and is only ever Began. Unity tracks each touch over frames
		/// through Moved, Stationary and Ended.
		/// </summary>
		public static void FeedTouch(Vector2 screenPosition) { touches.Add(new Touch { phase = TouchPhase.Began, position = screenPosition }); }
		public static void FeedCancel() { cancelDown = true; }
		public static void FeedScroll(float amount) { scrollWheel = amount; }

		internal static void Clear()
		{
			touches.Clear();
			cancelDown = false;
			scrollWheel = 0f;
		}
	}

	public static class Application
	{
		public static string persistentDataPath = ".";
		// Seen by the host, which then ends.
		public static bool quitRequested;
		/// <summary>
		/// Only sets the flag. In a Unity player, Quit closes the application.
		/// </summary>
		public static void Quit() { quitRequested = true; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Fixed sizes. In Unity these are read-only and follow the screen or render target.
		/// </summary>
		public int pixelWidth = 1280;
		public int pixelHeight = 720;

		public static Camera main
		{
			get
			{
				GameObject found = GameObject.FindGameObjectWithTag("MainCamera");
				return found == null ? null : found.GetComponent<Camera>();
			}
		}

		// World units a pixel, from the tk2dCamera's orthographic half height.
		float unitsPerPixel { get { return 2f * GetComponent<tk2dCamera>().CameraSettings.orthographicSize / pixelHeight; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float u = unitsPerPixel;
			Vector3 offset = new Vector3((position.x - pixelWidth * 0.5f) * u, (position.y - pixelHeight * 0.5f) * u, 0f);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}

		// Its inverse: x and y in pixels, z the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float u = unitsPerPixel;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x / u + pixelWidth * 0.5f, local.y / u + pixelHeight * 0.5f, local.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class AudioClip
	{
		public string name;
		// Seconds; 0 for a sound that has no end of its own.
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }
		float playedTime;

		public void Play() { isPlaying = true; playedTime = 0f; }
		public void Stop() { isPlaying = false; }

		internal void Advance(float seconds)
		{
			if (!isPlaying || loop || clip == null || clip.length <= 0f) return;
			playedTime += seconds;
			if (playedTime >= clip.length) isPlaying = false;
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
