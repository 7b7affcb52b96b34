/*
 * Simulates frying on a stove. OnStove starts the bubble particles, plays the slide, and sets burn
 * so fries2 fades in frame by frame. After seven seconds Arrow[1] prompts the player to turn the
 * stove off. offStove stops the fade and enables next.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class F2 : MonoBehaviour {

	public Animator Slide;
	public bool burn;
	public Transform fries;
	public Transform fries2;
	public Transform[] Arrow;
	public Transform next;
	public ParticleSystem[] Bubb;
	public ParticleSystem Bubb2;

	// Use this for initialization
	void Start () {
		cook.Visible (Arrow [0], true);
	}

	public void OnStove() {
		// Exactly fourteen bubble systems are toggled, so Bubb must hold at least fourteen.
		for (int i = 0; i < 14; i++)
			Bubb [i].enableEmission = true;
		Bubb2.enableEmission = true;
		cook.Visible (Arrow [0], false);
		cook.Animate (Slide, "move");
		burn = true;
		StartCoroutine (endStove(7.0f));
	}

	public void offStove(){
		for (int i = 0; i < 14; i++)
			Bubb [i].enableEmission = false;
		Bubb2.enableEmission = false;
		cook.Visible (Arrow [1], false);
		burn = false;
		cook.Enable (next, true);
	}

	// Update is called once per frame
	void Update () {
		if (burn)
			fries2.GetComponent<CanvasGroup> ().alpha +=0.005f;
	}

	public IEnumerator endStove(float time) {
		yield return new WaitForSeconds (time);
		cook.Visible (Arrow [1], true);
	}
}
