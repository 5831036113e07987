// Stand-in for the Unity player: it loads build index 0, then plays the game from typed commands,
// one a line, running the frames that each takes (see the README for the commands).
using System;
using System.Globalization;
using UnityEngine;

public class Player
{
	public static void Main ()
	{
		Player player = new Player ();
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			player.Run (line);
		}
	}

	/// <summary>
	/// A new run: the engine starts empty and level 0 is loaded and started.
	/// </summary>
	public Player ()
	{
		Engine.Reset ();
		Application.LoadLevel (0);
		Engine.Frame ();
	}

	/// <summary>
	/// Runs each command of the text, one a line; blank lines and lines that start with # are skipped.
	/// </summary>
	public void Run (string commands)
	{
		foreach (string line in commands.Split ('\n')) {
			string[] words = line.Split (new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0 && !words [0].StartsWith ("#") && !Command (words)) {
				Console.WriteLine ("unknown command: " + line.Trim ());
			}
		}
	}

	private float[] numbers;

	/// <summary>
	/// Reads the words from the given one on as numbers; false when one is not a number.
	/// </summary>
	private bool Numbers (string[] words, int first)
	{
		numbers = new float[words.Length];
		for (int i = first; i < words.Length; i++) {
			if (!float.TryParse (words [i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers [i])) {
				return false;
			}
		}
		return true;
	}

	private bool Command (string[] words)
	{
		KeyCode key;
		switch (words [0] + " " + words.Length) {
		case "click 2":
			Click (words [1]);
			return true;
		case "drag 4":
		case "drag 5":
			if (!Numbers (words, 2)) {
				return false;
			}
			Drag (words [1], numbers [2], numbers [3], words.Length == 5 ? (int)numbers [4] : 30);
			return true;
		case "tap 3":
			if (!Numbers (words, 1)) {
				return false;
			}
			Input.mousePosition = Camera.main.WorldToScreenPoint (new Vector3 (numbers [1], numbers [2], 0));
			Press (null, null);
			return true;
		case "key 2":
			if (!Enum.TryParse (words [1], out key)) {
				return false;
			}
			Input.heldKey = key;
			Engine.Frame ();
			Input.heldKey = null;
			return true;
		case "wait 2":
			if (!Numbers (words, 1)) {
				return false;
			}
			for (int i = 0; i < Math.Round (numbers [1] / Time.deltaTime); i++) {
				Engine.Frame ();
			}
			return true;
		case "show 2":
			Show (words [1]);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The object NAME when the pointer can press it: active, on screen, with an enabled collider.
	/// </summary>
	private GameObject Pressable (string name)
	{
		GameObject target = GameObject.Find (name);
		if (target == null) {
			Console.WriteLine (name + " not found");
			return null;
		}
		Vector3 point = Camera.main.WorldToScreenPoint (target.transform.position);
		if (!Engine.Pressable (target) || point.x < 0 || point.x > 960 || point.y < 0 || point.y > 640) {
			Console.WriteLine (name + ": nothing to press");
			return null;
		}
		Input.mousePosition = point;
		return target;
	}

	/// <summary>
	/// A press on the target, the frames of its drag, and the release.
	/// </summary>
	private void Press (GameObject target, Action drag)
	{
		Input.buttonDown = true;
		Engine.Frame (target, "OnMouseDown");
		Input.buttonDown = false;
		if (drag != null) {
			drag ();
		}
		Engine.Frame (target, "OnMouseUp");
	}

	private void Click (string name)
	{
		GameObject target = Pressable (name);
		if (target != null) {
			Press (target, null);
		}
	}

	private void Drag (string name, float x, float y, int frames)
	{
		GameObject target = Pressable (name);
		if (target == null) {
			return;
		}
		Vector3 from = Input.mousePosition;
		Vector3 to = Camera.main.WorldToScreenPoint (new Vector3 (x, y, 0));
		Press (target, () => {
			for (int i = 1; i <= frames; i++) {
				Input.mousePosition = from + (to - from) * ((float)i / frames);
				Engine.Frame (target, "OnMouseDrag");
			}
		});
	}

	private void Show (string name)
	{
		bool found = false;
		foreach (GameObject shown in GameObject.all) {
			if (shown.name == name && shown.activeInHierarchy) {
				found = true;
				Transform transform = shown.transform;
				Console.WriteLine (name + " position (" + Number (transform.position.x) + ", " + Number (transform.position.y) + ") rotation " + Number (transform.angle)
					+ " scale (" + Number (transform.localScale.x) + ", " + Number (transform.localScale.y) + ")" + (transform.childCount > 0 ? " children " + transform.childCount : ""));
			}
		}
		if (!found) {
			Console.WriteLine (name + " not found");
		}
	}

	private static string Number (float value)
	{
		return (Math.Round (value, 2) + 0.0).ToString ("0.00", CultureInfo.InvariantCulture);
	}
}
