/*
 * Resets the shared GameManager rolling values. Then, each time f_Rolling or f_RollingY climbs to
 * 0.8, it reacts once, first turning the dough and then showing the next-level button.
 */
using UnityEngine;

public class Rolling : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
	    GameManager.Instance.b_OnX = false;
	    GameManager.Instance.b_OnY = false;
	    GameManager.Instance.f_Rolling = 0;
        GameManager.Instance.f_RollingY = 0;
	}
	// Update is called once per frame
	private void Update ()
	{
	    // Dropping the value back to 0.75 after acting keeps this from firing every frame. For
	    // example, 0.82 triggers one turn, then the value must rise 0.05 again. The Y branch runs
	    // only while f_Rolling is below 0.8.
	    if (GameManager.Instance.f_Rolling >= 0.8) {
	        iTween.RotateTo(GameObject.Find("Dough"), iTween.Hash("rotation", new Vector3(0, 0, 90), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "setBool", "oncompletetarget", gameObject));
	        GameManager.Instance.f_Rolling = .75f;
	    } else if (GameManager.Instance.f_RollingY >= 0.8) {
	        iTween.MoveTo(GameObject.Find("NextLevel"), iTween.Hash("x", -2f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
	        GameObject.Find("YeahSound").audio.Play();
	        GameManager.Instance.f_RollingY = .75f;
	    }
	}

    private void setBool() {
        GameManager.Instance.b_OnX = true;
        GameManager.Instance.b_OnY = true;
    }

    private void BtnNext() {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
