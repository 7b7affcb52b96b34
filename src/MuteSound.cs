/*
 * Mirrors cook.musicStat onto every "Music"-tagged AudioSource and sets the toggle's sprite to
 * SpSwap[0] when music is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteSound : MonoBehaviour {

	public Sprite[] SpSwap;

	void Awake () {
		GameObject[] objs = GameObject.FindGameObjectsWithTag("Music");
		for (int i = 0; i < objs.Length; i++) {
			AudioSource audio = objs[i].GetComponent<AudioSource>();
			if (audio != null)
				audio.mute = !cook.musicStat;
		}
	}

	public void muteSound() {
		cook.musicStat = !cook.musicStat;
		// The mute is applied again at once, not only on the next scene load.
		Awake();
	}

	void Update () {
		GetComponent<Image>().sprite = SpSwap[cook.musicStat ? 0 : 1];
	}

}
