/*
 * Keeps the music across scene loads; each frame destroys every BG-tagged object except the first
 * one found.
 */
using UnityEngine;

// global music 
public class bgMusic : MonoBehaviour {
	public void Awake(){
		DontDestroyOnLoad(this.gameObject);
	}
	public void Update () {
		GameObject[] objs = GameObject.FindGameObjectsWithTag("BG");
		if (objs.Length>1) 
		for (int i=1;i<objs.Length;i++)
			Destroy(objs[i]);
	}
}
