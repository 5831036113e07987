/*
 * Runs the pizza topping scene, from choosing toppings through baking to the eating screen.
 * Topping handlers clone named scene objects and parent them under ColneObject. BackBtn and
 * MeatCall swap to the meat set. MBackBtn, BaseBack and Switchblink strip dragging from the placed
 * toppings and arm the oven switch. SwitchRotate, TimeStart and StopAnim run the bake, and EatCall
 * moves on to eating. Most steps end in an iTween "oncomplete" callback that names the next method
 * on this object, so each handler starts the next stage.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Topping : MonoBehaviour {

	/// <summary>
	/// Sets the shared GameManager flags for this stage and turns off Switch-1. Switch-1 stays off
	/// until Switchblink turns it back on once the base has moved away.
	/// </summary>
	void Start () {
        GameManager.Instance.b_Topping = true;
        GameManager.Instance.b_Switch1 = false;
        GameManager.Instance.b_Switch2 = false;
        // Sorting order 2 draws the flames above sprites that use a lower order in the same layer.
        GameObject.Find("smallflames").renderer.sortingOrder = 2;
        GameObject.Find("Switch-1").GetComponent<tk2dButton>().enabled = false;
        // Ads are set up only on platforms that report support.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
	}

    void Update()
    {
        // GetKey is true on every frame the key is held. The scene one index below the current one
        // is loaded, so scene 3 goes back to scene 2.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }

    /// <summary>
    /// Each topping handler works the same way. It plays the click sound, clones one named template
    /// object at a fixed world position, and parents the clone under ColneObject. Only the template
    /// name and position differ. BaseBack later walks ColneObject's children, so clones must stay
    /// under it.
    /// </summary>
    void BtnOne()
    {
        GameObject topping = (GameObject)Instantiate(GameObject.Find("Mashrom"), new Vector3(0.5f, 1, 0), Quaternion.identity);
        GameObject.Find("ClickSound").audio.Play();
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void BtnTwo()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("Green"), new Vector3(-0.5f, -0.5f, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void BtnThree()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("Tomato"), new Vector3(-0.76f, -0.5f, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void BtnFour()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("Capsicum"), new Vector3(-0.5f, -0.69f, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void BtnFive()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("RedChilli"), new Vector3(0.38f, -0.54f, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void BtnSix()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("Oninon"), new Vector3(0.19f,-1.56f, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void BtnSeven()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("BlackMashrom"), new Vector3(0.12f, -0.27f, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void BackBtn()
    {
        // Slides the vegetable buttons off to x = 10. MeatCall is named as the callback, so the
        // meat panel only appears after that half-second move ends.
        iTween.MoveTo(GameObject.Find("VegBtn"), iTween.Hash("x", 10, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "MeatCall", "oncompletetarget", gameObject));
        GameObject.Find("PizzaParticel1").particleSystem.Emit(40);
    }
    void MeatCall()
    {

        // Looks up the sprite ID by name in Bg's own collection. The name must exist in that
        // collection.
        GameObject.Find("Bg").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Bg").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bg 1"));
        iTween.MoveTo(GameObject.Find("MeatBtn"), iTween.Hash("y", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
    void MBtnOne()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("Meat"), new Vector3(-0.55f, -0.14f, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void MBtnTwo()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("Chiken"), new Vector3(-0.63f, -1.32f, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void MBtnThree()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("Fish"), new Vector3(-0.3f, -1.16f, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void MBtnFour()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("Meat-4"), new Vector3(-1.17f, -0.18f ,0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void MBtnFive()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("WhiteCheez"), new Vector3(-0.8f, 0.2f, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void MBtnSix()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("Cheez"), new Vector3(0.3147832f, -0.2965235f , 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    void MBtnSeven()
    {
        GameObject.Find("ClickSound").audio.Play();
        GameObject topping = (GameObject)Instantiate(GameObject.Find("YellowCheez"), new Vector3(-0.73f,0.9f, 0),Quaternion.identity);
        topping.transform.parent = GameObject.Find("ColneObject").transform;
    }
    /// <summary>
    /// Ends topping placement. MeatBtn, Bg, Wood and Baking all move over 0.2 s. Only the MeatBtn
    /// tween triggers BaseBack, so the next stage runs once.
    /// </summary>
    void MBackBtn()
    {
        GameObject.Find("PizzaParticel1").particleSystem.Emit(50);
        iTween.MoveTo(GameObject.Find("MeatBtn"), iTween.Hash("y", 6.4f, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "BaseBack", "oncompletetarget", gameObject));
        iTween.MoveTo(GameObject.Find("Bg"), iTween.Hash("y", -6.4f, "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Wood"), iTween.Hash("y", -7.4f, "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Baking"), iTween.Hash("y",0f, "time", 0.2f, "easetype", iTween.EaseType.linear));
    }
    void BaseBack()
    {
        // Lifts the base off-screen after a 0.5 s delay. Switchblink runs when this move
        // completes.
        iTween.MoveTo(GameObject.Find("Base"), iTween.Hash("y", 10f, "time", 1f,"delay",0.5f, "easetype", iTween.EaseType.easeInElastic,"oncomplete","Switchblink","oncompletetarget",gameObject));
        // Removes Drag1 and Collider from every placed topping and from its direct children, so
        // toppings can't be moved once baking starts. Deeper children are not visited. Destroy
        // removes components, not children, so childCount and the indices stay the same during the
        // loop.
        for (int i = 0; i < GameObject.Find("ColneObject").transform.childCount; i++)
        {
            Destroy(GameObject.Find("ColneObject").transform.GetChild(i).GetComponent<Drag1>());
            Destroy(GameObject.Find("ColneObject").transform.GetChild(i).GetComponent<Collider>());

            if (GameObject.Find("ColneObject").transform.GetChild(i).transform.childCount > 0)
            {
                for (int j = 0; j < GameObject.Find("ColneObject").transform.GetChild(i).transform.childCount; j++)
                {
                    Destroy(GameObject.Find("ColneObject").transform.GetChild(i).transform.GetChild(j).GetComponent<Drag1>());
                    Destroy(GameObject.Find("ColneObject").transform.GetChild(i).transform.GetChild(j).GetComponent<Collider>());
                }
            }
        }
    }
    void Switchblink() {
        // Pulses Switch-1 between its scale and 0.8 with a ping-pong loop to draw the player to
        // it. It is also enabled again here, so it only takes input from this point on.
        iTween.ScaleTo(GameObject.Find("Switch-1"), iTween.Hash("scale", new Vector3(0.8f,0.8f,1), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("Switch-1").GetComponent<tk2dButton>().enabled = true;
        
    }
    /// <summary>
    /// Only the argument 1 does anything. Other values are ignored.
    /// </summary>
    void SwitchRotate(int i)
    {
        if (i == 1)
        {
            GameObject.Find("ClickSound").audio.Play();
            iTween.RotateTo(GameObject.Find("Handle-1"), iTween.Hash("rotation", new Vector3(0, 0, 90), "time", 0.5f));
            // Stops the pulse that Switchblink started.
            iTween.Stop(GameObject.Find("Switch-1"));
            // When the arrow reaches 180 degrees, TimeStart starts the bake.
            iTween.RotateTo(GameObject.Find("Arrow"), iTween.Hash("rotation", new Vector3(0, 0, 180), "time", 0.2f, "oncomplete", "TimeStart", "oncompletetarget", gameObject));
            GameObject.Find("PizzaParticel1").particleSystem.Emit(30);
            // Removes the button component so the switch can't start a second bake. TimeStart
            // destroys it again.
            Destroy(GameObject.Find("Switch-1").GetComponent<tk2dButton>());
        }
    }
    void TimeStart()
    {
       
        Destroy(GameObject.Find("Switch-1").GetComponent<tk2dButton>());
        // The arrow turns back to 0 over 5 s at a steady rate and acts as the timer dial. The bake
        // itself ends when the Pizza animation does, not when this tween does.
        iTween.RotateTo(GameObject.Find("Arrow"), iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("TimerSound").audio.Play();
        GameObject.Find("BunBakeSound").audio.Play();
        GameObject.Find("smallflames").particleEmitter.emit = true;
        GameObject.Find("GrillCool").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("Pizza").GetComponent<tk2dSpriteAnimator>().Play();
        // Plain assignment replaces any handler already on AnimationCompleted, so StopAnim is the
        // only callback that runs when the Pizza clip finishes.
        GameObject.Find("Pizza").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = StopAnim;
    }
    /// <summary>
    /// Ends the bake. It stops the looping sounds, shuts down the flames, plays the cheer and
    /// slides TabEatBtn in to x = 2.5.
    /// </summary>
    void StopAnim(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
    {
        GameObject.Find("TimerSound").audio.Stop();
        GameObject.Find("BunBakeSound").audio.Stop();
        GameObject.Find("smallflames").particleEmitter.enabled = false;
        // Deactivating the object hides the flames fully. Later GameObject.Find("smallflames")
        // calls return null, because Find skips inactive objects.
        GameObject.Find("smallflames").SetActive(false);
        GameObject.Find("PizzaParticel1").particleSystem.Emit(40);
        GameObject.Find("YeahSound").audio.Play();
        GameObject.Find("GrillCool").GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(GameObject.Find("TabEatBtn"), iTween.Hash("x", 2.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        
    }
    void EatCall()
    {
        // Shows the TabToEat panel and moves the baking view off-screen.
        iTween.MoveTo(GameObject.Find("TabToEat"), iTween.Hash("y", 0f, "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Baking"), iTween.Hash("y", -6.4f, "time", 0.2f, "easetype", iTween.EaseType.linear));
       
        // The eating and final-scene behaviours are added at run time, so they only start after
        // the bake is done.
        GameObject.Find("Bg-2").AddComponent<EatScript>();
        GameObject.Find("TabToEat").AddComponent<FinalScene>();
        
    }
    void Home()
    {
        // Scene index 0 is loaded for home. Replay loads index 1.
        Application.LoadLevel(0);
    }
    void Rate()
    {
        // Opens the app's store page in the browser or store app.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.galtano.pizza.maker");
    }
    void Replay()
    {
        Application.LoadLevel(1);
    }
}
