/*
 * Runs the stove stage: switching it on starts bubbles, sound and the slide animation and fades
 * Donut2 in each frame, and switching it off freezes that fade and enables next. Start relies on
 * the donut choice stored in cook by the earlier scene.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable] public class D3:MonoBehaviour{
	// *************** globals - class variables ***************
	public Animator Slide;
	public bool burn;

	public Transform[] Arrow;
	public Transform next;
	public ParticleSystem[] Bubb;
	public ParticleSystem Bubb2;

	public Sprite[] donutSp;
	public Transform Donut2;
	public Transform Donut;
	public GameObject Boil;

	public void Start () {cook.changeSprite(Donut,cook.donut[0]);cook.changeSprite(Donut2,donutSp[cook.donutNo]);cook.Visible(Arrow[0],true);}
	
	// *************** DRAG-DROP <START> ***************
	public void OnStove(){
	for(int i=0;i<2;i++){Bubb[i].enableEmission=true;}
	cook.Sound(Boil,true);
	Bubb2.enableEmission=true;cook.Visible(Arrow[0],false);cook.Animate(Slide,"move");burn=true;StartCoroutine(endStove(7));}
	public void offStove(){cook.Sound(Boil,false);for(int i=0;i<2;i++){Bubb[i].enableEmission=false;}Bubb2.enableEmission=false;
		cook.Visible(Arrow[1],false);
		burn=false;cook.Enable(next,true);
	}
	// *************** DRAG-DROP <END> ***************
	
	public void Update(){
	// Alpha grows by 0.005 per frame and CanvasGroup keeps it within 0 to 1; at 60 frames per
	// second a fade from 0 ends in about 3.3 seconds, so its timing depends on frame rate.
	if(burn){	Donut2.GetComponent<CanvasGroup>().alpha=Donut2.GetComponent<CanvasGroup>().alpha+0.005f;}
	}
	public IEnumerator endStove(float time){
		yield return new WaitForSeconds(time);
		cook.Visible(Arrow[1],true);
	}
}
