/*
 * Bun assembly screen. Start restores the bun index and the bottom and ham sprites chosen in
 * earlier scenes from cook. Extras are dragged through one reusable Extra object that returns to
 * ePos on release, leaving a clone under Bound at the pointer. endGame stores every ext-tagged
 * item's sprite and local position, plus the top's position, into cook and loads B5.
 */
using UnityEngine;
using UnityEngine.UI;

public class B4 : MonoBehaviour {
	
	//bun 3
	
	public Transform Bottom;
	public Transform Ham;
	
	public Camera cam;
	public Transform topBtn;
	public Transform bottomBtn;
	
	public Sprite[] topBtnSp;
	public Sprite[] bottomBtnSp;
	
	public GameObject[] Icons;
	public Animator Tray;
	public Animator Tray2;
	public Animator Tray3;
	public bool sideTray = false;
	public int lstTray;

	public Transform Extra;
	public Transform Bound;
	public bool spawnAfterDrag = true;
	public bool oldSystem = true;
	
	public Vector3 ePos;
	public Sprite[] extraSp;
	
	
	public Transform Top;
	public Sprite[] topSp;
	public Transform next;
	public Transform next2;
	public GameObject Rev;
	
	public void Start(){
		// Captured once so endDrag can always send the dragged Extra back to its tray spot.
		ePos = Extra.transform.position;
		int a = cook.bunNo;
		cook.changeSprite(topBtn,topBtnSp[a]);
		cook.changeSprite(bottomBtn,bottomBtnSp[a]);
		
		cook.changeSprite(Bottom,cook.bottom[0]);
		cook.changeSprite(Ham,cook.ham[0]);
	}
	
	/// <summary>
	/// lstTray starts at 0, so the first call hides Icons[0]. Tray2 slides in only the first time.
	/// </summary>
	public void loadIcons(int bno){
		if(!sideTray){
			sideTray = true;
			cook.Animate(Tray2,"in2");
		}
		cook.changeTray(Icons[lstTray],Icons[bno]);
		lstTray = bno;
	}
	
	public void extraDrag(int no){
		cook.changeSprite(Extra,extraSp[no]);
		cook.setSize(Extra,extraSp[no],100);
		// Both branches place Extra under the pointer at depth 100. They differ only in using the
		// assigned cam or Camera.main.
		if(oldSystem)
			Extra.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
		else
			Extra.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public void endDrag(){
		cook.Sound(Rev,true);
		Extra.transform.position = ePos;
		// Extra has already been reset, so the clone starts at ePos before it is moved to the
		// pointer and given unit scale inside Bound.
		if(spawnAfterDrag){
			Transform Extra2 = Instantiate(Extra);
			Extra2.transform.SetParent(Bound.transform);
			Extra2.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
			Extra2.GetComponent<RectTransform>().localScale = Vector3.one;
		}
	}

	public void setTop(){
		cook.changeSprite(Top,topSp[cook.bunNo]);
		cook.Enable(Top,true);
		cook.reScale(Top.gameObject,2);
		cook.Animate(Tray3,"moveout");
		cook.top[0] = topSp[cook.bunNo];
		cook.Enable(next2,true);
	}

	
	public void onDrag(){
		Top.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public void nextStep(){
		if(sideTray)
			cook.Animate(Tray2,"out2");
		
		cook.Enable(next,false);
		cook.Animate(Tray3,"movein");
		cook.Animate(Tray,"out");

		
	}

	public void endGame(){
		
		GameObject[] extras = GameObject.FindGameObjectsWithTag("ext");
		for (int i = 0; i < extras.Length; i++){
			
			cook.bCount = extras.Length;
			
			// cook.bItems and cook.bPos must have at least as many slots as there are ext-tagged
			// objects.
			cook.bItems[i] = extras[i].GetComponent<Image>().sprite;
			cook.bPos[i] = extras[i].transform.localPosition;
		}
		
		cook.tPos = Top.transform.localPosition;
		Application.LoadLevel("B5");
	}
}
