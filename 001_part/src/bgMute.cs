using UnityEngine;
using UnityEngine.UI;

public class bgMute : MonoBehaviour {
	
	public Sprite[] SpSwap;
	
	public void Awake(){

	}

	
	public void muteSound(){
	}
	
	public void Update () {
	}
}
