/*
 * Runs a fixed pizza-paste sequence in which water, salt, oil, tomato, garlic, greens and a spoon
 * are handled in turn. Public methods such as JugPos, SaltPos, OilPos, TomatosDrag, GarlicDrag,
 * GreenDrag and SpoonPos each start a step by tweening an object into place. Each step names a
 * private method as its iTween oncomplete callback on this GameObject, and that chain reveals or
 * unlocks the next ingredient. Every object is looked up by scene name with GameObject.Find at
 * each use, so these strings must match the hierarchy. Colliders turned off in Start come back on
 * only when the step before finishes, which keeps the order.
 */
using UnityEngine;

public class PastMaker : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// At start only the jug stays clickable; the salt, oil and spoon colliders remain off
		// until the callback chain reaches them.
		GameObject.Find("WaterJug").GetComponent<tk2dSpriteAnimator>().Play ();
		GameObject.Find ("Salt").GetComponent<Collider>().enabled=false;
		GameObject.Find ("OilBottle").GetComponent<Collider>().enabled = false;
		GameObject.Find ("Spoon").GetComponent<Collider>().enabled = false;
		// Raises the shared particle renderer's sorting order to 12 so the bursts emitted after
		// each step draw above sprites with lower orders.
		GameObject.Find ("PizzaParticel1").renderer.sortingOrder = 12;

        AdsHandler.Instance.ShowChartboost();
        AdsHandler.Instance.LogScreenGoogleAnalytic("Pizza Paste Making Screen");
	}
	
	void  Update () {
		// GetKey is true on every frame the key is held, so LoadLevel can be requested on several
		// frames; it targets the build index just before the current scene.
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
	
	public void JugPos()
	{
		// The move takes 1 second and the rotation waits 1 second, so the jug tilts to 80 degrees
		// only after it arrives. iTween finds the oncomplete method by its string name, so
		// renaming WaterAnimation breaks the chain.
		iTween.MoveTo(GameObject.Find ("WaterJug"),iTween.Hash("x",-0.2250731f,"y",1.826113f,"easetype",iTween.EaseType.linear,"time",1f));
		iTween.RotateTo(GameObject.Find ("WaterJug"),iTween.Hash("rotation",new Vector3(0,0,80),"time",0.5f,"delay",1f,"oncomplete","WaterAnimation",
			"oncompletetarget",gameObject));
		
		// Removing the collider and drag component stops the jug from being grabbed or triggering
		// this method again while the pour runs.
		Destroy(GameObject.Find("WaterJug").GetComponent<Collider>());
		Destroy(GameObject.Find ("WaterJug").GetComponent<Drag1>());
	}
	private void WaterAnimation()
	{
		// Full white alpha makes the water layer visible; the 4-second Water_Mask scale sets how
		// long the pour lasts before WaterAnimationStop runs.
		GameObject.Find ("WaterLayer").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
        GameObject.Find("WaterLayer").GetComponent<tk2dSpriteAnimator>().Play();
        
		iTween.ScaleTo(GameObject.Find("Water_Mask"),iTween.Hash("scale",new Vector3(0.75f,0.75f,1),"time",4f,"easetype",iTween.EaseType.linear,"oncomplete","WaterAnimationStop",
			"oncompletetarget",gameObject));
		
	}
	
	private void WaterAnimationStop()
	{
		GameObject.Find ("PizzaParticel1").particleSystem.Emit(30);
		GameObject.Find ("YeahSound").audio.Play();
		
		GameObject.Find ("WaterLayer").GetComponent<tk2dSpriteAnimator>().Stop();

		// Deactivating the layer after stopping its animator hides it; nothing in this class
		// reactivates it.
		GameObject.Find("WaterLayer").SetActive(false);
		
		iTween.RotateTo(GameObject.Find ("WaterJug"),iTween.Hash("rotation",new Vector3(0,0,0),"time",0.5f));
		// The jug tilts back over 0.5 seconds, then after a 1-second delay slides to x 7, and only
		// on arrival does Salt unlock the next ingredient.
		iTween.MoveTo(GameObject.Find ("WaterJug"),iTween.Hash("x",7f,"easetype",iTween.EaseType.linear,"time",1f,"delay",1f,
			"oncomplete","Salt","oncompletetarget",gameObject));
	}

	private void Salt()
	{
		// Turns back on the salt collider that Start disabled, so the salt can now be dragged and
		// SaltPos reached.
		GameObject.Find ("Salt").GetComponent<Collider>().enabled=true;
		GameObject.Find ("Salt").GetComponent<Collider>().enabled=true;
		GameObject.Find ("Salt").GetComponent<tk2dSpriteAnimator>().Play();

	
	}
	
	public void SaltPos()
	{
		// Follows the same pattern as JugPos: move, tilt to 100 degrees after 1 second, then
		// SaltDrop starts the pour.
		iTween.MoveTo(GameObject.Find ("Salt"),iTween.Hash("x",-0.7056087f,"y",1.838635f,"easetype",iTween.EaseType.linear,"time",1f));
		iTween.RotateTo(GameObject.Find ("Salt"),iTween.Hash("rotation",new Vector3(0,0,100),"time",0.5f,"delay",1f,"oncomplete","SaltDrop",
			"oncompletetarget",gameObject));
		Destroy(GameObject.Find("Salt").GetComponent<Collider>());
		Destroy(GameObject.Find ("Salt").GetComponent<Drag1>());
	}
	private void SaltDrop()
	{
		GameObject.Find ("SaltLayer").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
        GameObject.Find("SaltLayer").GetComponent<tk2dSpriteAnimator>().Play();
        
		iTween.ScaleTo(GameObject.Find("Salt_Mask"),iTween.Hash("scale",new Vector3(0.75f,0.75f,1),"time",4f,"easetype",iTween.EaseType.linear,"oncomplete","SaltAnimStop",
			"oncompletetarget",gameObject));
		
	}

	private void SaltAnimStop()
	{
		GameObject.Find ("PizzaParticel1").particleSystem.Emit(30);
		GameObject.Find ("YeahSound").audio.Play();
		GameObject.Find ("SaltLayer").GetComponent<tk2dSpriteAnimator>().Stop();
			
		
		GameObject.Find("SaltLayer").SetActive(false);
		
		iTween.RotateTo(GameObject.Find ("Salt"),iTween.Hash("rotation",new Vector3(0,0,0),"time",0.5f));
		// Finishing this slide-out calls OilAnim, which unlocks the oil bottle the same way Salt
		// unlocked the salt.
		iTween.MoveTo(GameObject.Find ("Salt"),iTween.Hash("x",7f,"easetype",iTween.EaseType.linear,"time",1f,"delay",1f,
			"oncomplete","OilAnim","oncompletetarget",gameObject));
	}
	
	private void OilAnim(){
		GameObject.Find ("OilBottle").GetComponent<Collider>().enabled = true;
		GameObject.Find ("OilBottle").GetComponent<Collider>().enabled = true;
		GameObject.Find ("OilBottle").GetComponent<tk2dSpriteAnimator>().Play();

		
	}
	public void OilPos()
	{
		// The drag and collider are removed first, so the bottle cannot be grabbed again while it
		// moves and pours.
		Destroy(GameObject.Find ("OilBottle").GetComponent<Drag1>());
		Destroy(GameObject.Find("OilBottle").GetComponent<Collider>());
		iTween.MoveTo(GameObject.Find ("OilBottle"),iTween.Hash("x",-0.1605586f,"y",1.790201f,"easetype",iTween.EaseType.linear,"time",1f));
		iTween.RotateTo(GameObject.Find ("OilBottle"),iTween.Hash("rotation",new Vector3(0,0,100),"time",0.5f,"delay",1f,"oncomplete","OilDrop",
			"oncompletetarget",gameObject));
	}
	private void OilDrop()
	{
		GameObject.Find ("OilLayer").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
        GameObject.Find("OilLayer").GetComponent<tk2dSpriteAnimator>().Play();
        
		iTween.ScaleTo(GameObject.Find("Oil_Mask"),iTween.Hash("scale",new Vector3(0.75f,0.75f,1),"time",4f,"easetype",iTween.EaseType.linear,"oncomplete","OilAnimStop",
			"oncompletetarget",gameObject));
		
	}
	
	private void OilAnimStop()
	{
		GameObject.Find ("PizzaParticel1").particleSystem.Emit(30);
		GameObject.Find ("YeahSound").audio.Play();
		GameObject.Find ("OilLayer").GetComponent<tk2dSpriteAnimator>().Stop();
			
		
		GameObject.Find("OilLayer").SetActive(false);
		
		iTween.RotateTo(GameObject.Find ("OilBottle"),iTween.Hash("rotation",new Vector3(0,0,0),"time",0.5f));
		// Arrival at x 7 calls Tomatos, which moves from the pour steps to the slide-in slice
		// steps.
		iTween.MoveTo(GameObject.Find ("OilBottle"),iTween.Hash("x",7f,"easetype",iTween.EaseType.linear,"time",1f,"delay",1f,
			"oncomplete","Tomatos","oncompletetarget",gameObject));
	}
	
	private void Tomatos()
	{
		// The tomato and its slice slide in to x 3.94 and 2.82. No collider is toggled here, so
		// TomatosDrag is the next entry point.
		iTween.MoveTo(GameObject.Find ("Tomato"),iTween.Hash("x",3.94f,"easetype",iTween.EaseType.linear,"time",1f));
		iTween.MoveTo(GameObject.Find ("Tomato-Slice"),iTween.Hash("x",2.82f,"easetype",iTween.EaseType.linear,"time",1f));
		GameObject.Find ("Tomato-Slice").GetComponent<tk2dSpriteAnimator>().Play();
	}
	public void TomatosDrag()
	{
		Destroy(GameObject.Find ("Tomato-Slice").GetComponent<Drag1>());
		
		
		// Arriving at x -1.7, y 0.35 calls GarlicCall, which brings in the garlic pair the same
		// way.
		iTween.MoveTo(GameObject.Find ("Tomato-Slice"),iTween.Hash("x",-1.7f,"y",0.35f,"easetype",iTween.EaseType.linear,"time",1f,
			"oncomplete","GarlicCall","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find ("Tomato"),iTween.Hash("x",9f,"easetype",iTween.EaseType.linear,"time",1f));

		// These two calls act on this component's own GameObject, not on the tomato slice.
		Destroy(gameObject.GetComponent<Drag1>());
		Destroy(gameObject.GetComponent<Collider>());
	}
	private void GarlicCall()
	{
		iTween.MoveTo(GameObject.Find ("Garlic"),iTween.Hash("x",3.94f,"easetype",iTween.EaseType.linear,"time",1f));
		iTween.MoveTo(GameObject.Find ("Garlic-Slice"),iTween.Hash("x",2.82f,"easetype",iTween.EaseType.linear,"time",1f));
		GameObject.Find ("Garlic-Slice").GetComponent<tk2dSpriteAnimator>().Play();
	}
	public void GarlicDrag()
	{
		iTween.MoveTo(GameObject.Find ("Garlic-Slice"),iTween.Hash("x",-1.7f,"y",0.5f,"easetype",iTween.EaseType.linear,"time",1f,
			"oncomplete","GreenCall","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find ("Garlic"),iTween.Hash("x",9f,"easetype",iTween.EaseType.linear,"time",1f));
		
		// The garlic and greens steps emit 10 particles, while the pours and the spoon emit 30.
		GameObject.Find ("PizzaParticel1").particleSystem.Emit(10);
		GameObject.Find ("YeahSound").audio.Play();
		
		Destroy (GameObject.Find ("Garlic-Slice").GetComponent<Collider>());
		Destroy(GameObject.Find("Garlic-Slice").GetComponent<Drag1>());
	}
	
	private void GreenCall()
	{

		iTween.MoveTo(GameObject.Find ("GreanBoar"),iTween.Hash("x",3.94f,"easetype",iTween.EaseType.linear,"time",1f));
		iTween.MoveTo(GameObject.Find ("Green-Slice"),iTween.Hash("x",2.82f,"easetype",iTween.EaseType.linear,"time",1f));
		GameObject.Find ("Green-Slice").GetComponent<tk2dSpriteAnimator>().Play();
	}
	public void GreenDrag()
	{
		iTween.MoveTo(GameObject.Find ("Green-Slice"),iTween.Hash("x",-1.7f,"y",0.5f,"easetype",iTween.EaseType.linear,"time",1f,
			"oncomplete","Spoon","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find ("GreanBoar"),iTween.Hash("x",9f,"easetype",iTween.EaseType.linear,"time",1f));
		
		// Keeps the spoon unclickable until the green slice arrives and its oncomplete runs Spoon,
		// which turns the collider back on.
		GameObject.Find ("Spoon").GetComponent<Collider>().enabled = false;
		
		GameObject.Find ("PizzaParticel1").particleSystem.Emit(10);
		GameObject.Find ("YeahSound").audio.Play();

		Destroy(GameObject.Find("Green-Slice").GetComponent<Drag1>());
		Destroy(GameObject.Find("Green-Slice").GetComponent<Collider>());
	}
	
	private void Spoon()
	{
		GameObject.Find ("Spoon").GetComponent<Collider>().enabled = true;
		GameObject.Find ("Spoon").GetComponent<tk2dSpriteAnimator>().Play();
	}
	
	public void SpoonPos()
	{
		// The spoon moves for 0.5 seconds and its rotation to -75 degrees waits 0.5 seconds, so it
		// tilts just as it arrives; SpoonMove then starts the mixing.
		iTween.MoveTo(GameObject.Find ("Spoon"),iTween.Hash("x",-2.57f,"y",1.28f,"easetype",iTween.EaseType.linear,"time",0.5f));
		iTween.RotateTo(GameObject.Find ("Spoon"),iTween.Hash("rotation",new Vector3(0,0,-75),"time",1f,"delay",0.5f,"oncomplete","SpoonMove",
			"oncompletetarget",gameObject));
		
		Destroy(GameObject.Find("Spoon").GetComponent<Drag1>());
		Destroy (GameObject.Find ("Spoon").GetComponent<Collider>());
	}
	
	private void SpoonMove()
	{
		// Moves along the SpoonPath defined by an iTweenPath in the scene over 4 seconds.
		iTween.MoveTo(GameObject.Find ("Spoon"),iTween.Hash("path",iTweenPath.GetPath("SpoonPath"),"time",4f,"easetype",iTween.EaseType.linear,
			"oncomplete","SpoonAnimStop","oncompletetarget",gameObject));
		
		GameObject.Find("SpoonMix").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		
		GameObject.Find ("SpoonMix").GetComponent<tk2dSpriteAnimator>().Play();
		
		// Assigning with = replaces any earlier AnimationCompleted handler. When the SpoonMix clip
		// finishes, SpoonBack runs and sends the spoon away.
		GameObject.Find("SpoonMix").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = SpoonBack;
		
	}
	
	/// <summary>
	/// The signature matches tk2dSpriteAnimator's AnimationCompleted delegate, which is how this
	/// method is reached here.
	/// </summary>
	void SpoonBack(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		GameObject.Find("PizzaParticel1").particleSystem.Emit(30);
		GameObject.Find("YeahSound").audio.Play();

		iTween.RotateTo(GameObject.Find ("Spoon"),iTween.Hash("rotation",new Vector3(0,0,0),"time",0.5f));
		// Arrival at x 7 calls NextButton, the last link in the chain.
		iTween.MoveTo(GameObject.Find ("Spoon"),iTween.Hash("x",7f,"easetype",iTween.EaseType.linear,"time",1f,"delay",1f,"oncomplete","NextButton",
			"oncompletetarget",gameObject));
	}
	
	private void NextButton()
	{
		// Slides the NextLevel object to x 3.5 over half a second.
		iTween.MoveTo(GameObject.Find ("NextLevel"),iTween.Hash("x",3.5f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
	
	void btnGoNext()
	{
		// Slides Pastmaking to x 9.6 and PasteMasking to x 0 over half a second, swapping the two
		// groups' positions.
		iTween.MoveTo(GameObject.Find ("Pastmaking"),iTween.Hash("x",9.6f,"time",0.5f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find ("PasteMasking"),iTween.Hash("x",0f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
}
