// Stand-in for the Unity engine's runtime: the frame that Unity runs, input, time, the camera,
// level loading and the plain value types, with only the members that are called. What a player
// would see or hear is printed as a line on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// One frame: the pointer's message, Update of the enabled scripts on active objects, each
	/// started first, coroutines, then the destroys and a pending level load, whose scripts start.
	/// </summary>
	internal static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int resumeFrame;
		}

		internal static int frame;
		internal static List<Object> destroying = new List<Object> ();
		internal static int pendingLevel = -1;
		private static List<Routine> routines = new List<Routine> ();

		internal static void Reset ()
		{
			GameObject.all.Clear ();
			destroying.Clear ();
			routines.Clear ();
			pendingLevel = -1;
			Application.quit = false;
		}

		internal static void Frame (GameObject pressed = null, string mouseMessage = null)
		{
			if (pressed != null && pressed.activeInHierarchy && Pressable (pressed)) {
				pressed.SendMessage (mouseMessage);
			}
			Behaviours (true);
			frame++;
			foreach (Routine routine in routines.ToList ()) {
				if (routine.owner.destroyed) {
					routines.Remove (routine);
				} else if (frame >= routine.resumeFrame) {
					routines.Remove (routine);
					Resume (routine);
				}
			}
			foreach (Object obj in destroying.ToList ()) {
				Remove (obj);
			}
			destroying.Clear ();
			if (pendingLevel >= 0) {
				foreach (GameObject root in GameObject.all.Where (g => g.transform.parent == null && !g.kept).ToList ()) {
					Remove (root);
				}
				Application.loadedLevel = pendingLevel;
				pendingLevel = -1;
				Console.WriteLine ("scene " + Application.loadedLevel);
				Scenes.Load (Application.loadedLevel);
				Behaviours (false);
			}
		}

		/// <summary>
		/// The pointer reaches only objects with an enabled collider.
		/// </summary>
		internal static bool Pressable (GameObject gameObject)
		{
			Collider collider = gameObject.GetComponent<Collider> ();
			return collider != null && collider.enabled;
		}

		/// <summary>
		/// Starts each enabled script on an active object that has not started yet, then, when
		/// updating, calls its Update.
		/// </summary>
		private static void Behaviours (bool update)
		{
			List<MonoBehaviour> behaviours = GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					if (!behaviour.started) {
						behaviour.started = true;
						behaviour.Call ("Start");
					}
					if (update) {
						behaviour.Call ("Update");
					}
				}
			}
		}

		internal static void Resume (Routine routine)
		{
			if (routine.steps.MoveNext ()) {
				WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
				routine.resumeFrame = frame + (wait == null ? 1 : (int)Math.Round (wait.seconds / Time.deltaTime));
				routines.Add (routine);
			}
		}

		/// <summary>
		/// Takes an object out at once: a GameObject with its children, or one component.
		/// </summary>
		internal static void Remove (Object obj)
		{
			obj.destroyed = true;
			Component component = obj as Component;
			if (component != null) {
				component.gameObject.components.Remove (component);
				return;
			}
			GameObject gameObject = (GameObject)obj;
			GameObject.all.Remove (gameObject);
			foreach (Transform child in gameObject.transform.children.ToList ()) {
				Remove (child.gameObject);
			}
			foreach (Component each in gameObject.components) {
				each.destroyed = true;
			}
			if (gameObject.transform.parent != null) {
				gameObject.transform.parent.children.Remove (gameObject.transform);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static KeyCode? heldKey;
		internal static bool buttonDown;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey (KeyCode key)
		{
			return heldKey == key;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && buttonDown;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 60; } }
	}

	public static class Screen
	{
		public static bool showCursor = true;
	}

	/// <summary>
	/// A fixed orthographic view of 960 by 640 pixels, 100 to a world unit, centred on the origin.
	/// </summary>
	public class Camera
	{
		public static Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return new Vector3 ((position.x - 480) / 100, (position.y - 320) / 100, position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			return new Vector3 (position.x * 100 + 480, position.y * 100 + 320, position.z);
		}
	}

	public static class Application
	{
		internal static bool quit;

		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Carried out at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("url " + url);
		}

		public static void Quit ()
		{
			quit = true;
			Console.WriteLine ("quit");
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (Convert.ToString (message, CultureInfo.InvariantCulture));
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
}
