/*
 * Cooks the ham on a stove. setHam sets the raw and cooked sprites and shows the first arrow hint.
 * OnStove saves the cooked sprite to cook.ham[0], starts the heat and spark effects, sets burn,
 * and reveals the second arrow seven seconds later. offStove turns the effects off and unlocks
 * next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class B3 : MonoBehaviour {
	
	//step2
	
	public Animator Tray;
	public Transform next;
	
	public int step = 0;
	
	//step 3
	public Transform Ham;
	public Transform Ham2;
	public Sprite[] HamSp;
	public Sprite[] Ham2Sp;
	
	
	public Animator Heat;
	public ParticleSystem Heat2;
	public Animator Slide;
	
	public bool burn = false;
	public ParticleSystem spark;
	
	public Transform[] Arrow;
	
	public void setHam(int bno){
		cook.changeSprite(Ham,HamSp[bno]);
		cook.changeSprite(Ham2,Ham2Sp[bno]);
		cook.Visible(Ham,true);
		cook.reScale(Ham.gameObject,2);
		cook.Visible(Arrow[0],true);
	}
	
	
	public void OnStove(){
		cook.Visible(Arrow[0],false);
		cook.ham[0] = Ham2.GetComponent<UnityEngine.UI.Image>().sprite;
		spark.enableEmission = true;
		cook.Animate(Tray,"out");
		cook.Animate(Slide,"move");
		cook.Animate(Heat,"oven");
		Heat2.enableEmission = true;
		burn = true;
		StartCoroutine(endStove(7f));
	}
	
	public void offStove(){
		cook.Visible(Arrow[1],false);
		Heat2.enableEmission = false;
		burn = false;
		cook.Animate(Heat,"cold");
		spark.enableEmission = false;
		cook.Enable(next,true);
	}
	
	
	
	/// <summary>
	/// While burn is true, Ham2's CanvasGroup alpha rises by 0.005 each frame. From zero it needs
	/// 200 frames to reach 1, about 3.3 seconds at 60 fps, so the cooked look fades in over the
	/// plain ham.
	/// </summary>
	public void Update(){
		if(burn)
			Ham2.GetComponent<CanvasGroup>().alpha += 0.005f;
		
	}
	
	public IEnumerator endStove(float time){
		yield return new WaitForSeconds(time);
		cook.Visible(Arrow[1],true);
	}
}
