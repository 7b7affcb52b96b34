/*
 * Handles the serving screen: ChangeSoup shows the chosen soupSp sprite and stores it in
 * cook.soup[0], and the first nextStep call plays the tray and effects and sets cook.Level[2] to
 * 1, while any later call loads the Selection scene.
 */
using UnityEngine;

[System.Serializable]
public class S3
	:MonoBehaviour{
	public Animator Tray;
	public Transform Soup,next;
	public int step;
	public Transform done;
	public Sprite[] soupSp;
	public ParticleSystem smoke;
	public ParticleSystem Star;

	public virtual void nextStep(){
		if (step == 0) {
			step =1;
			cook.Enable(next,false);
			cook.Enable(done,true);
			cook.Animate(Tray,"out");
			Star.enableEmission = true;
			smoke.Play();
			cook.Level[2]=1;
		} else
			Application.LoadLevel ("Selection");
	}

	public virtual void ChangeSoup(int bno){
		cook.changeSprite (Soup ,soupSp[bno]) ;
		cook.Visible(Soup,true);
		cook.reScale (Soup.gameObject ,2);
		cook.Enable(next,true);
		cook.soup[0] = soupSp [bno];
		
	}
	
public virtual void  Main (){
}
}
