/*
 * Final serving scene. Start rebuilds the burger from cook, cloning extra once per saved item at
 * its stored local position under bBound. It then shows the fries and drink parts only when their
 * flags equal 1. toySelect records the chosen toy in cook, and nextStep plays the finishing
 * effects, sets cook.Level[0] to 1 and enables done.
 */
using UnityEngine;

public class B5 : MonoBehaviour {

	public Transform Plate;
	public Transform Bottom;
	public Transform Top;
	public Transform Ham;
	
	public Transform Fry; 
	
	public Transform[] Icons;
	
	public Transform Glass;
	public Transform gColor;
	public Transform Pipe;
	public Transform Umber;
	public Transform Fruit;
	public Transform Fruit2;
	
	public Transform done ;
	
	public Transform extra;
    public Transform bBound;
	public GameObject Had;
	public Animator Tray2;
	public bool sideTray = false;
	
	public Transform Toy;
	public Sprite[] toySp;
	public Transform next;
	
	public Animator Tray;
	
	public ParticleSystem Star;
	public void Start(){
		cook.changeSprite(Plate,cook.plate[0]);
		cook.changeSprite(Ham,cook.ham[0]);
        cook.changeSprite(Bottom, cook.bottom[0]);
		cook.changeSprite(Top,cook.top[0]);
		
		// With bCount at zero or below, no clones are made. Otherwise bPos and bItems are read at
		// indices 0 to bCount-1.
		if(cook.bCount > 0){
			for(int i = 0; i< cook.bCount; i++){
				Transform extra2 = Instantiate(extra);
				extra2.transform.SetParent(bBound.transform);
				extra2.transform.localPosition = cook.bPos[i];
				extra2.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
				cook.changeSprite(extra2,cook.bItems[i]);
				cook.setSize(extra2,cook.bItems[i],100);
			}
		}
		// Restores the top's local position saved by B4.endGame.
		Top.transform.localPosition = cook.tPos;
		
		if(cook.fry == 1){
			cook.Visible(Fry,true);
			cook.changeSprite(Fry,cook.fryBox[0]);
		}
		
		// The decoration flags are checked only inside this block, so a pipe or fruit flag is not
		// shown unless cool is 1.
		if(cook.cool == 1){
			cook.Visible(Glass,true);
			cook.changeSprite(gColor,cook.glass[0]);
			
			if(cook.pipeStat == 1){
				cook.Visible(Pipe,true);
				cook.changeSprite(Pipe,cook.pipe[0]);
			}
			
			if(cook.umberStat == 1){
				cook.Visible(Umber,true);
				cook.changeSprite(Umber,cook.umber[0]);
			}
			
			if(cook.fruitStat == 1){
				cook.Visible(Fruit,true);
				cook.changeSprite(Fruit,cook.fruit[0]);
			}
			
			if(cook.fruit2Stat == 1){
				cook.Visible(Fruit2,true);
				cook.changeSprite(Fruit2,cook.fruit2[0]);
			}
		}
		
		// Unlocks the next menu icon. With fries but no drink only Icons[1] becomes draggable;
		// with both, only Icons[2]. Without fries nothing changes.
		if(cook.fry == 1){
			if(cook.cool == 0){
				cook.Drag(Icons[0],false);
				cook.Drag(Icons[1],true);
			}else{
				cook.Drag(Icons[0],false);
				cook.Drag(Icons[1],false);
				cook.Drag(Icons[2],true);
			}
		}
		
	}
	
	public void toyBtns(){
		if(!sideTray){
			sideTray = true;
			cook.Animate(Tray2,"in2");
		}
	}
	
	public void toySelect(int no){
		cook.Visible(Toy,true);
		cook.changeSprite(Toy,toySp[no]);
		cook.setSize(Toy,toySp[no],100);
		cook.toyNo = 1;
		cook.toy[0] = toySp[no];
		cook.Enable(next,true);
	}
	public void nextStep(){
		Had.SetActive(true);
		cook.Enable(next,false);
		cook.Animate(Tray,"out");
		cook.Animate(Tray2,"out2");
		Star.enableEmission = true;
		cook.Level[0] = 1;
		cook.Enable(done,true);
	}

}
