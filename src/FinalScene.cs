/*
 * Shows an ad on start if one is ready, logs the screen, and clones DepthMask at points inside a
 * fixed box.
 */
using UnityEngine;

public class FinalScene : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }
        AdsHandler.Instance.LogScreenGoogleAnalytic("Final Screeen");
	}

	public void AddMask (float x, float y)
	{
        // The bounds are strict, so (0, 0) gets a mask but x exactly 2.27 or y exactly 2.09 does
        // not.
        if (x > -2.03 && x < 2.27f && y < 2.09f && y > -2.59f) {
            Instantiate(GameObject.Find("DepthMask"), new Vector3(x, y, 0), Quaternion.identity);
        }
	}
}
