/*
 * Mute toggle: muteSound flips cook.bgStat and reapplies it to every BG-tagged AudioSource through
 * Awake. Update shows sprite 0 when sound is on and sprite 1 when it is muted.
 */
using UnityEngine;
using UnityEngine.UI;

public class bgMute : MonoBehaviour {
	
	public Sprite[] SpSwap;
	
	public void Awake(){
		GameObject[] objs = GameObject.FindGameObjectsWithTag("BG");
		for (int i = 0; i < objs.Length; i++) {
			AudioSource audio = objs[i].GetComponent<AudioSource>();
			if (audio != null)
				audio.mute = !cook.bgStat;
		}
	}

	
	public void muteSound(){
		cook.bgStat = !cook.bgStat;
		Awake();
	}
	
	public void Update () {
		GetComponent<Image>().sprite = SpSwap[cook.bgStat ? 0 : 1];
	}
}
