/*
 * Collects static helpers that show, hide and enable UI objects through their CanvasGroup, swap
 * sprites, play animations and sounds, and test rectangle overlap. It also holds static fields
 * that carry game choices from one scene's script to another. Visible changes only alpha, Drag
 * only the interaction flags, and Enable, EnableG and changeTray change both, so callers choose
 * how much state to touch. The helpers read components with GetComponent and do no null checks, so
 * each target needs the component named.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
[Serializable] public class cook:MonoBehaviour{

//utility functions <start>
public static void Visible(Transform GameObj,bool mode){if(mode){GameObj.GetComponent<CanvasGroup>().alpha=1;}else{GameObj.GetComponent<CanvasGroup>().alpha=0;}}

public static void Drag(Transform GameObj,bool mode){
if(mode){GameObj.GetComponent<CanvasGroup>().interactable=true;GameObj.GetComponent<CanvasGroup>().blocksRaycasts=true;}
else{GameObj.GetComponent<CanvasGroup>().interactable=false;GameObj.GetComponent<CanvasGroup>().blocksRaycasts=false;}
}
public static void Enable(Transform GameObj,bool mode){
if(mode){GameObj.GetComponent<CanvasGroup>().alpha=1;GameObj.GetComponent<CanvasGroup>().interactable=true;GameObj.GetComponent<CanvasGroup>().blocksRaycasts=true;}
else{GameObj.GetComponent<CanvasGroup>().alpha=0;GameObj.GetComponent<CanvasGroup>().interactable=false;GameObj.GetComponent<CanvasGroup>().blocksRaycasts=false;}
}
public static void EnableG(GameObject GameObj,bool mode){
if(mode){GameObj.GetComponent<CanvasGroup>().alpha=1;GameObj.GetComponent<CanvasGroup>().interactable=true;GameObj.GetComponent<CanvasGroup>().blocksRaycasts=true;}
else{GameObj.GetComponent<CanvasGroup>().alpha=0;GameObj.GetComponent<CanvasGroup>().interactable=false;GameObj.GetComponent<CanvasGroup>().blocksRaycasts=false;}
}

public static void changeSprite(Transform GameObj,Sprite img){
GameObj.GetComponent<UnityEngine.UI.Image>().sprite=img;
}
/// <summary>
/// Alpha is forced to 1 before playing so that an animator object hidden earlier is visible when
/// its state starts.
/// </summary>
public static void Animate(Animator GameObj,string state){
	GameObj.transform.GetComponent<CanvasGroup>().alpha=1;
	GameObj.GetComponent<Animator>().Play(state);
	Debug.Log(state);
}
/// <summary>
/// Tests as if each local position were a box's lower-left corner, with Coll's box half its rect
/// width wide; strict comparisons mean touching edges return 0. Example: Coll 100 by 40 at (0,0)
/// and Coll2 50 by 50 at (30,10) give 0&lt;80, 50&gt;30, 0&lt;60 and 40&gt;10, so the result is 1.
/// </summary>
public static int checkHit(Transform Coll, Transform Coll2){
float r=Coll.GetComponent<RectTransform>().rect.width/2;
float h=Coll.GetComponent<RectTransform>().rect.height;
float x=Coll.transform.localPosition.x;
float y=Coll.transform.localPosition.y;
float r2=Coll2.GetComponent<RectTransform>().rect.width;
float h2=Coll2.GetComponent<RectTransform>().rect.height;
float x2=Coll2.transform.localPosition.x;
float y2=Coll2.transform.localPosition.y;
if((x < (x2 + r2)) && ((x + r) > x2) && (y < (y2 + h2)) && ((h + y) > y2)){return 1;}else{return 0;}
}
/// <summary>
/// Same test on world positions, with both boxes half their rect width wide.
/// </summary>
public static int checkHit2(Transform Coll, Transform Coll2){
float r=Coll.GetComponent<RectTransform>().rect.width/2;
float h=Coll.GetComponent<RectTransform>().rect.height;
float x=Coll.transform.position.x;
float y=Coll.transform.position.y;
float r2=Coll2.GetComponent<RectTransform>().rect.width/2;
float h2=Coll2.GetComponent<RectTransform>().rect.height;
float x2=Coll2.transform.position.x;
float y2=Coll2.transform.position.y;
if((x < (x2 + r2)) && ((x + r) > x2) && (y < (y2 + h2)) && ((h + y) > y2)){return 1;}else{return 0;}
}
public static void changeTray(GameObject gm1, GameObject gm2){
gm1.GetComponent<CanvasGroup>().alpha=0;gm1.GetComponent<CanvasGroup>().interactable=false;gm1.GetComponent<CanvasGroup>().blocksRaycasts=false;
gm2.GetComponent<CanvasGroup>().alpha=1;gm2.GetComponent<CanvasGroup>().interactable=true;gm2.GetComponent<CanvasGroup>().blocksRaycasts=true;
}
/// <summary>
/// Size is the sprite's bounds in world units times si, written to sizeDelta.
/// </summary>
public static void setSize(Transform obj,Sprite sp,int si){
float x=sp.bounds.size.x*si;
float y=sp.bounds.size.y*si;
obj.GetComponent<RectTransform>().sizeDelta=new Vector2(x, y);
}
/// <summary>
/// Starts from zero scale and springs to full size at the given speed; alpha and interaction are
/// left unchanged.
/// </summary>
public static void reScale(GameObject obj,float speed){
obj.GetComponent<RectTransform>().localScale=new Vector3(0,0,1);
iTween.ScaleTo (obj, iTween.Hash ("x",1,"y",1, "speed",speed, "easetype", "spring"));
}
/// <summary>
/// Reverse pop-out; interaction is switched off at once while the shrink is still running.
/// </summary>
public static void reScale2(GameObject obj,float speed){
obj.GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
iTween.ScaleTo (obj, iTween.Hash ("x",0,"y",0, "speed",speed, "easetype", "spring"));
obj.GetComponent<CanvasGroup>().interactable=false;
obj.GetComponent<CanvasGroup>().blocksRaycasts=false;
}
public static void Sound(GameObject Obj,bool stat){
	if(stat){Obj.GetComponent<AudioSource>().Play();}else{Obj.GetComponent<AudioSource>().Stop();}
}
/// <summary>
/// The third argument, true, makes the fade ignore Time.timeScale, so it lasts speed seconds of
/// real time.
/// </summary>
public static void alphaDown(Transform Obj,float speed){
Obj.GetComponent<Image>().CrossFadeAlpha(0 ,speed, true);
}
public static void swapArrow(Transform GameObj, Transform GameObj2){

	GameObj.GetComponent<CanvasGroup>().alpha=0;
	GameObj2.GetComponent<CanvasGroup>().alpha=1;
}
/// <summary>
/// Fills arr[0] to arr[count-1] with the first count children in order; count must not exceed the
/// child count or the array length.
/// </summary>
public static void getObject(GameObject bound, Transform[] arr, int count){
	for(int i=0;i<count;i++){
	arr[i]=bound.transform.GetChild(i);}
}
/// <summary>
/// Hides obj now and restores its alpha after time seconds, running the coroutine on the first
/// MonoBehaviour found on obj, so obj needs one and stays hidden if that object is deactivated
/// first.
/// </summary>
public static void timeHide(Transform obj, float time){
	obj.GetComponent<CanvasGroup>().alpha=0;
	MonoBehaviour show=obj.GetComponent<MonoBehaviour>();
	show.StartCoroutine(timeVisi(time,obj));
}
public static IEnumerator timeVisi(float time, Transform obj){
	yield return new WaitForSeconds(time);
	obj.GetComponent<CanvasGroup>().alpha=1;
}
/// <summary>
/// Runs only through the caller's StartCoroutine; it waits, then sets alpha to 0 without touching
/// interaction.
/// </summary>
public static IEnumerator hideObj(Transform obj, float time){
	yield return new WaitForSeconds(time);
	obj.GetComponent<CanvasGroup>().alpha=0;
}
//utility functions <end>
	// *************** globals - class variables ***************
	[NonSerialized] public static int toyNo;
	[NonSerialized] public static Sprite[] plate=new Sprite[1];

	[NonSerialized] public static int fry;
	[NonSerialized] public static int cool;
	[NonSerialized] public static int bunNo=3;
	[NonSerialized] public static Sprite[] bottom=new Sprite[1];
	[NonSerialized] public static Sprite[] ham=new Sprite[1];
	[NonSerialized] public static Sprite[] top=new Sprite[1];
	[NonSerialized] public static Sprite[] fryBox=new Sprite[1];
	[NonSerialized] public static Sprite[] glass=new Sprite[1];
	[NonSerialized] public static int pipeStat;
	[NonSerialized] public static int umberStat;
	[NonSerialized] public static int fruitStat;
	[NonSerialized] public static int fruit2Stat;
	[NonSerialized] public static Sprite[] pipe=new Sprite[1];
	[NonSerialized] public static Sprite[] umber=new Sprite[1];
	[NonSerialized] public static Sprite[] fruit=new Sprite[1];
	[NonSerialized] public static Sprite[] fruit2=new Sprite[1];

	//donuts
	[NonSerialized] public static Sprite[] toy=new Sprite[1];
	/// <summary>
	/// D2 writes the chosen donut sprite to slot 0 and its index to donutNo, and D3 reads both;
	/// donutNo starts at 2 if no choice was made.
	/// </summary>
	[NonSerialized] public static Sprite[] donut=new Sprite[1];
	[NonSerialized] public static int eye;
	[NonSerialized] public static int lines;
	[NonSerialized] public static int donutNo=2;

	[NonSerialized] public static Sprite[] donutEye=new Sprite[1];
	[NonSerialized] public static Sprite[] donutCream=new Sprite[1];
	[NonSerialized] public static Sprite[] donutCone=new Sprite[1];
	[NonSerialized] public static Vector3 eyePos=new Vector3(0,0,0);
	[NonSerialized] public static int dCount;
	[NonSerialized] public static int bCount;

	/// <summary>
	/// Sized for 50 entries each, paired by index with dPos and bPos.
	/// </summary>
	[NonSerialized] public static Sprite[] dItems=new Sprite[50];
	[NonSerialized] public static Vector3[] dPos=new Vector3[50];

	[NonSerialized] public static Sprite[] bItems=new Sprite[50];
	[NonSerialized] public static Vector3[] bPos=new Vector3[50];
	[NonSerialized] public static Vector3 tPos=new Vector3(0,0,0);

	[NonSerialized] public static Sprite[] soup=new Sprite[1];
	
	[NonSerialized] public static int[] Level=new int[3];
	
	[NonSerialized] public static bool musicStat=true;
	[NonSerialized] public static bool bgStat=true;

	/// <summary>
	/// Replaces Level with a new array of three zeros when called.
	/// </summary>
	public void Main(){Level=new int[3];}
}
