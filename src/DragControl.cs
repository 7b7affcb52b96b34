/*
 * Runs a cooking scene from UI callbacks. Each drag is mirrored by the shared runObj, and a drop
 * closer than 4 units to its target shows the next entry of enobjects or enobjects2. The Begin and
 * End handlers share curObj and curSpr, so a Begin call must come before its matching End call.
 * Two drops from the second set invoke Steps[1], and two from the first set call EnableStove.
 * StoveControl then alternates between switching the stove on, which runs a 5-second bar and fades
 * mixerItems, and switching it off, which runs the next Steps entry. Update bobs mixerP only while
 * the stove is on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DragControl : MonoBehaviour
{		
	public AudioSource clickSnd;
	public AudioSource dropSnd;
	public AudioSource revealSnd;
	public AudioSource finishSnd;
	public AudioSource stoveSnd;

	public GameObject arrow;
	public GameObject hand;

	public GameObject loader;
	public GameObject bar;

	public GameObject nextBtn;
	public GameObject doneBtn;
	public GameObject moreBtn;
	public GameObject hAd;

	public GameObject runObj;
	public GameObject dragObj;
	public GameObject dragObj1;
	public GameObject targetObj;
	public GameObject targetObj1;
	public GameObject btn;
	public GameObject fryP;
	public GameObject mixerP;

	public GameObject[] mixerItems;
	public GameObject[] groups;
	public GameObject[] enobjects;
	public GameObject[] enobjects2;

	public Sprite[] btnsprs;
	public string LevelName;

	public  UnityEngine.Events.UnityEvent[] Steps;

	int curId;
	/// <summary>
	/// count picks the Steps entry run at each switch-off and the fry-level fade set; count1 and
	/// count2 count accepted drops for the first and second drag sets; btncount counts every stove
	/// press, on or off.
	/// </summary>
	int count;
	int count1;
	int count2;
	int btncount;

	float dist;
	float posY;

	bool isStoveOn;

	string curName;

	Vector3 startPos;

	Sprite curSpr;
	GameObject curObj;	
	void Start () 
	{
		// The inspector value of hAd is replaced by this lookup; when nothing is found it stays
		// null and LevelFinished1 skips it.
		hAd = GameObject.Find ("housead300x250");
		if (hAd != null)
			hAd.HAdHideAndSetDefaultPos ();
		
		// posY keeps the starting height, so the bobbing in Update swings around a fixed base
		// instead of drifting.
		if (mixerP != null)
			posY = mixerP.GetPosition ().y;
	}
	void Update () 
	{
		if (isStoveOn) {
			// The y offset is 0.07 * sin(150 * Time.time), which moves 0.07 units either side of
			// posY with a period of 2π/150, about 0.042 s.
			if(mixerP !=null)
				mixerP.SetPosition (mixerP.GetPosition ().x, posY + 0.07f * Mathf.Sin (150 * Time.time), mixerP.GetPosition ().z);
		}
	}
	public void ShowFinalGroup()
	{
		// Every group goes through Active(false), and then only groups[1] is switched on; scaleTo
		// starts it at half scale and receives this object and the name LevelFinished1.
		groups.Active (false);
		groups [1].SetActive (true);
		groups [1].SetScale (0.5f);
		groups [1].scaleTo (1, 1, 1, 2, gameObject, "LevelFinished1");
	}
	public void EnableDragObj1 ()
	{
		dragObj1.popUp (0, 1, 1);
		hand.arrowhandAnim (dragObj1, targetObj1, 1);
	}
	public void BeginDragRunObj1(GameObject obj)
	{
		hand.HideHand ();
		curObj = obj;
		curSpr = obj.GetSprite ();

		// curId is parsed only when NameCheck returns true, because int.Parse throws a
		// FormatException on a name that is not an integer.
		if (curObj.NameCheck ()) {
			curId = int.Parse (obj.name);
		}
		
		curName = curObj.name;
		
		// For any name but Plate, runObj takes the dragged sprite and the original is set to alpha
		// 0, so only the copy seems to move.
		if (curName == "Plate") {
			
		} else {
			runObj.SetSprite (curSpr, 100, true);
			curObj.setAlpha (0.0f);
		}
		
		startPos = obj.transform.position;
		runObj.SetRotation(obj);
		runObj.SetScale(obj);
		runObj.SetActive (true);
		
	}
	public void DragRunObj1 ()
	{
		runObj.getMousePosition ();
	}
	public void EndDragPlate1 ()
	{
		dist = runObj.getDistance (targetObj1);
		
		// A drop counts when getDistance from runObj to targetObj1 is under 4. Example: the first
		// hit shows enobjects2[0] and the second shows enobjects2[1], which makes count2 2, closes
		// dragObj1 and invokes Steps[1]. This means enobjects2 needs at least two entries.
		if (dist < 4) {
			curObj.SetActive (false);
			enobjects2 [count2].SetActive (true);
			dropSnd.Play ();
			count2++;

			if(count2>=2)
			{
				dragObj1.popUp (1, 0 , 1);
				Steps[1].Invoke();
			}
		} else {
			// On a miss the original sprite is put back; the alpha reset that follows runs in both
			// branches and undoes the 0 set when the drag began.
			curObj.SetSprite (curSpr, 100, true);
		}
		curObj.setAlpha (1.0f);
		runObj.SetActive (false);
		
	}

	public void EnableDragObj ()
	{
		dragObj.popUp (0, 1, 1);
		hand.arrowhandAnim (dragObj, targetObj, 1);
	}
	public void BeginDragRunObj(GameObject obj)
	{
		hand.HideHand ();
		curObj = obj;
		curSpr = obj.GetSprite ();

		if (curObj.NameCheck ()) {
			curId = int.Parse (obj.name);
		}
		
		curName = curObj.name;
		
		if (curName == "Plate") {
			
		} else {
			runObj.SetSprite (curSpr, 100, true);
			curObj.setAlpha (0.0f);
		}
		
		startPos = obj.transform.position;
		runObj.SetRotation(obj);
		runObj.SetScale(obj);
		runObj.SetActive (true);
		
	}
	public void DragRunObj ()
	{
		runObj.getMousePosition ();
	}
	public void EndDragPlate ()
	{
		dist = runObj.getDistance (targetObj);

		// This mirrors EndDragPlate1 but uses targetObj, enobjects and count1, and the second hit
		// leads to EnableStove instead of a Steps entry.
		if (dist < 4) {
			curObj.SetActive (false);
			enobjects [count1].SetActive (true);
			dropSnd.Play ();
			count1++;
			if(count1>=2)
			{				
				dragObj.popUp (1, 0 , 1);
				EnableStove();
			}
				
		} else {
			curObj.SetSprite (curSpr, 100, true);
		}
		curObj.setAlpha (1.0f);
		runObj.SetActive (false);
	}

	public void EndDragCap ()
	{
		dist = runObj.getDistance (targetObj);
		
		// A single hit is enough here; it shows targetObj itself and enables the stove.
		if (dist < 4) {
			curObj.SetActive (false);
			targetObj.SetActive (true);
			dropSnd.Play ();
			EnableStove();
		} else {
			curObj.SetSprite (curSpr, 100, true);
		}
		curObj.setAlpha (1.0f);
		runObj.SetActive (false);
	}
	public void EnableStove()
	{
		// Any tween still running on bar is stopped and the bar reset to zero width before the
		// loader hides. This method is also the one scheduled 5 seconds after the stove turns on,
		// so it ends the bar started there.
		if (loader != null) {
			if(iTween.Count(bar)>0)
				iTween.Stop (bar);

			bar.SetScale (0, 1, 1);
			loader.SetActive (false);
		}
		// The arrow goes back onto btn to prompt the next press.
		arrow.SetPositionAndVisible (btn,true);
	}
	public void StoveControl ()
	{
		// isStoveOn is flipped at the end of each call, so presses alternate between this on
		// branch and the off branch.
		if (!isStoveOn) {
			Debug.Log("!isStoveOn");
			fryP.SetActive (true);
			Invoke("EnableStove", 5);
			// btnsprs needs at least two entries when it is not empty: index 1 is set here and
			// index 0 when switching off.
			if (btnsprs.Length > 0)
				btn.SetSprite (btnsprs [1], 100, true);
			
			stoveSnd.Play ();
			
			loader.SetActive (true);
			
			if(iTween.Count(bar)>0)
				iTween.Stop (bar);
			
			bar.SetScale (0, 1, 1);
			bar.scaleTo (1, 1, 1, 5);
			// In the fry level the first on-press (count 0) passes 0,1 to item 0 and 1,0 to items
			// 1 and 2. The second (count 1) passes 0,1 to items 3 and 4 and 1,0 to items 5 to 11.
			// Later presses fade nothing. mixerItems must hold 3 or 12 slots for these indexes.
			if (LevelName == "fry") {
				if (count == 0) {

					if(mixerItems[0] !=null)
						mixerItems[0].FadeTo(0,1,5);

					if(mixerItems[1] !=null)
						mixerItems[1].FadeTo(1,0,5);

					if(mixerItems[2] !=null)
						mixerItems[2].FadeTo(1,0,5);

				} else if (count == 1) {
					if(mixerItems[3] !=null)
						mixerItems[3].FadeTo(0,1,5);

					if(mixerItems[4] !=null)
						mixerItems[4].FadeTo(0,1,5);

					if(mixerItems[5] !=null)
						mixerItems[5].FadeTo(1,0,5);

					if(mixerItems[6] !=null)
						mixerItems[6].FadeTo(1,0,5);

					if(mixerItems[7] !=null)
						mixerItems[7].FadeTo(1,0,5);

					if(mixerItems[8] !=null)
						mixerItems[8].FadeTo(1,0,5);

					if(mixerItems[9] !=null)
						mixerItems[9].FadeTo(1,0,5);

					if(mixerItems[10] !=null)
						mixerItems[10].FadeTo(1,0,5);

					if(mixerItems[11] !=null)
						mixerItems[11].FadeTo(1,0,5);
				}
			} else
			{
				Debug.Log("Hello_World-0");
				// Other levels apply all twelve fades on every on-press; the Length test skips an
				// empty array, but a non-empty one must have at least 12 slots.
				if(mixerItems.Length>0)
				{
					if(mixerItems[0] !=null)
					{
						Debug.Log("mixerItems [0] != null");
						mixerItems[0].FadeTo(0,1,5);
					}

					if(mixerItems[1] !=null)
						mixerItems[1].FadeTo(1,0,5);

					if(mixerItems[2] !=null)
						mixerItems[2].FadeTo(1,0,5);

					if(mixerItems[3] !=null)
						mixerItems[3].FadeTo(0,1,5);

					if(mixerItems[4] !=null)
						mixerItems[4].FadeTo(0,1,5);

					if(mixerItems[5] !=null)
						mixerItems[5].FadeTo(1,0,5);

					if(mixerItems[6] !=null)
						mixerItems[6].FadeTo(1,0,5);

					if(mixerItems[7] !=null)
						mixerItems[7].FadeTo(1,0,5);

					if(mixerItems[8] !=null)
						mixerItems[8].FadeTo(1,0,5);

					if(mixerItems[9] !=null)
						mixerItems[9].FadeTo(1,0,5);

					if(mixerItems[10] !=null)
						mixerItems[10].FadeTo(1,0,5);

					if(mixerItems[11] !=null)
						mixerItems[11].FadeTo(1,0,5);
				}
			}
		} else {

			Debug.Log("111111111111");
			fryP.SetActive (false);
			stoveSnd.Stop ();
			// The first off-press runs Steps[0] and the second runs Steps[1], so Steps needs an
			// entry for every off-press.
			Steps [count].Invoke ();
			count++;
			Debug.Log("count"+count);
			if (btnsprs.Length > 0)
				btn.SetSprite (btnsprs [0], 100, true);
			
		}
		Debug.Log("2");
		btncount++;
		Debug.Log(btncount);
		isStoveOn = !isStoveOn;

		arrow.SetActive (false);
		btn.EnableDrag (false);
		// Four presses mean two full on/off cycles, and only then does nextBtn appear.
		if (btncount == 4)
			nextBtn.SetActive (true);
		
		clickSnd.Play();
			
		
	}
	public void ShowDoneBtn ()
	{		
		doneBtn.SetActive (true);
		finishSnd.Play ();
	}
	public void DishDressup ()
	{		
		// The scene is loaded by name and must be in the build settings.
		SceneManager.LoadScene ("_Dressup 2");
	}	
	public void LevelFinished1 ()
	{
		nextBtn.SetActive (true);
		if (LevelName != "hellofry")
			finishSnd.Play ();
		
		if (hAd != null)
			hAd.SetActive (true);
		
		moreBtn.SetActive (true);
	}
}
