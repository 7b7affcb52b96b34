/*
 * First bun step: picking a plate shows its sprite, saves it in cook.plate[0] for later scenes and
 * unlocks next. nextStep then slides the tray out and swaps the icon sets after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class B1 : MonoBehaviour {
	
	public Animator Tray;
	public Animator Tray2;
	
	//bun1
	public Transform Plate;
	public Sprite[] plateSprite;
	public int step = 0;
	public GameObject[] Icons;
	public Transform next;
	
	public Transform[] Btns;
	public Sprite[] btnSprites;
	public bool sideTray = false;
	//step1
	public void ChangePlate(int bno){
		cook.changeSprite(Plate, plateSprite[bno]);
		cook.Visible(Plate,true);
		cook.reScale(Plate.gameObject,2);
		cook.Enable(next,true);
		cook.plate[0] = plateSprite[bno];
	}

	public void nextStep(){
		step++;
		cook.Enable(next,false);
		cook.Animate(Tray,"out");
		StartCoroutine(changeDelay(0.5f));
	}


	public void setBun(){
		Application.LoadLevel("B2");
	}

	/// <summary>
	/// Runs only after nextStep has incremented step, so step-1 is the set being left. The first
	/// call swaps Icons[0] for Icons[1].
	/// </summary>
	public IEnumerator changeDelay(float time){
		yield return new WaitForSeconds(time);
		cook.changeTray(Icons[step-1],Icons[step]);
		cook.Animate(Tray,"in");
	}

}
