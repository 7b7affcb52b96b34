/*
 * Bun choice: setBun stores the bun index here and in cook.bunNo and reskins the top and bottom
 * buttons. Tray3 slides in only on the first call. Choosing the bottom (no == 1) places the
 * matching bottom sprite. nextStep copies the shown bottom sprite into cook.bottom[0] for later
 * scenes and rotates the tray icons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class B2 : MonoBehaviour {
	
	//bun2
	public Animator Tray;
	
	public Animator Tray2;
	public bool sideTray = false;
	public Animator Tray3;
	public bool downTray = false;
	
	
	public Transform topBtn;
	public Transform bottomBtn;
	public Sprite[] topBtnSprite;
	public Sprite[] bottomBtnSprite;
	public int bunNo;
	
	public Transform Bottom;
	public Sprite[] BottomSp;
	
	public Transform next;
	
	public int step = 0;
	
	public void setBun(int bno){
		if(!downTray){
			cook.Animate(Tray3,"movein");
			downTray = true;
		}
		bunNo = bno;
		cook.bunNo = bno;
		cook.changeSprite(topBtn,topBtnSprite[bno]);
		cook.changeSprite(bottomBtn,bottomBtnSprite[bno]);
	}
	
	public void selectBun(int no){
		if(no == 1){
			cook.changeSprite(Bottom,BottomSp[bunNo]);
			cook.Visible(Bottom,true);
			cook.reScale(Bottom.gameObject,2);
		}
		cook.Enable(next,true);
	}
	
	public void nextStep(){
		step++;
		// Reads whatever sprite the Bottom Image currently shows, so the saved value depends on an
		// earlier selectBun(1).
		cook.bottom[0] = Bottom.GetComponent<Image>().sprite;
		cook.Drag(bottomBtn,false);
		cook.Enable(next,false);
		cook.Animate(Tray,"out");
		StartCoroutine(changeDelay(0.5f));
	}

	public GameObject[] Icons;
	


	/// <summary>
	/// Needs step already raised by nextStep, so the first run swaps Icons[0] for Icons[1] after
	/// the tray has had half a second to move out.
	/// </summary>
	public IEnumerator changeDelay(float time){
		yield return new WaitForSeconds(time);
		cook.changeTray(Icons[step-1],Icons[step]);
		cook.Animate(Tray,"in");
	}
}
