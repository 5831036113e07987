/*
 * Grows a pizza mask a little on each PizzaMask call, then locks the spoon and brings in a
 * next-level button once shared f_Mask reaches 1.
 */
using UnityEngine;

public class PasteMask : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// Resets the shared progress so the mask starts from zero.
		GameManager.Instance.f_Mask = 0;
		
		GameObject.Find ("SpoonPaste").GetComponent<tk2dSpriteAnimator>().Play();

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void PizzaMask()
	{
		if(GameManager.Instance.f_Mask <1)
		{	
			// Starting from 0, about 200 steps of 0.005 reach 1; float rounding may add one more.
			GameManager.Instance.f_Mask += 0.005f;
			
			iTween.ScaleTo (GameObject.Find ("PizzaMask"),iTween.Hash("scale",new Vector3(GameManager.Instance.f_Mask,GameManager.Instance.f_Mask,1)));		
		}
		else
		{
			Destroy (GameObject.Find ("SpoonPaste").GetComponent<Drag1>());
			Destroy(GameObject.Find ("SpoonPaste").GetComponent<Collider>());
			
			iTween.MoveTo(GameObject.Find ("NextLevelBtn"),iTween.Hash("x",-3.5f,"time",0.5f,"easetype",iTween.EaseType.linear));
			
			GameObject.Find ("YeahSound").audio.Play();
			
		}
	}
	
	void BtnNext ()
	{
		Application.LoadLevel(Application.loadedLevel+1);	
	}
	
	
}
