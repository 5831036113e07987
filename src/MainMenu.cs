/*
 * Starts MainSound only if it is not already playing, raises PizzaSmoke's sorting order, loads the
 * next scene on Play and opens an external page on MoreGame.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
		if (!GameObject.Find ("MainSound").audio.isPlaying) {
			GameObject.Find ("MainSound").audio.Play ();	
		}
		GameObject.Find ("PizzaSmoke").renderer.sortingOrder = 4;
	}
	
	// Update is called once per frame
	private void Update ()
	{
	}
	private void Play ()
	{
        Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	private void MoreGame ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Games");
	}
}
