/*
 * Moves this object with the pointer and destroys it when it leaves a trigger, unless it is named
 * "Extra".
 */
using UnityEngine;
using UnityEngine.UI;

public class drag : MonoBehaviour {

	public Camera cam;

	public void onDrag() {
		// The fixed depth of 100 sets how far in front of the camera the pointer position is
		// placed.
		gameObject.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3(Input.mousePosition.x ,Input.mousePosition.y, 100));
	}

	void OnTriggerExit2D(Collider2D col) {
		if(!gameObject.name.Equals("Extra"))
			Destroy (gameObject);
	}

}
