/*
 * Runs a four-step marinating scene in the order set by count. First, two chicken pieces (count 0
 * and 1) are each dragged over chickenMixHit to be dipped, which swaps the sprite, then dropped on
 * their own masala plate. Next, two pork plates (count 2 and 3) are dropped on chickenMixHit. The
 * last drop brings up the final plate and next button. All three drag handlers share CurObj,
 * CurDragId and Pos, which must be set by a begin-drag call first. Isdipped carries the dip result
 * from the on-drag handler to the end-drag handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class chickenMix_quatedex : MonoBehaviour {
	public AudioSource btnSnd,revealSnd,finishSnd,Dropsnd;
	public GameObject Cplate,Mplate,Pplate,creamBowl,chickenMixHit,CenterPos,hand,nextBtn,finalPlate,dummyplate,dummyArrow,dummyArrow2,dummyArrow3,dummyArrow4;
	public GameObject[] chickenplate,masalaApliedChickenP,porkPlate,finalPorkChicken;
	public Animator ApplyMasalaAnim;
	public Sprite[] MasalaChicken;
	public GameObject CurObj;
	public int CurDragId,HitValue,count;
	bool Isdipped;

	Vector3 Pos;

	// Use this for initialization
	void Start () {
		Cplate.SetActive (false);
		Mplate.SetActive (false);
		Pplate.SetActive (false);
		nextBtn.SetActive (false);
		// The loop bound comes from porkPlate.Length and is used for both arrays, so chickenplate
		// needs at least as many entries as porkPlate.
		for (int i = 0; i < porkPlate.Length; i++) {
			porkPlate [i].EnableDrag (false);
			chickenplate [i].EnableDrag(false);
		}
		initalLevel ();
	}

	void initalLevel()
	{ 
		Cplate.popUp (0f, 1f, 1f);
		Mplate.popUp (0f, 1f, 1f);
		hand.SetActive (true);
		hand.arrowhandAnim (chickenplate[0], chickenMixHit, 1f);
		EnableDragItems ();
	}

	void EnableDragItems()
	{
		// Maps the step to one draggable item: count 0 or 1 enables chickenplate[count], and count
		// 2 or 3 enables porkPlate[count - 2]. For example, count 3 gives porkPlate[1], and count
		// 4 or more enables nothing.
		if (count == 0) {
			chickenplate [count].EnableDrag(true);
		} else if (count == 1) {
			chickenplate [count].EnableDrag(true);
		} else if (count == 2) {
			porkPlate [count - 2].EnableDrag(true);
		} else if (count == 3) {
			porkPlate [count - 2].EnableDrag(true);
		}
	}

	void EnablePorkToppings()
	{
		Cplate.popUp (1f, 0f, 1f);
		creamBowl.popUp (1f, 0f, 1f);
		Pplate.SetActive (true);
		Pplate.popUp (0f, 1f, 1f);
		Mplate.moveTo (Mplate, CenterPos, 1.5f);
		hand.arrowhandAnim (porkPlate [0], chickenMixHit, 2f);
	}

	void porkArrw1()
	{
		dummyArrow3.SetActive (true);
	}
	void porkArrw2()
	{
		dummyArrow4.SetActive (true);
	}

	public void nextScene(){
		btnSnd.Play ();
		SceneManager.LoadScene ("chickenFry1");
	}

	public void plainChicknBeginDrag(GameObject obj){
		hand.SetActive (false);
		CurObj = obj;
		// The id is the part of the name after the first '-', as in "chicken-1"; a name without it
		// throws.
		CurDragId = int.Parse (CurObj.name.Split (new char[]{ '-' }) [1]);
		Pos = CurObj.transform.position;
	}

	public void PlainChicknOnDrag(){
		CurObj.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100f));
		if (CurDragId == 0) {
			float dist = Vector3.Distance (CurObj.transform.position, chickenMixHit.transform.position);
			// OnDrag runs repeatedly while dragging, so Isdipped makes the sprite swap, sound and
			// arrow happen only once per dip.
			if (dist < HitValue && !Isdipped) {
				CurObj.SetSprite (MasalaChicken [CurDragId], 100f,true);
				Dropsnd.Play ();
				dummyArrow.SetActive (true);
				Isdipped = true;
			}
		} 
		else if(CurDragId == 1){
			float dist = Vector3.Distance (CurObj.transform.position, chickenMixHit.transform.position);
			if (dist < HitValue && !Isdipped) {
				CurObj.SetSprite (MasalaChicken [CurDragId], 100f,true);
				dummyArrow2.SetActive (true);
				Dropsnd.Play ();
				Isdipped = true;
				}
		}
	}

	public void PlainChicknEndDrag(){
		// An undipped piece is not placed; it only snaps back.
		if (Isdipped) {
			if (CurDragId == 0) {
				Dropsnd.Play ();
				// The drop sound plays on any release after dipping, before checking whether the
				// plate was reached.
				float dist = Vector3.Distance (CurObj.transform.position, masalaApliedChickenP [0].transform.position);
				if (dist < HitValue) {
					hand.SetActive (false);
					dummyArrow.SetActive (false);
					chickenplate [CurDragId].SetActive (false);
					masalaApliedChickenP [CurDragId].SetActive (true);
					// Clearing Isdipped lets the second chicken piece start its own dip.
					Isdipped = false;
					count++;
					EnableDragItems ();
				}
			}
			if (CurDragId == 1) {
				Dropsnd.Play ();
				float dist = Vector3.Distance (CurObj.transform.position, masalaApliedChickenP [1].transform.position);
				if (dist < HitValue) {
					dummyArrow2.SetActive (false);
					chickenplate [CurDragId].SetActive (false);
					masalaApliedChickenP [CurDragId].SetActive (true);
					count++;
					EnableDragItems ();
					// count becomes 2, so porkPlate[0] is now draggable, and the pork toppings
					// appear one second later.
					this.Invoke ("EnablePorkToppings", 1f);
				}
			}
		}
		// The dragged object returns to its start position whether or not it was placed.
		CurObj.transform.position = Pos;
	}

	public void porkBeginDrag(GameObject obj){
		hand.SetActive (false);
		CurObj = obj;
		CurDragId = int.Parse (CurObj.name.Split (new char[]{ '-' }) [1]);
		Pos = CurObj.transform.position;
	}

	public void PorkOnDrag(){
		CurObj.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100f));
	}

	public void PorkEndDrag(){
		// Pork pieces have no dip step; a release within HitValue of chickenMixHit completes them
		// at once.
		if (CurDragId == 0) {
			float dist = Vector3.Distance (CurObj.transform.position, chickenMixHit.transform.position);
			if (dist < HitValue) {
				Dropsnd.Play ();
				porkPlate [CurDragId].SetActive (false);
				finalPorkChicken [CurDragId].SetActive (true);
				// count goes from 2 to 3, which makes porkPlate[1] draggable.
				count++;
				EnableDragItems ();
			}
		} 
		if (CurDragId == 1) {
			float dist = Vector3.Distance (CurObj.transform.position, chickenMixHit.transform.position);
			if (dist < HitValue) {
				Dropsnd.Play ();
				porkPlate [CurDragId].SetActive (false);
				finalPorkChicken [CurDragId].SetActive (true);
				// count reaches 4, so no more items are enabled and this branch ends the level.
				count++;
				Pplate.popUp (1f, 0f, 1f);
				dummyplate.SetActive (true);
				finalPlate.scaleTo (1.3f, 1.3f, 1f, 1.0f);
				nextBtn.SetActive (true);
			}
		}
		CurObj.transform.position = Pos;
	}
}
