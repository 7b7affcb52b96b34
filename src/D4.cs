/*
 * Lets the player decorate a donut by dragging buttons from sliding trays, and saves each choice
 * into the static fields of cook for the final scene. A begin/drag/drop call set runs per button:
 * begin records the index in it and the button's start position, drag follows the pointer, and
 * drop snaps the button back and applies the choice. Cream comes first; nextStep then swaps in the
 * second tray, whose four buttons setBtns refills per group. A second nextStep stores every
 * "ext"-tagged extra, and Level[1] is set to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class D4 : MonoBehaviour {

	public Animator Tray;
	public Animator Tray2;
	public Transform[] Btns;
	public GameObject[] Icons;
	/// <summary>
	/// Index of the button being dragged, shared by the cream and side-tray handlers.
	/// </summary>
	public int it;
	public Camera cam;
	/// <summary>
	/// World position of the dragged button before the drag, restored on drop.
	/// </summary>
	public Vector3 pos;

	public Transform Donut;
	public Sprite[] donutSp;
	public Transform Cream;
	public Sprite[] creamSp;
	public Transform coneLine;
	public Sprite[] lineSp;
	public Transform next;

	public bool sideTray;
	public Animator coneAni;
	public string[] aniTxt = new string[] { "cone1", "cone 2", "cone 3", "cone 4" };
	public Sprite[] dItemsSp;
	public Transform dItem;
	public Transform Bound;

	/// <summary>
	/// 0 while choosing cream; nextStep sets it to 1 so that its next call finishes the donut.
	/// </summary>
	public int step;
	public Transform next2;
	public Transform done;
	public ParticleSystem Star;
	public Transform Eye;
	public Transform noBtn;
	public Transform[] Btns2;
	public Sprite[] btnSp;
	/// <summary>
	/// Group last loaded by setBtns; dropBtn reads it to pick the cone-line, eye or extra branch.
	/// </summary>
	public int sh;

	// Use this for initialization
	void Start () {
		cook.changeSprite (Donut,donutSp [cook.donutNo]);
		cook.donut [0] = donutSp [cook.donutNo];
	}

	public void beginCream(int no) {
		it = no;
		pos = Btns [it].transform.position;
	}

	public void dragCream() {
		Btns [it].transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3(Input.mousePosition.x ,Input.mousePosition.y, 100));
	}

	public void dropCream()  {
		Btns [it].transform.position = pos;
		// Cream sprites come in blocks of four per donut, e.g. donutNo 1 and button 2 give
		// creamSp[6].
		int a = (cook.donutNo * 4) + it;
		cook.Visible (Cream, true);
		// Alpha is forced to 0 first so the cross-fade runs from invisible to opaque over one
		// second.
		Cream.GetComponent<Image>().canvasRenderer.SetAlpha (0.0f);
		Cream.GetComponent<Image>().CrossFadeAlpha(1,1,true);
		cook.changeSprite (Cream, creamSp [a]);
		cook.Enable (next, true);
		cook.donutCream [0] = creamSp [a];
	}

	public void nextStep() {
		if (step == 0) {
			step = 1;
			cook.Animate (Tray, "out");
			cook.Enable (next, false);
			StartCoroutine (delayIn (.5f));
			cook.Enable (next2, true);
		} else {
			// Every extra placed by dropBtn's last branch is counted here, together with any other
			// object carrying the tag.
			GameObject[] objects = GameObject.FindGameObjectsWithTag ("ext");
			cook.dCount = objects.Length;
			cook.Level [1] = 1;
			cook.eyePos = Eye.transform.localPosition;
			for (int i=0; i < objects.Length; i++) {
				cook.dItems [i] = objects [i].GetComponent<Image> ().sprite;
				// Local positions are stored because Final re-parents the copies before it sets
				// localPosition.
				cook.dPos [i] = objects[i].transform.localPosition;
			}
			cook.Animate (Tray, "out");
			cook.Animate (Tray2, "out2");
			cook.Enable (next2, false);
			cook.Enable (done, true);
			Star.enableEmission = true;
		}
	}

	/// <summary>
	/// The half-second wait lets the tray's "out" animation run before it comes back "in" with the
	/// swapped icons.
	/// </summary>
	public IEnumerator delayIn(float time) {
		yield return new WaitForSeconds (time);
		cook.Animate (Tray, "in");
		cook.changeTray (Icons[0],Icons[1]);

	}

	public void setBtns(int bno) {
		if (!sideTray) {
			sideTray = true;
			cook.Animate (Tray2, "in2");
		}
		for (int i = 0; i < 4; i++) {
			// Group bno uses sprites bno*4 to bno*4+3, e.g. bno 1 loads btnSp[4] to btnSp[7].
			cook.setSize (Btns2[i], btnSp [(bno*4)+i], 100);
			cook.changeSprite (Btns2[i], btnSp [(bno*4)+i]);
			Btns2 [i].gameObject.name = "" + (bno * 4 + i);
		}

		sh = bno;
		if (bno == 2)
			cook.Enable(noBtn,true);
		else
			cook.Enable (noBtn, false);
	}

	public void beginBtn(int no) {
		it = no;
		pos = Btns2 [it].transform.position;
	}
	public void dragBtn() {
		Btns2 [it].transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3(Input.mousePosition.x ,Input.mousePosition.y, 100));
	}

	public void dropBtn()  {
		Btns2 [it].transform.position = pos;
		int a;
		if (sh == 0) {
			a = (cook.donutNo * 4) + it;
			cook.Visible (coneLine, true);
			cook.donutCone [0] = lineSp [a];
			cook.lines = 1;
			cook.Animate (coneAni, aniTxt [it]);
			coneLine.GetComponent<Image>().canvasRenderer.SetAlpha (0.0f);
			coneLine.GetComponent<Image>().CrossFadeAlpha(1,1.5f,true);
			cook.changeSprite (coneLine, lineSp [a]);
		}
		else if (sh == 2) {
			// Eye sprites sit at 8 + it in dItemsSp, since sh is 2 here.
			a = (sh * 4) + it;
			cook.Enable(Eye,true);
			cook.eye = 1;
			cook.donutEye [0] = dItemsSp [a];
			cook.changeSprite (Eye, dItemsSp[a]);
			cook.setSize(Eye, dItemsSp[a], 80);
		}
		else {
			a = (sh * 4) + it;
			Transform newTrans = Instantiate (dItem);
			newTrans.transform.SetParent (Bound.transform);
			cook.changeSprite(newTrans, dItemsSp[a]);
			cook.setSize(newTrans, dItemsSp[a], 100);
			newTrans.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3(Input.mousePosition.x ,Input.mousePosition.y, 100));
			// SetParent keeps the world transform by default, so the scale is reset to one after
			// re-parenting.
			newTrans.GetComponent<RectTransform> ().localScale = Vector3.one;
		}
	}

	public void onDrag() {
		Eye.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3(Input.mousePosition.x ,Input.mousePosition.y, 100));
	}

	public void clearEye() {
		cook.Enable (Eye, false);
		cook.eye = 0;
	}
}
