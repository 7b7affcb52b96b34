/*
 * Runs the cutting step: clicking the knife starts it, then each hit on Hit1 shows the next cChick
 * sprite until the seventh cut.
 */
using UnityEngine;
using UnityEngine.UI;

public class S1 : MonoBehaviour {
	public Camera cam;
	public Transform knife;
	public Transform knife2;

	public Transform cChick;
	public Sprite[] cChickSp;
	public Transform[] Arrow;
	/// <summary>
	/// Starts at 1 because clickKnife has already shown sprite 1, so the first cut shows sprite 2.
	/// </summary>
	public int cCount = 1;

	public Transform Hit1;

	public Transform next;

	// Use this for initialization
	void Start () {
		cook.Visible (Arrow [0], true);
	}

	public void clickKnife() {
		cook.Visible (Arrow [0], false);
		cook.changeSprite (cChick, cChickSp [1]);
		cook.Enable (knife, false);
		cook.Enable (Hit1, true);
	}

	public void dragChick() {
		cook.Visible (knife2, true);
		knife2.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3(Input.mousePosition.x ,Input.mousePosition.y, 100));
	}

	public void cutChick() {
		cCount++;
		cook.Visible (knife2, true);
		// Cuts reach sprites 2 to 7, so cChickSp needs eight entries.
		if(cCount!=8)
			cook.changeSprite (cChick, cChickSp [cCount]);
		// At the seventh cut the knife is hidden, Hit1 is switched off and the next button is
		// enabled.
		if (cCount == 7) {
			cook.Visible (knife2, false);
			cook.Enable (Hit1, false);
			cook.Enable (next, true);
		}
	}

	public void nextStep() {
		Application.LoadLevel ("S2");
	}

}
