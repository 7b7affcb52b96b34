/*
 * Drives a three-stage ingredient sequence in which each drop handler hides the dragged item,
 * plays its pour effect or animation, and starts a timed coroutine. That coroutine enables the
 * next item and shows its guide arrow. The chain runs flour, cheese, sugar, then water, second
 * cheese, egg, then the blend spoon, so each item becomes usable only after the previous drop or
 * its delay. The three Arrow slots are reused in every stage, so the array needs at least three
 * entries. Display state lives in the CanvasGroups changed through cook's static helpers.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable] public class D1:MonoBehaviour{
	// *************** globals - class variables ***************
	public Transform Bowl;
	public Transform pFlour;
	public Transform pCheese;
	public Transform pSugar;
	
	public Transform Flour;
	public Transform Cheese;
	public Transform Sugar;

	public Transform flourAni;
	public ParticleSystem flourPart;
	public Vector3 pos;

	public Camera cam;

	public Transform sugarAni;
	public ParticleSystem sugarPart;

	public Transform[] Arrow;

	public Transform pWater;
	public Transform pCheese2;
	public Transform pEgg;

	public Transform Water;
	public Transform Cheese2;
	
	public Transform waterAni;
	public ParticleSystem waterPart;
	public Animator eggAni;

	public Transform pBlend;
	public Animator blendAni;
	public ParticleSystem spoon;

	public Transform Dough;
	public Transform next;
	public GameObject Mix;
	public GameObject End;

	/// <summary>
	/// Visible only changes alpha, so pCheese and pSugar appear here but keep their existing
	/// interaction flags until flourFinish and dropCheese enable them; reScale pops all three items
	/// in from zero scale.
	/// </summary>
	public void Start () {
		cook.Visible(Arrow[0],true);
		cook.Enable(pFlour,true);
		cook.Visible(pCheese,true);
		cook.Visible(pSugar,true);
		cook.reScale(pFlour.gameObject,2);
		cook.reScale(pCheese.gameObject,2);
		cook.reScale(pSugar.gameObject,2);
	}
	
	// *************** DRAG-DROP <START> ***************	/*first step*/
	public void beginFlour(){pos=pFlour.transform.position;}
	public void dragFlour(){
	cook.Visible(Arrow[0],false);
		// The drag position takes the pointer's screen x and y at a fixed depth of 100 from the
		// camera, and every drag handler repeats this same conversion.
		pFlour.transform.position=cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));
		
	}
	/// <summary>
	/// timeHide blanks the flour pile for the same five seconds that flourAni is shown before
	/// hideObj hides it, so the pile and the pour animation never show at once; flourFinish then
	/// unlocks the cheese.
	/// </summary>
	public void dropFlour(){
		cook.Enable(pFlour,false);
		cook.timeHide(Flour,5);
		cook.Visible(flourAni,true);
		StartCoroutine (cook.hideObj(flourAni,5));
		flourPart.Play();
		StartCoroutine(flourFinish(5));
	}
	public void dragCheese(){
	cook.Visible(Arrow[1],false);
		pCheese.transform.position=cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));
	}
	/// <summary>
	/// Cheese has no delay: it appears at once and immediately unlocks the sugar, with Arrow[2]
	/// pointing at it.
	/// </summary>
	public void dropCheese(){
	cook.Visible(Arrow[2],true);
		cook.Enable(pCheese,false);
		cook.Visible(Cheese,true);
		cook.Enable(pSugar,true);
	}
	public void dragSugar(){
		cook.Visible(Arrow[2],false);
		pSugar.transform.position=cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));
		
	}
	public void dropSugar(){
		cook.Enable(pSugar,false);
		cook.timeHide(Sugar,5);
		cook.Visible(sugarAni,true);
		StartCoroutine (cook.hideObj(sugarAni,5));
		sugarPart.Play();
		StartCoroutine(sugarFinish(5));
	}
	/*second step*/
	public void dragWater(){
		cook.Visible(Arrow[0],false);
		pWater.transform.position=cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));
		
	}
	public void dropWater(){
		cook.Enable(pWater,false);
		cook.timeHide(Water,5);
		cook.Visible(waterAni,true);
		StartCoroutine (cook.hideObj(waterAni,5));
		waterPart.Play();
		StartCoroutine(waterFinish(5));
	}
	public void dragCheese2(){
	cook.Visible(Arrow[1],false);
		pCheese2.transform.position=cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));
	}
	public void dropCheese2(){
	cook.Visible(Arrow[2],true);
		cook.Enable(pCheese2,false);
		cook.Visible(Cheese2,true);
		cook.Enable(pEgg,true);
	}
	public void dragEgg(){
		cook.Visible(Arrow[2],false);
		pEgg.transform.position=cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));
		
	}
	/// <summary>
	/// The egg waits 1.75 seconds instead of five before eggFinish unlocks the blend spoon.
	/// </summary>
	public void dropEgg(){
		cook.Enable(pEgg,false);
		cook.Animate(eggAni,"egg");
		StartCoroutine(eggFinish(1.75f));
	}
	/*third step*/
	public void dragBlend(){
		cook.Visible(Arrow[2],false);
		pBlend.transform.position=cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,100));
		
	}
	/// <summary>
	/// Two timers run together: blendInter swaps the music and replaces the ingredients with the
	/// dough after three seconds, and blendFinish reveals next two seconds later, at five.
	/// </summary>
	public void dropBlend(){
	cook.Sound(Mix,true);
		cook.Enable(pBlend,false);
		cook.Animate(blendAni,"blend");
		spoon.Play();
		StartCoroutine(blendFinish(5));
		StartCoroutine(blendInter(3));
	}
	// *************** DRAG-DROP <END> ***************
	/*functions*/
	public IEnumerator flourFinish(float time){
	yield return new WaitForSeconds(time);
	cook.Visible(Arrow[1],true);
		cook.Enable(pCheese,true);
	
	}
	/// <summary>
	/// Ends the first stage: pWater becomes usable while pEgg and pCheese2 are only shown, and
	/// Arrow[0] is reused to point at the water.
	/// </summary>
	public IEnumerator sugarFinish(float time){
	yield return new WaitForSeconds(time);
	cook.Enable(pWater,true);
		cook.Visible(pEgg,true);
		cook.Visible(pCheese2,true);
		cook.reScale(pWater.gameObject,2);
		cook.reScale(pEgg.gameObject,2);
		cook.reScale(pCheese2.gameObject,2);
		cook.Visible(Arrow[0],true);
	}
	public IEnumerator waterFinish(float time){
	yield return new WaitForSeconds(time);
	cook.Enable(pCheese2,true);
	cook.Visible(Arrow[1],true);
	
	}
	public IEnumerator eggFinish(float time){
	yield return new WaitForSeconds(time);
	cook.Enable(pBlend,true);
		cook.reScale(pBlend.gameObject,2);
		cook.Visible(Arrow[2],true);
	
	}
	public IEnumerator blendFinish(float time){
	yield return new WaitForSeconds(time);
	cook.Enable(next,true);
	}
	public IEnumerator blendInter(float time){
	yield return new WaitForSeconds(time);
	cook.Sound(Mix,false);
	cook.Sound(End,true);
		cook.Enable(pBlend,false);
		cook.Visible(blendAni.transform,false);
		cook.Visible(Water,false);
		cook.Visible(eggAni.transform,false);
		cook.Visible(Cheese2,false);
		cook.Visible(Cheese,false);
		cook.Visible(Sugar,false);
		cook.Visible(Flour,false);
		cook.Visible(Dough,true);
	}

}
