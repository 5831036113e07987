/*
 * Slides the ExitDialog object to x 0 while Escape is held, back to x -10 on NoBtn, and quits the
 * application on YesBtn.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour {
    void Update() {
        if (Input.GetKey(KeyCode.Escape)) {
            iTween.MoveTo(GameObject.Find("ExitDialog"), iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        }
    }

    void NoBtn() {
        iTween.MoveTo(GameObject.Find("ExitDialog"), iTween.Hash("x", -10f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void YesBtn() {
        Application.Quit();
    }
}
