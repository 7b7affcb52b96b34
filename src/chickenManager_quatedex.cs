/*
 * Runs a two-step drag scene. The plate moves in, and after a delay the chicken becomes draggable.
 * Dropping the chicken (id 0) near tablehit shows it on the table and makes the knife draggable.
 * Dropping the knife (id 1) there plays the cut animation, and shortly afterwards the slices and
 * next button appear. Each drag needs KnifeBeginDrag first, because it records CurObj, its id and
 * the start position that the other two handlers use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class chickenManager_quatedex : MonoBehaviour {
	public AudioSource btnSnd,revealSnd,finishSnd,Dropsnd;
	public GameObject chicken,knife,knifeAnim,WoodenTable,Hand,chickenPlate,chickenOnTable,tablehit,plateStartpos,PlateEndPos,nextbtn,tempArrow;
	public GameObject[] chickenslices;
	public GameObject CurObj;
	public Animator knifecut;
	public int curdragID,HitValue;

	Vector3 Pos;

	// Use this for initialization
	void Start () {
		ChickenplateMoveIn();
		chickenslices [0].SetActive (false);
		chickenslices [1].SetActive (false);
		nextbtn.SetActive (false);
		knifeAnim.SetActive (false);
		chicken.EnableDrag(false);
		knife.EnableDrag (false);
	}

	void ChickenplateMoveIn(){
		chickenPlate.moveTo(chickenPlate, PlateEndPos, 1.0f);
		// The 1.5 second delay is longer than the 1 second plate move, so dragging starts only
		// after the plate has arrived.
		this.Invoke("enableItems",1.5f);
	}

	void enableItems(){
		Hand.arrowhandAnim(chickenPlate, WoodenTable, 1f);
		chicken.EnableDrag(true);
		knife.EnableDrag (false);
	}
		
	void LevelFinished(){
		chickenOnTable.SetActive (false);
		chickenslices [0].SetActive (true);
		chickenslices [1].SetActive (true);
		nextbtn.SetActive (true);
		knifeAnim.SetActive (false);
	}
	public void nextScene(){
		btnSnd.Play ();
		SceneManager.LoadScene ("chickenMix");
		print ("clicked");
	}

	public void KnifeBeginDrag(GameObject obj){
		Hand.SetActive (false);
		tempArrow.SetActive (false);
		CurObj = obj;
		// The id is the part of the object's name after the first '-', so "knife-1" gives 1; a
		// name with no '-' or no number makes this line throw.
		curdragID = int.Parse (CurObj.name.Split (new char[]{ '-' }) [1]);
		Pos = CurObj.transform.position;
	}

	public void KnifeOnDrag(){
		// The z of 100 sets how far from the camera the screen point is placed when converted to
		// world space.
		CurObj.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100f));
	}

	public void KnifeEndDrag(){
		// HitValue is an int but is compared with a world distance, so HitValue 2 with distance
		// 1.5 counts as a hit.
		float dist = Vector3.Distance (CurObj.transform.position, tablehit.transform.position);
		if (curdragID == 0) {
			if (dist < HitValue) {
				chicken.SetActive (false);
				chickenOnTable.SetActive (true);
				tempArrow.SetActive (true);
				knife.EnableDrag (true);
				Dropsnd.Play();
			}
		}else if(curdragID == 1){
			if (dist < HitValue) {
				knifeAnim.SetActive(true);
				knifecut.Play("knifecut");
				knife.SetActive(false);
				// The 0.75 second delay lets the knife animation play before the slices replace
				// the chicken.
				this.Invoke ("LevelFinished", 0.75f);
				Dropsnd.Play();
			}
		}
		// The dragged object always snaps back to where the drag began, even after a hit has
		// hidden it.
		CurObj.transform.position = Pos;
	}
}
