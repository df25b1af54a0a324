// Stand-in for the Unity engine, written from the scripts' calls: the frame loop, time, input, application, log and cursor.
// Engine is the host's part only: it builds scenes, makes prefabs, sets the input and steps frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool QuitRequested;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(GameObject obj, float time)> destroyAt = new List<(GameObject, float)>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Takes the object and its children out of the scene, to be cloned by Instantiate.
		public static GameObject Prefab (GameObject obj) {
			foreach (GameObject part in Tree(obj))
				objects.Remove(part);
			return obj;
		}

		// Holds these buttons and keys and sets these axes from the next frame on; a held button is down on the first of those frames.
		public static void Hold (IEnumerable<string> buttonsAndKeys, IDictionary<string, float> axes) {
			Input.held = new HashSet<string>(buttonsAndKeys);
			Input.before.Clear();
			Input.axes = new Dictionary<string, float>(axes);
		}

		public static void Step (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
				if (behaviour.enabled && !behaviour.started && !behaviour.destroyed) {
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			// FixedUpdate runs exactly once per Step with the frame's deltaTime, unlike Unity,
			// which runs it on a fixed timestep, zero or more times per frame.
			Run("FixedUpdate");
			Physics.Simulate();
			Run("Update");
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.owner.destroyed)
					coroutines.Remove(coroutine);
				else if (Time.time >= coroutine.resumeAt)
					Resume(coroutine);
			Input.before = new HashSet<string>(Input.held);
			foreach (var pending in destroyAt.ToArray())
				if (pending.time <= Time.time) {
					destroyAt.Remove(pending);
					Remove(pending.obj);
				}
		}

		static void Run (string message) {
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
				if (behaviour.enabled && behaviour.started && !behaviour.destroyed)
					Call(behaviour, message, null);
		}

		internal static List<T> Live<T> () {
			return objects.SelectMany(obj => obj.components).OfType<T>().ToList();
		}

		internal static void Load (string sceneName) {
			if (!Scenes.TryGetValue(sceneName, out Action build)) {
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject obj in objects.ToArray())
				Remove(obj);
			destroyAt.Clear();
			coroutines.Clear();
			Physics.touching.Clear();
			build();
		}

		internal static void Remove (GameObject obj) {
			obj.transform.parentTransform?.children.Remove(obj.transform);
			foreach (GameObject part in Tree(obj)) {
				part.destroyed = true;
				objects.Remove(part);
				foreach (Component component in part.components)
					component.destroyed = true;
			}
		}

		static IEnumerable<GameObject> Tree (GameObject root) {
			return new[] { root }.Concat(root.transform.children.SelectMany(child => Tree(child.gameObject)));
		}

		internal static void Resume (Coroutine coroutine) {
			try {
				if (coroutine.routine.MoveNext())
					coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
				else
					coroutines.Remove(coroutine);
			}
			catch (Exception e) {
				Debug.LogError(e);
				coroutines.Remove(coroutine);
			}
		}

		internal static MethodInfo Method (Type type, string name) {
			if (!methods.TryGetValue((type, name), out MethodInfo method))
				methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method;
		}

		// Calls a script's method by name, as the engine's messages do; an exception is logged and the frame goes on.
		internal static bool Call (Component target, string name, object value) {
			MethodInfo method = target is MonoBehaviour ? Method(target.GetType(), name) : null;
			if (method == null)
				return false;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}

	public static class Time {

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input {

		internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// An axis or button name that was never held gives 0 or false here, unlike Unity, which
		/// throws for a name missing from its input settings.
		/// </summary>
		public static float GetAxis (string axisName) {
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		public static bool GetButton (string buttonName) {
			return held.Contains(buttonName);
		}

		public static bool GetButtonDown (string buttonName) {
			return held.Contains(buttonName) && !before.Contains(buttonName);
		}

		/// <summary>
		/// Keys share one set of held names with buttons, so a button named W also reads as
		/// KeyCode.W, unlike Unity, where keys and buttons are separate.
		/// </summary>
		public static bool GetKey (KeyCode key) {
			return held.Contains(key.ToString());
		}
	}

	public enum KeyCode { S, W }

	public static class Application {

		public static void Quit () {
			Engine.QuitRequested = true;
		}

		/// <summary>
		/// The old scene is cleared and the new one built at once, unlike Unity, which finishes the
		/// load in the next frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.Load(name);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine(message);
		}

		public static void LogError (object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Cursor {

		public static bool visible = true;
		public static CursorLockMode lockState;
	}

	public enum CursorLockMode { None, Locked }
}
