/*
 * Kept across scene loads, it counts GameManager.TimerObject down while no ad is ready. At zero or
 * below it resets the timer to 60, flags an ad as ready and initializes the interstitial.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
		DontDestroyOnLoad (gameObject);
	}

	// Update is called once per frame
	private void Update ()
	{
		if (!GameManager.Instance.isAdReady) {
			GameManager.Instance.TimerObject -= Time.deltaTime;
			if (GameManager.Instance.TimerObject <= 0) {
				GameManager.Instance.TimerObject = 60;
				if(!GameManager.Instance.isAdReady) {
					GameManager.Instance.isAdReady = true;
					AdsHandler.Instance.InitializeAdmobInterstitial();
				}
			}
		}
    }
}
