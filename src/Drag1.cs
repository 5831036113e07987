/*
 * Lets the player drag an object with the mouse and, while a known ingredient sits inside a fixed
 * area, calls the matching PastMaker method on the Pastmaking object. SpoonPaste is the exception
 * and calls PasteMask on the PasteMasking object. OnMouseDown stores the cursor offset, hides the
 * cursor and, for named items, plays ClickSound and resets their sprite animation. OnMouseDrag
 * moves the object, keeping it inside a box while the shared GameManager b_Topping flag is set,
 * then raises its move event and runs the area checks. OnMouseUp shows the cursor again.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{

    private Vector3 screenPoint;

    /// <summary>
    /// World-space gap between the object and the cursor at press time. It is added back on each
    /// drag frame so the object keeps its grip point instead of centring on the cursor.
    /// </summary>
    private Vector3 offset;
    



    /// <summary>
    /// Raised on press, on every drag frame after the move, and on release. Each raise is
    /// null-checked, because the event is null with no subscribers.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;



    void OnMouseDown()
    {
        


        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Screen.showCursor = false;
        
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        // Names are matched exactly, and unlisted objects get no sound or animation reset.
        // ClickSound and the named object must exist in the scene, because each branch looks them
        // up by name.
        if (transform.name == "WaterJug")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("WaterJug").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "Salt")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("Salt").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "OilBottle")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("OilBottle").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "Tomato-Slice")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("Tomato-Slice").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "Garlic-Slice")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("Garlic-Slice").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "Green-Slice")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("Green-Slice").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "Spoon")
        {
            GameObject.Find("ClickSound").audio.Play();
            
            GameObject.Find("Spoon").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
        else if (transform.name == "SpoonPaste")
        {
            GameObject.Find("ClickSound").audio.Play();

            GameObject.Find("SpoonPaste").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }
    }

    void OnMouseDrag()
    {
        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;

        

        // With b_Topping set, a move is applied only if the new point lies strictly inside x -1.45
        // to 1.93 and y -1.71 to 1.26. A point outside leaves the object where it was, so it stops
        // at the last position inside rather than sliding along the edge.
        if(GameManager.Instance.b_Topping == true)
        {
            if (currentPosition.x > -1.45f)
            {
                if (currentPosition.x < 1.93f)
                {
                    if (currentPosition.y > -1.71f)
                    {
                        if (currentPosition.y < 1.26f)
                        {
                            transform.position = currentPosition;
                        }
                    }
                }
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
        
        // The area tests read the position after the move and repeat on every drag frame while the
        // object is inside, so the target method is called many times per drag.
        if (transform.name == "WaterJug")
        {
            // WaterJug uses a tighter area than the other items: x from -3.19 to 0.38 and y from
            // -0.5 to 1.5.
            if (gameObject.transform.position.x > -3.19f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.5f)
                    {
                        if (gameObject.transform.position.y < 1.5f)
                        {
                            GameObject.Find("Pastmaking").GetComponent<PastMaker>().JugPos();
                        }
                    }
                }
            }
        } 
        else if (transform.name == "Salt")
        {
            // The other items share the area x from -3.5 to 0.38 and y from -0.7 to 2.37, with the
            // bounds excluded.
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("Pastmaking").GetComponent<PastMaker>().SaltPos();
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
                            GameObject.Find("Pastmaking").GetComponent<PastMaker>().OilPos();
                        }
                    }
                }
            }
        }
        
        else if (transform.name == "Tomato-Slice")
        {
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("Pastmaking").GetComponent<PastMaker>().TomatosDrag();
                        }
                    }
                }
            }
        }
        
        else if (transform.name == "Garlic-Slice")
        {
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("Pastmaking").GetComponent<PastMaker>().GarlicDrag();
                        }
                    }
                }
            }
        }
        
        else if (transform.name == "Green-Slice")
        {
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("Pastmaking").GetComponent<PastMaker>().GreenDrag();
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
                            GameObject.Find("Pastmaking").GetComponent<PastMaker>().SpoonPos();
                        }
                    }
                }
            }
        }

        else if (transform.name == "SpoonPaste")
        {
            // The same area applies here, but the call goes to PasteMask.PizzaMask on the
            // PasteMasking object instead of PastMaker.
            if (gameObject.transform.position.x > -3.5f)
            {
                if (gameObject.transform.position.x < 0.38f)
                {
                    if (gameObject.transform.position.y > -0.7f)
                    {
                        if (gameObject.transform.position.y < 2.37f)
                        {
                            GameObject.Find("PasteMasking").GetComponent<PasteMask>().PizzaMask();
                        }
                    }
                }
            }
        }
    }

    void OnMouseUp()
    {
        // Shows the cursor again after it was hidden on press, before listeners hear of the
        // release.
        Screen.showCursor = true;
        
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
