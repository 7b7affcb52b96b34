/*
 * Runs a frying scene from UI callbacks. StoveControl alternates between switching on fryP,
 * fryObjs and the dummy animations, and switching off to show dragTool1. Each MeatClick on item n
 * raises that item's alpha by 0.05 and shrinks its dummy to match. The load bar then shows
 * fryObjs.getAlpha() over the item count, and when it reaches 1, dragging stops and NextStep
 * fires.
 */
using UnityEngine;

public class FryManager : MonoBehaviour
{
	public AudioSource clickSnd;
	public AudioSource dropSnd;
	public AudioSource revealSnd;
	public AudioSource finishSnd;
	public AudioSource stoveSnd;

	public UnityEngine.Events.UnityEvent NextStep;
	
	public GameObject arrow;
	public GameObject hand;
	
	public GameObject nextBtn;
	public GameObject doneBtn;
	public GameObject moreBtn;
	public GameObject hAd;
	public GameObject loadbar;
	public GameObject bar;
	
	public GameObject btn;

	public GameObject dragTool1;
	public GameObject fryP;

	public GameObject[] fryObjs;
	public GameObject[] fryDummyObjs;
	public GameObject[] arrows;
	public GameObject[] rollObjs;
	public GameObject[] rollDummyObjs;
	
	public Sprite[] btnsprs;
		
	
	bool isStoveOn;
	float scaleVal;
	float[] alphas;

	void Start ()
	{
		hAd = GameObject.Find ("housead300x250");
		if (hAd != null)
			hAd.HAdHideAndSetDefaultPos ();
		// One alpha per arrow: MeatClick uses the same n for arrows, alphas, fryObjs and
		// fryDummyObjs, so these arrays must line up. With no arrows, alphas stays null.
		if (arrows.Length > 0)
			alphas = new float [arrows.Length];

	}
	public void EnableStove ()
	{
		arrow.SetPositionAndVisible (btn, true);
	}
	public void EnableMeatClick ()
	{
		fryObjs.EnableDrag (true);
		arrows.Active (true);
	}

	public void EnableRool ()
	{
		rollObjs.EnableDrag (true);
	}

	public void MeatClick (int n)
	{
		arrows [n].SetActive (false);
		// Example: after four clicks on item 2, alphas[2] is 0.2, so the item's alpha is set to
		// 0.2 and its dummy's scale to 0.8.
		alphas [n] += 0.05f;
		
		fryObjs [n].setAlpha (alphas [n]);
		fryDummyObjs [n].SetScale (1 - alphas [n]);
		loadbar.SetActive (true);
		// The ratio is written straight into bar's x scale, so reaching 1 both fills the bar and
		// ends the step.
		scaleVal = fryObjs.getAlpha () / fryObjs.Length;
		bar.transform.localScale = new Vector3 (scaleVal, 1, 1);
		
		if (scaleVal >= 1) {
			loadbar.SetActive (false);
			fryObjs.EnableDrag (false);
			NextStep.Invoke ();
		}
	}


	
	public void StoveControl ()
	{
		if (!isStoveOn) {
			fryDummyObjs.EnableAnimation (true);
			fryObjs.Active (true);
			fryP.SetActive (true);
			stoveSnd.Play ();
			// The arrow prompt comes back 3 seconds after switching on; switching off reveals
			// dragTool1 at once.
			Invoke ("EnableStove", 3);
			if (btnsprs.Length > 0)
				btn.SetSprite (btnsprs [1], 100, true);
		} else {
			fryP.SetActive (false);
			stoveSnd.Stop ();
			EnableDragTool1 ();
			if (btnsprs.Length > 0)
				btn.SetSprite (btnsprs [0], 100, true);
		}

		// The flip happens after both branches, so the next press takes the other branch.
		isStoveOn = !isStoveOn;
		arrow.SetActive (false);
		btn.EnableDrag (false);
		
		
		clickSnd.Play ();
		
		
	}

	public void EnableDragTool1 ()
	{
		dragTool1.SetActive (true);
	}
	public void ShowDoneBtn ()
	{
		doneBtn.SetActive (true);
		finishSnd.Play ();
	}
	public void DishCooked ()
	{
		Debug.Log ("Dish Cooked");
	}

	public void LevelFinished1 ()
	{
		nextBtn.SetActive (true);
		finishSnd.Play ();
		
		if (hAd != null)
			hAd.SetActive (true);
		
		moreBtn.SetActive (true);
	}
}
