/*
 * Lets the player drag an object with the mouse and, while a known ingredient sits inside a fixed
 * area, calls the matching BaseMaking method on the BaseMakingScreen object. OnMouseDown stores
 * the gap between cursor and object, which OnMouseDrag adds back every frame. It also hides the
 * cursor and, for named ingredients, plays ClickSound and resets their sprite animation; OnMouseUp
 * shows the cursor again. Dragging the Roller over the dough raises the shared GameManager rolling
 * values and rescales the Dough object.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {

	private Vector3 screenPoint;

	/// <summary>
	/// World-space gap between the object and the cursor at press time. Adding it back during the
	/// drag keeps the object's centre from snapping to the cursor.
	/// </summary>
	private Vector3 offset;




    /// <summary>
    /// Raised on press, on every drag frame after the move, and on release. Each raise is
    /// null-checked, because the event is null when nothing subscribes.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;



	void OnMouseDown() {



		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3( Input.mousePosition.x, Input.mousePosition.y, screenPoint.z ));
        Screen.showCursor = false;
        
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        // Names are matched exactly, and any other object gets no sound or animation reset. Each
        // branch looks up ClickSound and the object by name, so both must exist in the scene.
        if(transform.name == "Jug")
        {
            GameObject.Find("ClickSound").audio.Play();

            GameObject.Find("Jug").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }

        else if (transform.name == "FlourBag")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("FlourBag").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "Salt")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("Salt").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "Suger")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("Suger").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "OilBottle")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("OilBottle").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "Spoon")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("Spoon").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
     
    }
	
	void OnMouseDrag() 
	{
		Vector3 currentScreenPoint = new Vector3( Input.mousePosition.x, Input.mousePosition.y, screenPoint.z );
		Vector3 currentPosition    = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;


        // The Roller moves only while the new y is below 1.1. Otherwise it keeps its last
        // position, so it cannot be dragged up past that line while other objects move freely.
        if(transform.name == "Roller")
        {
            if (currentPosition.y < 1.1f)
            {
                transform.position = currentPosition;
            }
        }
        else
        {
            transform.position = currentPosition;
        }

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
        
        // This test reads the position after the move. It runs on every drag frame while the
        // object is inside the area, so the BaseMaking method is called again and again, not once.
        // The area is x from -3.5 to 0.38 and y from -0.7 to 2.37, with the bounds themselves
        // excluded.
        if (transform.name == "Jug")
        {
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("BaseMakingScreen").GetComponent<BaseMaking>().JugPos();
                        }
                    }
                }
            }
        }
        
        else if (transform.name == "FlourBag")
        {
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("BaseMakingScreen").GetComponent<BaseMaking>().FlourPos();
                        }
                    }
                }
            }
        }
        
        else if (transform.name == "Salt")
        {
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("BaseMakingScreen").GetComponent<BaseMaking>().SaltPos();
                        }
                    }
                }
            }
        }

        else if (transform.name == "Suger")
        {
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("BaseMakingScreen").GetComponent<BaseMaking>().SugerPos();
                        }
                    }
                }
            }
        }
        
        else if (transform.name == "OilBottle")
        {
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("BaseMakingScreen").GetComponent<BaseMaking>().OilPos();
                        }
                    }
                }
            }
        }
        
        else if (transform.name == "Spoon")
        {
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("BaseMakingScreen").GetComponent<BaseMaking>().SpoonPos();
                        }
                    }
                }
            }
        }

        else if (transform.name == "Roller")
        {
            // The Roller uses its own, smaller area: x from -1.3 to 1.5 and y from -0.862 to
            // 0.892.
            if (gameObject.transform.position.x > -1.3f)
            {
                if (gameObject.transform.position.x < 1.5f)
                {
                    if (gameObject.transform.position.y > -0.862f)
                    {
                        if (gameObject.transform.position.y < 0.892f)
                        {
                            Debug.Log("on y");

                            // There are two stages. While b_OnY is false, each drag frame adds
                            // 0.01 to f_Rolling and stretches the Dough in y. Starting from 0,
                            // fifty frames give a y scale of 1.5, and growth stops once f_Rolling
                            // passes 0.8, near a scale of 1.8. The x stage runs only when this
                            // branch is not taken and b_OnX is true.
                            if (GameManager.Instance.f_Rolling <= 0.8f && GameManager.Instance.b_OnY == false)
                            {
                                GameManager.Instance.f_Rolling += 0.01F;

                                iTween.ScaleUpdate(GameObject.Find("Dough"), iTween.Hash("scale", new Vector3(1, 1 + GameManager.Instance.f_Rolling, 0f)));

                                // Saved so the x stage can hold the y stretch reached here rather
                                // than drop y back to 1.
                                GameManager.Instance.f_yRollSave = 1 + GameManager.Instance.f_Rolling;

                                Debug.Log(GameManager.Instance.f_yRollSave);
                            }

                            else if (GameManager.Instance.f_RollingY <= 0.8f && GameManager.Instance.b_OnX == true)
                            {
                                GameManager.Instance.f_RollingY += 0.01F;

                                // f_RollingY grows by the same 0.01 per frame up to about 0.8,
                                // widening the Dough while y stays at the saved value.
                                iTween.ScaleUpdate(GameObject.Find("Dough"), iTween.Hash("scale", new Vector3(1 + GameManager.Instance.f_RollingY, GameManager.Instance.f_yRollSave, 0f)));
                            }
                        }
                    }
                }
            }
        }
	}

	void OnMouseUp() {
   
        // Shows the cursor again after it was hidden on press, before listeners hear of the
        // release.
        Screen.showCursor = true;
        

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
