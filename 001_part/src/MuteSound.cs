using UnityEngine;
using UnityEngine.UI;

public class MuteSound : MonoBehaviour {

	public Sprite[] SpSwap;

	void Awake () {
	}

	public void muteSound() {
	}

	void Update () {
	
	}

}
