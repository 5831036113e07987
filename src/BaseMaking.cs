/*
 * Runs the pizza-base screen as a chain of tweens. Start locks the colliders of the five later
 * items, and each item's step begins in its public *Pos method. The pouring items then play a tk2d
 * layer animation while a mask scales over 4 seconds, and each item slides off to x 7 and unlocks
 * the next one. Steps are linked by iTween "oncomplete" names sent to this object, so each private
 * step is reached only by its string name, and renaming one breaks the chain without any error.
 * The order is jug, FlourBag, Salt, Suger, OilBottle, Spoon, then the next button and btnGoNext,
 * which swaps this screen for RollingScene.
 */
using System.Collections;
using UnityEngine;

public class BaseMaking : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
        // Only the jug starts usable. These five stay disabled until the step before each one
        // turns its collider back on, in FlourAnimation, Salt, SugerAnim, OilAnim and SpoonAnim.
        GameObject.Find ("FlourBag").GetComponent<Collider>().enabled = false;
        GameObject.Find ("Salt").GetComponent<Collider>().enabled = false;
        GameObject.Find ("Suger").GetComponent<Collider>().enabled = false;
        GameObject.Find ("OilBottle").GetComponent<Collider>().enabled = false;
        GameObject.Find ("Spoon").GetComponent<Collider>().enabled = false;
        // Sorting order 12 draws both particle objects above renderers with a lower order on the
        // same sorting layer.
        GameObject.Find ("PizzaParticel1").renderer.sortingOrder = 12;
        GameObject.Find ("PizzaParticel2").renderer.sortingOrder = 12;

		AdsHandler.Instance.LogScreenGoogleAnalytic("Pizza Base Making Screen");
	}
	// Update is called once per frame
	private void Update ()
	{
	    // Escape goes back to the previous scene in build order.
	    if (Input.GetKey (KeyCode.Escape)) {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
	    // This check runs every frame, so the rotate tween and both flags are applied again on
	    // every frame while f_Rolling stays at 1.7 or more.
	    if (GameManager.Instance.f_Rolling >= 1.7f) {
            iTween.RotateTo(GameObject.Find("Dough"), iTween.Hash("rotation", new Vector3(0, 0, 90), "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.b_OnX = true;
	        GameManager.Instance.b_OnY = true;
        }
	}
	/// <summary>
	/// Starts the chain. The jug moves to its pour point over 1s, then after a 1s delay tilts to 80
	/// degrees over 0.5s, so WaterAnimation runs about 1.5s after this call.
	/// </summary>
	public void JugPos ()
	{
		iTween.MoveTo (GameObject.Find ("Jug"), iTween.Hash ("x", -0.3127377f, "y", 1.740775f, "easetype", iTween.EaseType.linear, "time", 1f));
		iTween.RotateTo (GameObject.Find ("Jug"), iTween.Hash ("rotation", new Vector3 (0, 0, 80), "time", 0.5f, "delay", 1f, "oncomplete", "WaterAnimation", "oncompletetarget", gameObject));
        // Drag and Collider are removed at once, so this step cannot be triggered again through
        // them while the jug moves and pours.
        Destroy (GameObject.Find ("Jug").GetComponent<Drag> ());
        Destroy (GameObject.Find ("Jug").GetComponent<Collider> ());
	}
	private void WaterAnimation ()
	{
        // Full opacity shows the water layer before its animation plays.
        GameObject.Find("WaterLayer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        GameObject.Find ("WaterLayer").GetComponent<tk2dSpriteAnimator>().Play ();
        // The 4s scale of the mask to 0.75 sets how long the pour lasts, and its completion ends
        // the pour.
        iTween.ScaleTo (GameObject.Find ("Water_Mask"), iTween.Hash ("scale", new Vector3 (0.75f, 0.75f, 1f), "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "WaterAnimationStop", "oncompletetarget", gameObject));
	}
	private void WaterAnimationStop ()
	{
        GameObject.Find("PizzaParticel1").particleSystem.Emit(30);
		GameObject.Find ("YeahSound").audio.Play ();
		// Ends the water pour. The jug tilts back over 0.5s, then after a 1s delay slides to x 7
		// over 1s, so FlourAnimation runs about 2s after this.
		GameObject.Find ("WaterLayer").GetComponent<tk2dSpriteAnimator>().Stop ();
		GameObject.Find ("WaterLayer").SetActive (false);
		iTween.RotateTo (GameObject.Find ("Jug"), iTween.Hash ("rotation", new Vector3 (0, 0, 0), "time", 0.5f));
		iTween.MoveTo (GameObject.Find ("Jug"), iTween.Hash ("x", 7f, "easetype", iTween.EaseType.linear, "time", 1f, "delay", 1f, "oncomplete", "FlourAnimation", "oncompletetarget", gameObject));
	}
	private void FlourAnimation ()
	{
        // Re-enabling the collider and playing the bag's animation opens the flour step, which
        // FlourPos then carries out.
        GameObject.Find ("FlourBag").GetComponent<Collider>().enabled = true;
        GameObject.Find ("FlourBag").GetComponent<tk2dSpriteAnimator>().Play ();
	}
	public void FlourPos ()
	{
        // Drag and Collider are destroyed before the tweens start, so the step cannot be triggered
        // again through them while the bag moves.
        Destroy (GameObject.Find ("FlourBag").GetComponent<Drag>());
        Destroy (GameObject.Find ("FlourBag").GetComponent<Collider>());
        iTween.MoveTo (GameObject.Find ("FlourBag"), iTween.Hash ("x", 0f, "y", 1.68485f, "easetype", iTween.EaseType.linear, "time", 1f));
        // Same timing as JugPos, a 1s move then a 0.5s tilt after a 1s delay, so FlourDrop begins
        // about 1.5s after FlourPos.
        iTween.RotateTo (GameObject.Find ("FlourBag"), iTween.Hash ("rotation", new Vector3 (0, 0, 80), "time", 0.5f, "delay", 1f, "oncomplete", "FlourDrop", "oncompletetarget", gameObject));
	}
	private void FlourDrop ()
	{
		GameObject.Find ("FlourLayer").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("FlourLayer").GetComponent<tk2dSpriteAnimator> ().Play ();
		// FlourSound plays only for the 4s Flor_Mask scale and is stopped in FlourAnimStop.
		GameObject.Find ("FlourSound").audio.Play ();
		iTween.ScaleTo (GameObject.Find ("Flor_Mask"), iTween.Hash ("scale", new Vector3 (0.7f, 0.7f, 1f), "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "FlourAnimStop", "oncompletetarget", gameObject));
	}
	private void FlourAnimStop ()
	{
        GameObject.Find("PizzaParticel1").particleSystem.Emit(30);
		GameObject.Find ("FlourSound").audio.Stop ();
		GameObject.Find ("YeahSound").audio.Play ();
		GameObject.Find ("FlourLayer").GetComponent<tk2dSpriteAnimator> ().Stop ();
		GameObject.Find ("FlourLayer").SetActive(false);
		iTween.RotateTo (GameObject.Find ("FlourBag"), iTween.Hash ("rotation", new Vector3 (0, 0, 0), "time", 0.5f));
		// The "oncomplete" string "Salt" names the method below, not the object with the same
		// name.
		iTween.MoveTo (GameObject.Find ("FlourBag"), iTween.Hash ("x", 7f, "easetype", iTween.EaseType.linear, "time", 1f, "delay", 1f, "oncomplete", "Salt", "oncompletetarget", gameObject));
	}
	private void Salt ()
	{
        GameObject.Find ("Salt").GetComponent<Collider>().enabled = true;
        GameObject.Find ("Salt").GetComponent<tk2dSpriteAnimator>().Play ();
	}
	public void SaltPos ()
	{
        Destroy (GameObject.Find ("Salt").GetComponent<Drag>());
        Destroy (GameObject.Find ("Salt").GetComponent<Collider>());
        // Salt goes to y 2.2 and tilts to 100 degrees, not 80 like the jug and flour bag.
        iTween.MoveTo (GameObject.Find ("Salt"), iTween.Hash ("x", 0, "y", 2.2f, "easetype", iTween.EaseType.linear, "time", 1f));
        iTween.RotateTo (GameObject.Find ("Salt"), iTween.Hash ("rotation", new Vector3 (0, 0, 100), "time", 0.5f, "delay", 1f, "oncomplete", "SaltDrop", "oncompletetarget", gameObject));
	}
	private void SaltDrop ()
	{
		GameObject.Find ("SaltLayer").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("SaltLayer").GetComponent<tk2dSpriteAnimator> ().Play ();
		// No looping sound plays during the salt pour, so SaltAnimStop only plays YeahSound.
		iTween.ScaleTo (GameObject.Find ("Salt_Mask"), iTween.Hash ("scale", new Vector3 (0.7f, 0.7f, 1f), "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "SaltAnimStop", "oncompletetarget", gameObject));
	}
	private void SaltAnimStop ()
	{
        GameObject.Find("PizzaParticel1").particleSystem.Emit(30);
		GameObject.Find ("YeahSound").audio.Play ();
		GameObject.Find ("SaltLayer").GetComponent<tk2dSpriteAnimator> ().Stop ();
		GameObject.Find ("SaltLayer").SetActive (false);
		iTween.RotateTo (GameObject.Find ("Salt"), iTween.Hash ("rotation", new Vector3 (0, 0, 0), "time", 0.5f));
		// Once this slide-off ends, SugerAnim unlocks the next item.
		iTween.MoveTo (GameObject.Find ("Salt"), iTween.Hash ("x", 7f, "easetype", iTween.EaseType.linear, "time", 1f, "delay", 1f, "oncomplete", "SugerAnim", "oncompletetarget", gameObject));
	}
	private void SugerAnim ()
	{
        GameObject.Find ("Suger").GetComponent<Collider>().enabled = true;
        GameObject.Find ("Suger").GetComponent<tk2dSpriteAnimator>().Play ();
	}
	public void SugerPos ()
	{
        Destroy (GameObject.Find ("Suger").GetComponent<Drag>());
        Destroy (GameObject.Find ("Suger").GetComponent<Collider>());
        // Same 1s move, then a 0.5s tilt to 100 degrees after a 1s delay, before SugerDrop.
        iTween.MoveTo (GameObject.Find ("Suger"), iTween.Hash ("x", -1.257072f, "y", 2.037797f, "easetype", iTween.EaseType.linear, "time", 1f));
        iTween.RotateTo (GameObject.Find ("Suger"), iTween.Hash ("rotation", new Vector3 (0, 0, 100), "time", 0.5f, "delay", 1f, "oncomplete", "SugerDrop", "oncompletetarget", gameObject));
	}
	private void SugerDrop ()
	{
		GameObject.Find ("SugerLayer").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("SugerLayer").GetComponent<tk2dSpriteAnimator> ().Play ();
		iTween.ScaleTo (GameObject.Find ("Suger_Mask"), iTween.Hash ("scale", new Vector3(0.7f,0.7f,1f), "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "SugerAnimStop", "oncompletetarget", gameObject));
	}
	private void SugerAnimStop ()
	{
        GameObject.Find("PizzaParticel1").particleSystem.Emit(30);
		GameObject.Find ("YeahSound").audio.Play ();
		GameObject.Find ("SugerLayer").GetComponent<tk2dSpriteAnimator> ().Stop ();
		GameObject.Find ("SugerLayer").SetActive (false);
		iTween.RotateTo (GameObject.Find ("Suger"), iTween.Hash ("rotation", new Vector3 (0, 0, 0), "time", 0.5f));
		// After this slide-off, OilAnim unlocks the oil bottle.
		iTween.MoveTo (GameObject.Find ("Suger"), iTween.Hash ("x", 7f, "easetype", iTween.EaseType.linear, "time", 1f, "delay", 1f, "oncomplete", "OilAnim", "oncompletetarget", gameObject));
	}
	private void OilAnim ()
	{
        GameObject.Find ("OilBottle").GetComponent<Collider>().enabled = true;
        GameObject.Find ("OilBottle").GetComponent<tk2dSpriteAnimator>().Play ();
	}
	public void OilPos ()
	{
        Destroy (GameObject.Find ("OilBottle").GetComponent<Drag>());
        Destroy (GameObject.Find ("OilBottle").GetComponent<Collider>());
        iTween.MoveTo (GameObject.Find ("OilBottle"), iTween.Hash ("x", -0.122923f, "y", 2.008943f, "easetype", iTween.EaseType.linear, "time", 1f));
        iTween.RotateTo (GameObject.Find ("OilBottle"), iTween.Hash ("rotation", new Vector3 (0, 0, 100), "time", 0.5f, "delay", 1f, "oncomplete", "OilDrop", "oncompletetarget", gameObject));
	}
	private void OilDrop ()
	{
		GameObject.Find ("OilLayer").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("OilLayer").GetComponent<tk2dSpriteAnimator> ().Play ();
		// OilSound runs for the 4s pour and is stopped in OilAnimStop.
		GameObject.Find ("OilSound").audio.Play ();
		iTween.ScaleTo (GameObject.Find ("Oil_Mask"), iTween.Hash ("scale", new Vector3 (0.7f, 0.7f, 1f), "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "OilAnimStop", "oncompletetarget", gameObject));
	}
	private void OilAnimStop ()
	{
        GameObject.Find("PizzaParticel1").particleSystem.Emit(30);
		GameObject.Find ("OilSound").audio.Stop ();
		GameObject.Find ("YeahSound").audio.Play ();
		GameObject.Find ("OilLayer").GetComponent<tk2dSpriteAnimator> ().Stop ();
		GameObject.Find ("OilLayer").SetActive (false);
		iTween.RotateTo (GameObject.Find ("OilBottle"), iTween.Hash ("rotation", new Vector3 (0, 0, 0), "time", 0.5f));
		// After this slide-off, SpoonAnim unlocks the last item.
		iTween.MoveTo (GameObject.Find ("OilBottle"), iTween.Hash ("x", 7f, "easetype", iTween.EaseType.linear, "time", 1f, "delay", 1f, "oncomplete", "SpoonAnim", "oncompletetarget", gameObject));
	}
	private void SpoonAnim ()
	{
        GameObject.Find ("Spoon").GetComponent<Collider>().enabled = true;
        GameObject.Find ("Spoon").GetComponent<tk2dSpriteAnimator>().Play ();
	}
	public void SpoonPos ()
	{
        // Only Drag is removed here, so the spoon keeps its collider, unlike the other items. The
        // move takes 0.5s, then the tilt to -75 takes 1s after a 0.5s delay, so SpoonMove starts
        // about 1s after this call.
        Destroy (GameObject.Find("Spoon").GetComponent<Drag>());
        iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", -2.57f, "y", 1.28f, "easetype", iTween.EaseType.linear, "time", 0.5f));
        iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("rotation", new Vector3 (0, 0, -75), "time", 1f, "delay", 0.5f, "oncomplete", "SpoonMove", "oncompletetarget", gameObject));
	}
	private void SpoonMove ()
	{
        // The path named "Spoon" comes from an iTweenPath in the scene. The spoon follows it over
        // 4s while SpoonMix plays.
        iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("path", iTweenPath.GetPath ("Spoon"), "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "SpoonAnimStop", "oncompletetarget", gameObject));
		GameObject.Find ("SpoonMix").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("SpoonMix").GetComponent<tk2dSpriteAnimator> ().Play ();
		// The next step is tied to SpoonMix's clip finishing, not to the tween. Assigning the
		// delegate replaces any handler set earlier.
		GameObject.Find ("SpoonMix").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = SpoonBack;
	}

	/// <summary>
	/// tk2d passes the finished animator and clip, and neither argument is used. The spoon tilts
	/// back and slides off, so NextButton runs about 2s later.
	/// </summary>
	private void SpoonBack (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		GameObject.Find ("PizzaParticel1").particleSystem.Emit (30);
		GameObject.Find ("YeahSound").audio.Play ();
		iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("rotation", new Vector3 (0, 0, 0), "time", 0.5f));
		iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 7f, "easetype", iTween.EaseType.linear, "time", 1f, "delay", 1f, "oncomplete", "NextButton", "oncompletetarget", gameObject));
	}

	private void NextButton ()
	{
		// Slides Nextbutton to x 3 over 0.5s, which ends the ingredient chain.
		iTween.MoveTo (GameObject.Find ("Nextbutton"), iTween.Hash ("x", 3, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// Shows an interstitial ad, then starts MoveNow by its string name. The coroutine waits 1s
	/// before the screens move.
	/// </summary>
	private void btnGoNext ()
	{
		AdsHandler.Instance.ShowAdmobInterstitial ();
		StartCoroutine ("MoveNow");
	}

	IEnumerator MoveNow ()
	{
		yield return new WaitForSeconds (1f);
		// Both tweens last 1s, with BaseMakingScreen going to x 9.6 and RollingScene to x 0, so
		// the screens swap within the same scene without a level load.
		iTween.MoveTo (GameObject.Find ("BaseMakingScreen"), iTween.Hash ("x", 9.6f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("RollingScene"), iTween.Hash ("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
	}
}
