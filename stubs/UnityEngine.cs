// Stand-in for the Unity engine (UnityEngine.dll): its objects and components, with only the
// members that the game's scripts, the other stand-ins and the player call. Not the engine: no
// rendering, physics or sound, only what the scripts need in order to run. Nothing else in the
// build is Unity's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// Done at the end of the frame, as in Unity; null is ignored.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj != null) {
				Engine.destroying.Add (obj);
			}
		}

		/// <summary>
		/// A deep copy of a GameObject, named NAME(Clone), at the root of the scene.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored and a component fails the cast; Unity applies the rotation
			// and, given a component, clones its whole object.
			GameObject copy = Copy ((GameObject)original, null);
			copy.transform.position = position;
			return copy;
		}

		private static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (parent == null ? original.name + "(Clone)" : original.name);
			copy.components.Clear ();
			copy.activeSelf = original.activeSelf;
			foreach (Component component in original.components) {
				// MemberwiseClone copies every field, private ones too, and shares references, so
				// a reference into the copied hierarchy still points at the original; Unity copies
				// serialized fields only and remaps such references to the copy.
				Component clone = component.Clone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
				if (clone is Transform) {
					((Transform)clone).children = new List<Transform> ();
					((Transform)clone).parentTransform = parent;
				}
			}
			if (parent != null) {
				parent.children.Add (copy.transform);
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copy.transform);
			}
			return copy;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true;
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
			AddComponent<Transform> ();
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter> (); } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Finds active objects only, as Unity does.
		/// </summary>
		public static GameObject Find (string name)
		{
			// A name with slashes is matched whole, not as a path through parents as Unity does.
			return all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive (bool value)
		{
			// Only the flag changes: no OnEnable or OnDisable runs, as it would in Unity.
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof (T));
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (c => type.IsInstanceOfType (c));
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent> ()) {
				if (GetComponent (required.m_Type0) == null) {
					AddComponent (required.m_Type0);
				}
			}
			// No Awake runs here; Unity runs it before AddComponent returns on an active object.
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Calls the method on every script of this object, private ones too; no receiver is no error.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				behaviour.Call (methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component Clone ()
		{
			Component copy = (Component)MemberwiseClone ();
			if (copy is MonoBehaviour) {
				((MonoBehaviour)copy).started = false;
			}
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal bool started;

		internal object Call (string methodName, object value = null)
		{
			string key = GetType ().FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods [key] = method;
			}
			if (method == null) {
				return null;
			}
			object[] arguments = method.GetParameters ().Length == 1 ? new object[] { value } : null;
			return method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		public void StartCoroutine (string methodName)
		{
			Engine.Resume (new Engine.Routine { owner = this, steps = (System.Collections.IEnumerator)Call (methodName) });
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal float angle;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// The world position: the parent's plus this one's own.
		/// </summary>
		public Vector3 position {
			// Parent rotation and scale are left out; Unity applies both.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Rotate (Vector3 eulerAngles)
		{
			angle += eulerAngles.z;
		}
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			// isPlaying stays true until Stop; in Unity it turns false when the clip ends.
			isPlaying = true;
			Console.WriteLine ("sound " + name);
		}

		public void Stop ()
		{
			isPlaying = false;
			Console.WriteLine ("sound " + name + " stop");
		}
	}

	public class ParticleSystem : Component
	{
		public void Emit (int count)
		{
			Console.WriteLine ("particles " + name + " " + count);
		}
	}

	public class ParticleEmitter : Behaviour
	{
		public bool emit;
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent (Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}
}
