/*
 * Runs one cooking scene as a fixed chain of drag-and-drop steps, driven by handlers that call the
 * cook helpers. Turning the stove on calls setTable1, and each drop handler shows the next Arrow
 * hint and enables the next item, so the order is stove, water, chicken, onion, carrot, garlic,
 * Nuts, Pasta, Verm, Sauce, Cori, Pudi, Salt, Pepper, then the spoon. Each setTable method enables
 * only the first item of its group and only makes the rest visible; the drop before each of the
 * others enables it. Drag handlers move an item to the pointer, and drops place the matching scene
 * object and move the chain on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class S2
	:MonoBehaviour{
public Transform Pan,Stove,onOff;
/// <summary>
/// onOffStove uses onSp[1] when the stove turns on and onSp[0] when it turns off.
/// </summary>
public Sprite[] onSp;
public bool stoveStat;
public Camera cam;
public ParticleSystem panSmoke;
public Transform tChick,tWater,waterAni;
public ParticleSystem waterPart;
public Transform Water,Chick;
public Transform tOnion,tCarrot,tGarlic,dummy;
/// <summary>
/// Captured from dummy in Start and restored after each onion, carrot or garlic drop, so the shared
/// dummy goes back to its starting place.
/// </summary>
public Vector3 dPos;
public Transform Onion,Carrot,Garlic;
public Sprite[] dummySp;
public Transform Nuts,Pasta,Verm,Sauce;
public Transform tNuts,tPasta,tVerm,tSauce,tCori,tPudi,tSalt,tPepper,tSpoon;
public Transform Cori,Pudi,Salt,Pepper;
public Animator saltAni,pepperAni,spoonAni;
public ParticleSystem spoonPart;
public Transform Soup,next;
/// <summary>
/// Hints are indexed by step: 0 stove, 1 water, 2 chicken, 3 to 5 onion, carrot, garlic, 6 to 9
/// Nuts, Pasta, Verm, Sauce, 10 to 13 Cori, Pudi, Salt, Pepper, and 14 spoon, so the array needs at
/// least 15 entries.
/// </summary>
public Transform[] Arrow;
/// <summary>
/// Mix is turned on by the spoon drop, and spoonMix turns it off and turns Rev on three seconds
/// later.
/// </summary>
public GameObject Mix,Rev;


public virtual void  Start (){
	cook.Visible (Arrow [0],true);
	cook.Enable (Stove,true);
		cook.reScale (Pan.gameObject ,2) ;
		// The dummy's start position has to be stored before any onion drag moves it, because the
		// onion, carrot and garlic drops put it back here.
		dPos = dummy.transform.position;
}

public virtual void onOffStove(){
// stoveStat flips on each call; only the off-to-on branch starts the smoke, sets onSp[1] and calls
// setTable1, so switching the stove back on calls setTable1 again.
if (!stoveStat) {
	panSmoke.enableEmission = true;
	panSmoke.Play ();
	stoveStat = true;
	cook.Drag(Stove,false);
	cook.changeSprite (onOff, onSp [1]);
			cook.Visible(Arrow[0],false);
			setTable1();
} else {
	// Turning off stops new smoke particles and swaps the sprite, but leaves every item and hint
	// as it was.
	panSmoke.enableEmission = false;
	stoveStat = false;
	cook.changeSprite (onOff, onSp [0]);
			}
}

/// <summary>
/// Water is enabled at once, but the chicken is only made visible; waterFinish enables it after the
/// water step.
/// </summary>
public virtual void setTable1(){
cook.Visible (Arrow [1],true);
		cook.Enable(tWater,true);
		cook.Visible(tChick,true);
		cook.reScale (tWater.gameObject ,2) ;
		cook.reScale (tChick.gameObject ,2) ;
}

public virtual void setTable2(){
	// Only the onion starts enabled; dropOnion enables the carrot and dropCarrot the garlic.
	cook.Visible (Arrow [3],true);
		cook.Enable(tOnion,true);
		cook.Visible(tCarrot,true);
		cook.Visible(tGarlic,true);
		cook.reScale (tOnion.gameObject ,2) ;
		cook.reScale (tCarrot.gameObject ,2) ;
		cook.reScale (tGarlic.gameObject ,2) ;
}

/// <summary>
/// Shows no arrow because dropGarlic already shows Arrow[6]; Nuts is enabled and the other three
/// wait for the drop before them.
/// </summary>
public virtual void setTable3(){
		cook.Enable(tNuts,true);
		cook.Visible(tPasta,true);
		cook.Visible(tVerm,true);
		cook.Visible(tSauce,true);
		cook.reScale (tNuts.gameObject ,2) ;
		cook.reScale (tPasta.gameObject ,2) ;
		cook.reScale (tVerm.gameObject ,2) ;
	cook.reScale (tSauce.gameObject ,2) ;
}

/// <summary>
/// dropSauce shows Arrow[10] before calling this; Cori is enabled, and Pudi, Salt and Pepper are
/// enabled one by one by the drops.
/// </summary>
public virtual void setTable4(){
		cook.Enable(tCori,true);
		cook.Visible(tPudi,true);
		cook.Visible(tSalt,true);
		cook.Visible(tPepper,true);
		cook.reScale (tCori.gameObject ,2) ;
		cook.reScale (tPudi.gameObject ,2) ;
		cook.reScale (tSalt.gameObject ,2) ;
		cook.reScale (tPepper.gameObject ,2) ;
}

/// <summary>
/// Called from dropPepper, which shows Arrow[14] for the spoon.
/// </summary>
public virtual void setTable5(){
	cook.Enable(tSpoon,true);
	cook.reScale (tSpoon.gameObject ,2) ;
}

	public virtual void dragWater(){
		cook.Visible(Arrow[1],false);
		// Converts the pointer from screen pixels to a world point 100 units in front of cam, so
		// the item follows the pointer at that depth; every other drag handler uses the same
		// conversion.
		tWater.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropWater(){
		// All three timed calls below use 5 seconds, so waterFinish runs on the same delay as the
		// two cook timers.
		cook.Enable(tWater,false);
		waterPart.Play();
		cook.Visible(waterAni,true);
		StartCoroutine(cook.hideObj(waterAni,5));
		cook.timeHide(Water,5);
		StartCoroutine(waterFinish(5));
	}

	public virtual void dragChick(){
		cook.Visible(Arrow[2],false);
		tChick.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropChick(){
		// Placing the chicken moves the chain on to the onion, carrot and garlic group.
		cook.Enable(tChick,false);
		cook.Visible(Chick,true);
		setTable2();
	}

	public virtual void dragOnion(){
		cook.Visible(Arrow[3],false);
		// Onion, carrot and garlic share the single dummy transform: each drag swaps in
		// dummySp[0], [1] or [2] and sizes it with setSize at 100 before following the pointer.
		cook.changeSprite (dummy,dummySp[0]);
		cook.setSize(dummy,dummySp[0],100);
		dummy.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropOnion(){
		cook.Visible(Arrow[4],true);
		// The dummy is sent back to dPos rather than disabled, so the next vegetable can reuse it;
		// tOnion itself is not moved but is passed to reScale2.
		dummy.transform.position =dPos;
		cook.reScale2(tOnion.gameObject ,2) ;
		cook.Visible(Onion,true);
		cook.Enable(tCarrot,true);
	}

	public virtual void dragCarrot(){
		cook.Visible(Arrow[4],false);
		cook.changeSprite (dummy,dummySp[1]);
		cook.setSize(dummy,dummySp[1],100);
		dummy.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropCarrot(){
		cook.Visible(Arrow[5],true);
		dummy.transform.position =dPos;
		cook.reScale2(tCarrot.gameObject ,2) ;
		cook.Visible(Carrot,true);
		cook.Enable(tGarlic,true);
	}
	
	public virtual void dragGarlic(){
		cook.Visible(Arrow[5],false);
		cook.changeSprite (dummy,dummySp[2]);
		cook.setSize(dummy,dummySp[2],100);
		dummy.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropGarlic(){
		cook.Visible(Arrow[6],true);
		dummy.transform.position =dPos;
		cook.reScale2(tGarlic.gameObject ,2) ;
		cook.Visible(Garlic,true);
		// The last vegetable hands over to setTable3 after showing Arrow[6] for Nuts.
		setTable3();
	}

	public virtual void dragNuts(){
		cook.Visible(Arrow[6],false);
		tNuts.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	/// <summary>
	/// Nuts through Pepper follow one pattern: show the next arrow, disable the dropped item, show
	/// its scene object and enable the next item.
	/// </summary>
	public virtual void dropNuts(){
		cook.Visible(Arrow[7],true);
		cook.Enable(tNuts,false);
		cook.Visible(Nuts,true);
		cook.Enable(tPasta,true);
	}
	
	public virtual void dragPasta(){
		cook.Visible(Arrow[7],false);
		tPasta.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropPasta(){
		cook.Visible(Arrow[8],true);
		cook.Enable(tPasta,false);
		cook.Visible(Pasta,true);
		cook.Enable(tVerm,true);
	}
	
	public virtual void dragVerm(){
		cook.Visible(Arrow[8],false);
		tVerm.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropVerm(){
		cook.Visible(Arrow[9],true);
		cook.Enable(tVerm,false);
		cook.Visible(Verm,true);
		cook.Enable(tSauce,true);
	}
	
	public virtual void dragSauce(){
		cook.Visible(Arrow[9],false);
		tSauce.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropSauce(){
		cook.Visible(Arrow[10],true);
		cook.Enable(tSauce,false);
		cook.Visible(Sauce,true);
		setTable4();
	}
	
	public virtual void dragCori(){
		cook.Visible(Arrow[10],false);
		tCori.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropCori(){
		cook.Visible(Arrow[11],true);
		cook.Enable(tCori,false);
		cook.Visible(Cori,true);
		cook.Enable(tPudi,true);
	}
	
	public virtual void dragPudi(){
		cook.Visible(Arrow[11],false);
		tPudi.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropPudi(){
		cook.Visible(Arrow[12],true);
		cook.Enable(tPudi,false);
		cook.Visible(Pudi,true);
		cook.Enable(tSalt,true);
	}

	public virtual void dragSalt(){
		cook.Visible(Arrow[12],false);
		tSalt.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropSalt(){
		cook.Visible(Arrow[13],true);
		cook.Enable(tSalt,false);
		cook.Visible(Salt,true);
		cook.Enable(tPepper,true);
		// The shaker object is passed to hideObj with 0.4 seconds while its pour1 animation plays.
		StartCoroutine(cook.hideObj(saltAni.transform,0.4f));
		cook.Animate(saltAni,"pour1");
	}
	
	public virtual void dragPepper(){
		cook.Visible(Arrow[13],false);
		tPepper.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropPepper(){
		cook.Visible(Arrow[14],true);
		cook.Enable(tPepper,false);
		cook.Visible(Pepper,true);
		StartCoroutine(cook.hideObj(pepperAni.transform,0.4f));
		cook.Animate(pepperAni,"pour2");
		// Pepper is last in its group, so instead of enabling another item it calls setTable5 for
		// the spoon.
		setTable5();
	}

	public virtual void dragSpoon(){
		cook.Visible(Arrow[14],false);
		tSpoon.transform.position = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropSpoon(){
		// Finishes the scene: Soup gets a 2.5-second timeHide, spoon particles and the wake
		// animation play, next is passed to Drag with true and to a 5-second timeHide, and the
		// stirring sound starts.
		cook.Enable(tSpoon,false);
		cook.timeHide(Soup,2.5f);
		spoonPart.Play();
		StartCoroutine(cook.hideObj(spoonAni.transform,3));
		cook.Animate(spoonAni,"wake");
		cook.Drag(next,true);
		cook.Sound(Mix,true);
		// Uses the same 3 seconds as the hideObj call on the spoon animation.
		StartCoroutine(spoonMix(3));
		cook.timeHide(next,5);
	}

	public virtual IEnumerator spoonMix(float time){
		yield return new WaitForSeconds (time);
		cook.Sound(Mix,false);
		cook.Sound(Rev,true);
	}

	/// <summary>
	/// After the delay this stops new water particles, then enables the chicken and shows Arrow[2];
	/// until then the chicken is visible but not enabled.
	/// </summary>
	public virtual IEnumerator waterFinish(float time){
		yield return new WaitForSeconds (time);
		waterPart.enableEmission = false;
			cook.Enable(tChick,true);
		cook.Visible(Arrow[2],true);
	}

public virtual void  Main (){
}
}
