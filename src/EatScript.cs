using UnityEngine;

public class EatScript : MonoBehaviour
{
	// Update is called once per frame
	private void Update ()
	{
		// Each tap takes a bite where the pointer is; FinalScene keeps the bites inside the pizza.
		if (Input.GetMouseButtonDown (0)) {
			Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			GameObject.Find ("TabToEat").GetComponent<FinalScene> ().AddMask (point.x, point.y);
		}
	}
}
