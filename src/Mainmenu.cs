/*
 * Animates the main menu: the circle spins steadily, three objects scale in through reScale, and
 * the play button is enabled after a two-second wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Mainmenu : MonoBehaviour {

	public Transform circle;
	public Transform obj1;
	public Transform obj2;
	public Transform obj3;
	public Transform play;

	// Use this for initialization
	void Start () {
		cook.reScale(obj1.gameObject,2);
		cook.reScale(obj2.gameObject,2);
		cook.reScale(obj3.gameObject,2);
		StartCoroutine(playBtn(2.0f));
	}
	
	// Update is called once per frame
	void Update () {
		// Negative z turns the circle at 20 degrees per second regardless of frame rate.
		circle.transform.Rotate(0,0,-(20*Time.deltaTime));
	}

	public IEnumerator playBtn(float time) {
		yield return new WaitForSeconds (time);
		cook.Enable (play, true);
		cook.reScale (play.gameObject, 2);
	}
}
