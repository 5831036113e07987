// Stand-in for the game's four Unity scenes, which are not written as scene files: for each build
// index it makes the blank objects that the scripts find by name, with their components,
// positions and parents, and wires the buttons. No art. The screen shows x from -4.8 to 4.8 and
// y from -3.2 to 3.2; panels that slide in wait outside it.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Load (int level)
	{
		switch (level) {
		case 0:
			Menu ();
			break;
		case 1:
			BaseMakingAndRolling ();
			break;
		case 2:
			SauceMakingAndSpreading ();
			break;
		case 3:
			ToppingsBakingAndEating ();
			break;
		}
	}

	private static GameObject Make (string name, float x, float y, GameObject parent, params Type[] components)
	{
		GameObject made = new GameObject (name);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		made.transform.localPosition = new Vector3 (x, y, 0);
		foreach (Type component in components) {
			made.AddComponent (component);
		}
		return made;
	}

	private static GameObject Button (string name, float x, float y, GameObject parent, GameObject target, string message, object argument = null)
	{
		GameObject button = Make (name, x, y, parent, typeof (BoxCollider), typeof (tk2dButton));
		button.GetComponent<tk2dButton> ().targetObject = target;
		button.GetComponent<tk2dButton> ().messageName = message;
		button.GetComponent<tk2dButton> ().messageArgument = argument;
		return button;
	}

	private static void Sounds (params string[] names)
	{
		foreach (string name in names) {
			Make (name, 0, 0, null, typeof (AudioSource));
		}
	}

	private static void Particles (params string[] names)
	{
		foreach (string name in names) {
			Make (name, 0, 0, null, typeof (ParticleSystem), typeof (Renderer));
		}
	}

	/// <summary>
	/// Items to drag, laid in a column right of the bowl, outside every drop zone.
	/// </summary>
	private static void Items (GameObject parent, Type drag, float x, params string[] names)
	{
		for (int i = 0; i < names.Length; i++) {
			Make (names [i], x, 1 - i * 0.7f, parent, drag, typeof (tk2dSpriteAnimator));
		}
	}

	/// <summary>
	/// The pouring layers, clear until poured, each with its mask at scale 0.
	/// </summary>
	private static void Layers (GameObject parent, params string[] names)
	{
		foreach (string name in names) {
			Make (name + "Layer", -1.5f, 1, parent, typeof (tk2dSprite), typeof (tk2dSpriteAnimator)).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		}
	}

	private static void Masks (GameObject parent, params string[] names)
	{
		foreach (string name in names) {
			Make (name, -1.5f, 1, parent).transform.localScale = new Vector3 (0, 0, 1);
		}
	}

	private static void OneShot (GameObject animated, float length)
	{
		animated.GetComponent<tk2dSpriteAnimator> ().clip = new tk2dSpriteAnimationClip { length = length, loop = false };
	}

	/// <summary>
	/// The spoon's mixer and its stirring path around the bowl.
	/// </summary>
	private static void Mixer (GameObject parent, string pathName)
	{
		GameObject spoonMix = Make ("SpoonMix", -1.5f, 1, parent, typeof (tk2dSprite), typeof (tk2dSpriteAnimator));
		spoonMix.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		OneShot (spoonMix, 4);
		iTweenPath path = Make (pathName, -1.5f, 1, parent).AddComponent<iTweenPath> ();
		path.pathName = pathName;
		path.nodes = new[] { new Vector3 (-2, 1.5f, 0), new Vector3 (-1, 1.5f, 0), new Vector3 (-1, 0.5f, 0), new Vector3 (-2, 0.5f, 0), new Vector3 (-2, 1.5f, 0) };
	}

	private static void Menu ()
	{
		Make ("MainSound", 0, 0, null, typeof (AudioSource), typeof (SoundController));
		Make ("PizzaSmoke", 0, 1, null, typeof (Renderer));
		GameObject menu = Make ("Menu", 0, 0, null, typeof (MainMenu));
		Button ("PlayBtn", 0, -1, menu, menu, "Play").AddComponent<ButtonRotation> ();
		Button ("MoreGamesBtn", 2.5f, -2, menu, menu, "MoreGame");
		GameObject exitDialog = Make ("ExitDialog", -10, 0, null, typeof (ExitDialog));
		Button ("NoBtn", -1, -1, exitDialog, exitDialog, "NoBtn");
		Button ("YesBtn", 1, -1, exitDialog, exitDialog, "YesBtn");
	}

	private static void BaseMakingAndRolling ()
	{
		GameObject screen = Make ("BaseMakingScreen", 0, 0, null, typeof (BaseMaking));
		Items (screen, typeof (Drag), 2.5f, "Jug", "FlourBag", "Salt", "Suger", "OilBottle", "Spoon");
		Layers (screen, "Water", "Flour", "Salt", "Suger", "Oil");
		Masks (screen, "Water_Mask", "Flor_Mask", "Salt_Mask", "Suger_Mask", "Oil_Mask");
		Mixer (screen, "Spoon");
		Button ("Nextbutton", 6, -2.5f, screen, screen, "btnGoNext");
		GameObject rolling = Make ("RollingScene", -9.6f, 0, null, typeof (Rolling));
		Make ("Dough", 0, 0, rolling);
		Make ("Roller", 2.5f, -2, rolling, typeof (Drag));
		Button ("NextLevel", -6, -2.5f, rolling, rolling, "BtnNext");
		Particles ("PizzaParticel1", "PizzaParticel2");
		Sounds ("YeahSound", "FlourSound", "OilSound", "ClickSound");
	}

	/// <summary>
	/// The items sit where GameManager.b_Topping, left set by the toppings, would still let them
	/// reach the bowl.
	/// </summary>
	private static void SauceMakingAndSpreading ()
	{
		GameObject screen = Make ("Pastmaking", 0, 0, null, typeof (PastMaker));
		Items (screen, typeof (Drag1), 1.5f, "WaterJug", "Salt", "OilBottle", "Spoon");
		foreach (string name in new[] { "Tomato", "Garlic", "GreanBoar" }) {
			Make (name, 6, -1, screen);
		}
		foreach (string name in new[] { "Tomato-Slice", "Garlic-Slice", "Green-Slice" }) {
			Make (name, 6, -1, screen, typeof (Drag1), typeof (tk2dSpriteAnimator));
		}
		Layers (screen, "Water", "Salt", "Oil");
		Masks (screen, "Water_Mask", "Salt_Mask", "Oil_Mask");
		Mixer (screen, "SpoonPath");
		Button ("NextLevel", 6, -2.5f, screen, screen, "btnGoNext");
		GameObject spreading = Make ("PasteMasking", -9.6f, 0, null, typeof (PasteMask));
		Make ("SpoonPaste", 1.5f, -1, spreading, typeof (Drag1), typeof (tk2dSpriteAnimator));
		Make ("PizzaMask", -1.5f, 1, spreading).transform.localScale = new Vector3 (0, 0, 1);
		Button ("NextLevelBtn", -6, -2.5f, spreading, spreading, "BtnNext");
		Particles ("PizzaParticel1");
		Sounds ("YeahSound", "ClickSound");
	}

	private static void ToppingsBakingAndEating ()
	{
		GameObject screen = Make ("ToppingScreen", 0, 0, null, typeof (Topping));
		Make ("Bg", 0, 0, null, typeof (tk2dSprite)).GetComponent<tk2dSprite> ().Collection.spriteNames = new[] { "bg", "bg 1" };
		Make ("Wood", 0, -1, null);
		Make ("Base", 0, 0, null);
		Make ("ColneObject", 0, 0, null);
		foreach (string name in new[] { "Mashrom", "Green", "Tomato", "Capsicum", "RedChilli", "Oninon", "BlackMashrom", "Meat", "Chiken", "Fish", "Meat-4", "WhiteCheez", "Cheez", "YellowCheez" }) {
			Make (name, 0, -10, null, typeof (Drag1));
		}
		string[] numbers = { "One", "Two", "Three", "Four", "Five", "Six", "Seven" };
		GameObject vegButtons = Make ("VegBtn", 0, 0, null);
		GameObject meatButtons = Make ("MeatBtn", 0, 6.4f, null);
		for (int i = 0; i < numbers.Length; i++) {
			Button ("Btn" + numbers [i], 4, 2.4f - i * 0.6f, vegButtons, screen, "Btn" + numbers [i]);
			Button ("MBtn" + numbers [i], 4, 2.4f - i * 0.6f, meatButtons, screen, "MBtn" + numbers [i]);
		}
		Button ("BackBtn", 4, -2.6f, vegButtons, screen, "BackBtn");
		Button ("MBackBtn", 4, -2.6f, meatButtons, screen, "MBackBtn");
		GameObject baking = Make ("Baking", 0, 6.4f, null);
		Button ("Switch-1", 3, -1, baking, screen, "SwitchRotate", 1);
		Make ("Handle-1", 3, 0, baking);
		Make ("Arrow", 3, 1, baking);
		Make ("smallflames", 0, -1.5f, baking, typeof (Renderer), typeof (ParticleEmitter));
		Make ("GrillCool", 0, 0, baking, typeof (tk2dSpriteAnimator));
		OneShot (Make ("Pizza", 0, 0, baking, typeof (tk2dSpriteAnimator)), 5);
		Button ("TabEatBtn", 6, -2.5f, baking, screen, "EatCall");
		GameObject tabToEat = Make ("TabToEat", 0, 6.4f, null);
		Button ("Home", 3.8f, 1.5f, tabToEat, screen, "Home");
		Button ("Rate", 3.8f, 0, tabToEat, screen, "Rate");
		Button ("Replay", 3.8f, -1.5f, tabToEat, screen, "Replay");
		Make ("Bg-2", 0, 0, tabToEat);
		Make ("DepthMask", 0, 0, tabToEat);
		Particles ("PizzaParticel1");
		Sounds ("ClickSound", "YeahSound", "TimerSound", "BunBakeSound");
	}
}
