/*
 * Drink-making scene in two steps. The empty glass is dragged onto one of four Hit targets, and
 * the first target that cook.checkHit reports as 1 becomes lstSelect. onMachine fills that glass
 * only when its number matches. The first nextStep saves the glass sprite to cook.glass[0] and
 * opens the decorations; a later call sets cook.cool to 1 and returns to B5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class C1 : MonoBehaviour {

	public Animator Tray;
	public Animator[] glass;
	/// <summary>
	/// 6 means no glass has been chosen yet; real choices are 0 to 3.
	/// </summary>
	public int lstSelect = 6;
	public int step = 0;
	
	public string[] aniTxt = {"fill1","fill2","fill3","fill4"};
	
	public Transform eGlass;
	public Vector3 ePos;
	public Transform[] Hit;
	public Camera cam;
	public Transform next;
	public Transform machine;
	
	public Transform mGlass;
	public Sprite[] glassSp;
	
	
	//StepTwo
	public Animator Tray2;
	public Transform fGlass;
	public Transform[] Btns;
	public Sprite[] btnSp;
	public bool sideTray = false;
	public Transform next2;
	
	public GameObject Water;
	public Transform Pipe;
	public Transform Umberla;
	public Transform Fruit;
	public Transform Fruit2;
	
	public void Start(){
		ePos = eGlass.transform.position;
		cook.Animate(Tray,"New State");
	}
	public int ex = 0;
	public void dragGlass(){
		if(lstSelect != 6)
			cook.Visible(glass[lstSelect].transform,false);
        eGlass.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public void dropGlass(){
		// Expects at least four entries in Hit and glass. If no target hits, the glass stays where
		// it was dropped.
		for(int i = 0; i<4;i++){
			int hitCheck = cook.checkHit(Hit[i],eGlass);
			if(hitCheck == 1){
				
				eGlass.transform.position = ePos;
				cook.Animate(glass[i],"New State");
				cook.Visible(glass[i].transform,true);
				cook.Enable(eGlass,true);
				lstSelect = i;
				break;
			}
		}
	}
	
	public void onMachine(int no){
		
		if(lstSelect == no){
		cook.Enable(eGlass,true);
		cook.Sound(Water,true);
		cook.Animate(glass[no],aniTxt[no]);
			StartCoroutine(enableNext(1.33f));
		}
	}
	
	public IEnumerator enableNext(float time){
		yield return new WaitForSeconds(time);
		cook.Enable(next,true);
	}

	public void nextStep(){
		if(step == 0){
			step = 1;
			cook.Enable(eGlass,false);
			cook.Visible(fGlass,true);
			cook.changeSprite(mGlass,glassSp[lstSelect]);
			cook.glass[0] = glassSp[lstSelect];
			cook.Enable(next,false);
			cook.Enable(machine,false);
			cook.Animate(Tray,"in");
			
			cook.Enable(next2,true);
		}else{
			cook.cool = 1;
			Application.LoadLevel("B5");
		}
	}
	public int sh = 0;
	
	/// <summary>
	/// btnSp holds four sprites per category, so category 2 uses sprites 8 to 11. Each button is
	/// renamed to its absolute index.
	/// </summary>
	public void setBtns(int bno){
		if(!sideTray){
			sideTray = true;
			cook.Animate(Tray2,"in2");
		}
		sh = bno;
		for(int i =0; i < 4;i++){
			cook.setSize(Btns[i],btnSp[bno*4+i],100);
			cook.changeSprite(Btns[i],btnSp[bno*4+i]);
			Btns[i].gameObject.name = (bno*4+i).ToString();
		}
	}
	
	
	public Vector3 pos;
	public Sprite[] itemSp;

	/// <summary>
	/// pos is saved so dropItem can snap the dragged button back to its place.
	/// </summary>
	public void beginDrag(int no){
		pos = Btns[no].transform.position;
	}

	public void dragItem(int no){
		ex = no;
		Btns[no].transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public void dropItem(){
		Btns[ex].transform.position = pos;
		// Uses the same indexing as setBtns, so sh 1 with button 3 gives item 7. sh decides which
		// cook decoration slot is filled, and a later drop in the same category replaces it.
		int itemNum = sh * 4 + ex;
		if(sh == 0){
			cook.pipeStat = 1;
			cook.pipe[0] = itemSp[itemNum];
			cook.Visible(Pipe,true);
            cook.changeSprite(Pipe,itemSp[itemNum]);
		}else if(sh == 1){
			cook.umberStat = 1;
			cook.umber[0] = itemSp[itemNum];
			cook.Visible(Umberla,true);
            cook.changeSprite(Umberla,itemSp[itemNum]);
		}else if(sh == 2){
			cook.fruitStat = 1;
			cook.fruit[0] = itemSp[itemNum];
			cook.Visible(Fruit,true);
            cook.changeSprite(Fruit,itemSp[itemNum]);
		}else if(sh == 3){
			cook.fruit2Stat = 1;
			cook.fruit2[0] = itemSp[itemNum];
			cook.Visible(Fruit2,true);
            cook.changeSprite(Fruit2,itemSp[itemNum]);
		}
		
	}

}
