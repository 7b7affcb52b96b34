/*
 * Handles choosing a fries box and dropping the fries into it, then records the result for the
 * final scene. setBox stores the chosen sprite in cook.fryBox[0]. nextStep sets cook.fry to 1 and
 * loads scene "B5".
 */
using UnityEngine;
using UnityEngine.UI;

public class F3 : MonoBehaviour {

	public Transform Box;
	public Camera cam;
	public Sprite[] boxSp;

	public Transform fryBtn;
	public Animator Tray3;
	public Transform Fry;
	public Animator Tray;
	public Transform next;

	public void setBox(int no) {
		cook.Visible (Box, true);
		cook.Animate (Tray3, "in2");
		cook.changeSprite (Box, boxSp [no]);
		cook.reScale (Box.gameObject, 2);
		cook.fryBox [0] = boxSp [no];
	}

	public void dragFry() {
		fryBtn.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3(Input.mousePosition.x ,Input.mousePosition.y, 100));
	}

	public void dropFry() {
		cook.Animate (Tray, "out");
		cook.Animate (Tray3, "out2");
		cook.Enable (fryBtn, false);
		cook.Visible (Fry, true);
		cook.Enable (next, true);
	}

	public void nextStep() {
		// Final shows the fries box only when this flag is 1.
		cook.fry = 1;
		Application.LoadLevel ("B5");
	}

}
