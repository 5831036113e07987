/*
 * Rocks the object about z: it turns by minus rotationValue, then iTween swings it linearly to
 * rotationValue and back forever.
 */
using UnityEngine;

public class ButtonRotation : MonoBehaviour {

    public float  rotationValue = -20f;
    public float  time = 0.5f;
	void Start () {
        gameObject.transform.Rotate(new Vector3(0, 0, -rotationValue));
        iTween.RotateTo(gameObject, iTween.Hash("z", rotationValue, "time", time, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
