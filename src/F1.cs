/*
 * Runs a two-stage prep step, peeling Pot1 and then cutting Pot2. Arrow[0], Arrow[1] and Arrow[2]
 * guide the player to the peeler, the item and the knife. Each hit on Hit1 or Hit2 advances a
 * counter and swaps in the next sprite, and when the counter ends the tool is hidden and its hit
 * area switched off.
 */
using UnityEngine;
using UnityEngine.UI;

public class F1 : MonoBehaviour {

	public Camera cam;
	public Transform peel;
	public Transform knife;
	public Transform knife2;

	public Transform Pot1;
	public Sprite[] pot1Sp;
	public Transform Pot2;
	public Sprite[] pot2Sp;

	public Transform[] Arrow;
	public int pCount;
	public int cCount;

	public Transform Hit1;
	public Transform Hit2;

	public Transform next;

	// Use this for initialization
	void Start () {
		cook.Visible (Arrow [0], true);
	}

	public void clickPeeler() {
		cook.swapArrow (Arrow [0], Arrow [1]);
		cook.Enable (peel, false);
		cook.Enable (Hit1, true);
	}

	public void clickKnife() {
		cook.Visible (Arrow [2], false);
		cook.Visible (Pot1, false);
		cook.Visible (Pot2, true);
		cook.Enable (knife, false);
		cook.Enable (Hit2, true);
	}

	public void dragPot1() {
		cook.Visible (Arrow [1], false);
		cook.Visible (peel, true);
		peel.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3(Input.mousePosition.x ,Input.mousePosition.y, 100));
	}

	public void peelPot() {
		pCount++;
		cook.Visible (peel, true);
		// Four peels give sprites 1 to 4, so pot1Sp needs five entries.
		if(pCount!=5)
			cook.changeSprite (Pot1, pot1Sp [pCount]);
		// On the fourth peel the knife and the next button become available and the arrow points
		// to the knife.
		if (pCount == 4) {
			cook.Visible (peel, false);
			cook.Enable (Hit1, false);
			cook.Enable (knife, true);
			cook.Enable (next, true);
			cook.Visible (Arrow [2], true);
		}
	}

	public void dragPot2() {
		cook.Visible (knife2, true);
		knife2.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3(Input.mousePosition.x ,Input.mousePosition.y, 100));
	}

	public void cutPot() {
		cCount++;
		cook.Visible (knife2, true);
		// Three cuts use pot2Sp[1] to pot2Sp[3].
		if(cCount!=4)
			cook.changeSprite (Pot2, pot2Sp [cCount]);
		if (cCount == 3) {
			cook.Visible (knife2, false);
			cook.Enable (Hit2, false);
		}
	}
}
