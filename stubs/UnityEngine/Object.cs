// Stand-in for the Unity engine, written from the scripts' calls: objects, components, transforms, messages and coroutines.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		public static bool operator == (Object a, Object b) {
			bool aGone = ReferenceEquals(a, null) || a.destroyed;
			bool bGone = ReferenceEquals(b, null) || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		public static void Destroy (Object obj, float t = 0) {
			// Only a GameObject can be destroyed here; a component fails the cast and throws,
			// unlike Unity, which removes just that component.
			Engine.destroyAt.Add(((GameObject)obj, Time.time + t));
		}

		// Clones the object with its children and components; fields that pointed at a part of the original point at the clone's part.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = Clone((GameObject)original, map);
			foreach (Object copy in map.Values) {
				for (System.Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(copy) is Object part && map.TryGetValue(part, out Object partCopy))
							field.SetValue(copy, partCopy);
				// Clones get Start on the next Step, but no Awake or OnEnable is called, unlike
				// Unity, which calls both during Instantiate.
				if (copy is Behaviour behaviour)
					behaviour.started = false;
			}
			clone.name = original.name + "(Clone)";
			clone.transform.parentTransform = null;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		static GameObject Clone (GameObject original, Dictionary<Object, Object> map) {
			var clone = (GameObject)original.MemberwiseClone();
			clone.components = new List<Component>();
			map[original] = clone;
			foreach (Component component in original.components) {
				var copy = (Component)component.MemberwiseClone();
				map[component] = copy;
				clone.components.Add(copy);
			}
			Engine.objects.Add(clone);
			clone.transform.children = new List<Transform>();
			foreach (Transform child in original.transform.children)
				clone.transform.children.Add(Clone(child.gameObject, map).transform);
			return clone;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T> () where T : Component, new() {
			// No Awake or OnEnable runs here, unlike Unity, which calls them as the component is
			// added.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default(T);
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (Component component in components.ToArray())
				received |= Engine.Call(component, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(obj => obj.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			// A tag that no object carries gives null here; Unity throws for a tag that is not
			// defined, and it finds only active objects.
			return Engine.objects.Find(obj => obj.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(obj => obj.tag == tag).ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {

		public Coroutine StartCoroutine (string methodName) {
			var coroutine = new Coroutine { owner = this, routine = (System.Collections.IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null) };
			Engine.coroutines.Add(coroutine);
			Engine.Resume(coroutine);
			return coroutine;
		}
	}

	public class Coroutine {

		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal float resumeAt;
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Keeps the world position and rotation, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Rotate (Vector3 axis, float angle) {
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}

		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public Transform Find (string name) {
			// Only a direct child's name matches, unlike Unity, which also takes a path such as
			// a/b.
			return children.Find(child => child.gameObject.name == name);
		}
	}
}
