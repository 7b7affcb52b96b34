/*
 * Handles rolling the dough, choosing a dye and revealing the donut, and stores the chosen sprite
 * and index in cook's static fields for later scenes. beginDrag must run before dragBtn and
 * dropBtn, since they use the index and start position it saves.
 */
using System;
using UnityEngine;
[Serializable] public class D2:MonoBehaviour{
	// *************** globals - class variables ***************
	public Transform roller;
	public Transform dough;
	public Camera cam;
	public Transform hit;
	public Vector3 rPos;
	public int ex;
	public Animator Tray;
	public Vector3 pos;
	public int it;
	public Transform[] Btns;
	public Transform next;

	public Transform Dye;
	public Sprite[] dyeSp;
	public Transform Donut;
	public Sprite[] donutSp;
	public Transform bBtn;
	public Transform next2;

	public Transform[] Arrow;
	public int step;

	public void Start () {cook.Visible(Arrow[0],true);rPos=roller.transform.position;}
	
	// *************** DRAG-DROP <START> ***************	/*first step*/
	public void dragDough(){
		cook.Visible(Arrow[0],false);
	 	roller.transform.position=cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));
		 // While the roller overlaps hit, each call grows the dough by 0.005 on x and y; starting
		 // from 0.8, about 40 overlapping calls reach 1 and the next one ends rolling. ex latches
		 // so the roller reset and the tray animation happen only once.
		 int result=cook.checkHit(roller,hit);
		if(result==1){if(dough.transform.localScale.x<=1){
		Vector3 scale=dough.transform.localScale;scale.x=dough.transform.localScale.x+0.005f;dough.transform.localScale=scale;
		scale=dough.transform.localScale;scale.y=dough.transform.localScale.y+0.005f;dough.transform.localScale=scale;
		}else{
		if(ex==0){ex=1;cook.Enable(roller,false);roller.transform.position=rPos;cook.Animate(Tray,"in2");}}}
	}
	/*second step*/
	public void beginDrag(int no){it=no;pos=Btns[it].transform.position;}
	public void dragBtn(){Btns[it].transform.position=cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));}
	public void dropBtn(){cook.Enable(next,true);
		Btns[it].transform.position=pos;
		cook.Visible(Dye,true);cook.reScale(Dye.gameObject,2);
		cook.changeSprite(Dye,dyeSp[it]);
		// cook.donut[0] and cook.donutNo carry this choice to the next scene; Btns, dyeSp and
		// donutSp must share indices, and each drop overwrites the previous choice.
		cook.donut[0]=donutSp[it];cook.donutNo=it;
		cook.changeSprite(Donut,donutSp[it]);
		}
	public void nextStep(){
		cook.Enable(next,false);
		cook.Animate(Tray,"out2");
		cook.Enable(bBtn,true);
		cook.Visible(Arrow[1],true);
	}
	/*third step*/
	public void clearDonut(){
		// The first call swaps the dough for the donut; every later call hides the dye and arrow
		// and enables next2.
		if(step==0){step=1;cook.Visible(Donut,true);cook.Visible(dough,false);}
		else{cook.Visible(Arrow[1],false);cook.Enable(bBtn,false);cook.Visible(Dye,false);cook.Enable(next2,true);}
	}
}
