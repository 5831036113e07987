// Stand-in for iTween, the tweening library: a component on the tweened object that moves,
// rotates or scales it frame by frame, with only the members and arguments that the game uses.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutBounce,
		easeOutBack,
		easeInElastic
	}

	public enum LoopType
	{
		none,
		pingPong
	}

	private string kind;
	private Hashtable args;
	private int frames;
	private bool running;
	private Vector3 from;
	private Vector3 to;
	private Vector3[] path;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, "rotate", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args);
	}

	public static void ScaleUpdate (GameObject target, Hashtable args)
	{
		// Sets the scale at once; iTween's ScaleUpdate moves only part of the way on each call,
		// easing toward the target over a short time.
		target.transform.localScale = (Vector3)args ["scale"];
	}

	public static void Stop (GameObject target)
	{
		Launch (target, null, null);
	}

	/// <summary>
	/// A new tween of a kind replaces the one of that kind running on the object; no kind stops all.
	/// </summary>
	private static void Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (iTween tween in target.components.OfType<iTween> ().Where (t => kind == null || t.kind == kind).ToList ()) {
			Engine.Remove (tween);
		}
		if (kind != null) {
			iTween tween = target.AddComponent<iTween> ();
			tween.kind = kind;
			tween.args = args;
		}
	}

	private float Number (string key, float otherwise)
	{
		return args.Contains (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	/// <summary>
	/// The start values are taken when the delay ends.
	/// </summary>
	private void Begin ()
	{
		if (kind == "move") {
			from = transform.position;
			// Only x and y are read, and z keeps its start; iTween also takes z or a whole
			// position.
			to = new Vector3 (Number ("x", from.x), Number ("y", from.y), from.z);
			if (args.Contains ("path")) {
				path = new[] { from }.Concat ((Vector3[])args ["path"]).ToArray ();
			}
		} else if (kind == "rotate") {
			from = new Vector3 (0, 0, transform.angle);
			// Only the z angle turns, even for a full rotation vector; iTween rotates all three
			// axes.
			to = new Vector3 (0, 0, args.Contains ("rotation") ? ((Vector3)args ["rotation"]).z : Number ("z", from.z));
		} else {
			from = transform.localScale;
			to = (Vector3)args ["scale"];
		}
	}

	private void Apply (float eased)
	{
		Vector3 value = from + (to - from) * eased;
		if (path != null) {
			float along = eased * (path.Length - 1);
			int segment = Math.Min ((int)along, path.Length - 2);
			// Straight segments join the points; iTween follows a smooth curve through them.
			value = path [segment] + (path [segment + 1] - path [segment]) * (along - segment);
		}
		if (kind == "move") {
			transform.position = value;
		} else if (kind == "rotate") {
			transform.angle = value.z;
		} else {
			transform.localScale = value;
		}
	}

	private void Update ()
	{
		frames++;
		float seconds = frames * Time.deltaTime - Number ("delay", 0);
		if (seconds < 0) {
			return;
		}
		if (!running) {
			running = true;
			Begin ();
		}
		float time = Number ("time", 1);
		float t = time > 0 ? Math.Min (1, seconds / time) : 1;
		Apply (Ease (args.Contains ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear, t));
		if (t < 1) {
			return;
		}
		if (args.Contains ("looptype") && (LoopType)args ["looptype"] == LoopType.pingPong) {
			Vector3 end = to;
			to = from;
			from = end;
			frames = (int)Math.Round (Number ("delay", 0) / Time.deltaTime);
			return;
		}
		Engine.Remove (this);
		if (args.Contains ("oncomplete")) {
			GameObject target = args.Contains ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : gameObject;
			target.SendMessage ((string)args ["oncomplete"]);
		}
	}

	private static float Ease (EaseType type, float t)
	{
		switch (type) {
		case EaseType.easeOutBounce:
			if (t < 1 / 2.75f) {
				return 7.5625f * t * t;
			} else if (t < 2 / 2.75f) {
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			} else if (t < 2.5f / 2.75f) {
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		case EaseType.easeOutBack:
			t -= 1;
			return t * t * (2.70158f * t + 1.70158f) + 1;
		case EaseType.easeInElastic:
			if (t <= 0 || t >= 1) {
				return t;
			}
			return -MathF.Pow (2, 10 * (t - 1)) * MathF.Sin ((t - 1.075f) * 2 * MathF.PI / 0.3f);
		default:
			return t;
		}
	}
}

/// <summary>
/// Stand-in for iTween's path component: a named list of points, looked up by GetPath.
/// </summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public Vector3[] nodes;

	public static Vector3[] GetPath (string requestedName)
	{
		iTweenPath found = GameObject.all.Select (g => g.GetComponent<iTweenPath> ()).FirstOrDefault (p => p != null && p.pathName == requestedName);
		return found == null ? null : found.nodes;
	}
}
