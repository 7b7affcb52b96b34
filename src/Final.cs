/*
 * Builds the final plate from the choices stored in cook's static fields. Optional layers are
 * shown only when their flag is 1. The donut and burger extras are re-created from saved sprites
 * and local positions. reStart zeroes the level markers, the flags and the counts but leaves the
 * stored sprites in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class Final : MonoBehaviour {

	public Transform Soup;
	public Transform Donut;
	public Transform Eye;
	public Transform Cream;
	public Transform coneLine;
	public Transform extra;
	public Transform dBound;
	public Transform Fry;
	public Transform gColor;
	public Transform Pipe;
	public Transform Umber;
	public Transform Fruit;
	public Transform Fruit2;
	public Transform Plate;
	public Transform Ham;
	public Transform Bottom;
	public Transform Top;
	public Transform Toy;
	public Transform bBound;

	// Use this for initialization
	void Start () {
		cook.changeSprite (Soup,cook.soup[0]);
		cook.changeSprite (Donut,cook.donut[0]);
		cook.Visible (Cream, true);
		cook.changeSprite (Cream, cook.donutCream[0]);
		if (cook.eye == 1) {
			// The eye keeps the position saved by D4 when the donut was finished.
			Eye.transform.localPosition = cook.eyePos;
			cook.Visible (Eye, true);
			cook.changeSprite (Eye, cook.donutEye [0]);
		}
		if (cook.lines == 1) {
			cook.Visible (coneLine, true);
			cook.changeSprite (coneLine, cook.donutCone [0]);
		}

		// The loop runs dCount times, the count of "ext"-tagged objects D4 found, reusing the
		// extra prefab.
		if (cook.dCount > 0) {
			for (int i = 0; i < cook.dCount; i++) {
				Transform newTrans = Instantiate (extra);
				newTrans.transform.SetParent (dBound.transform);
				// Positions were saved as local ones, so the copy is re-parented to dBound before
				// it is placed.
				newTrans.transform.localPosition = cook.dPos [i];
				// Re-parenting can leave a non-unit scale, so it is reset to one.
				newTrans.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
				cook.changeSprite (newTrans, cook.dItems [i]);
				cook.setSize (newTrans, cook.dItems [i], 100);
			}
		}

		if (cook.fry == 1) {
			cook.Visible (Fry, true);
			cook.changeSprite (Fry,cook.fryBox[0]);
		}

		// The pipe, umber and fruit layers are only considered when cool is 1.
		if (cook.cool == 1) {
			cook.changeSprite (gColor, cook.glass [0]);
			if (cook.pipeStat == 1) {
				cook.Visible (Pipe, true);
				cook.changeSprite (Pipe,cook.pipe[0]);
			}
			if (cook.umberStat == 1) {
				cook.Visible (Umber, true);
				cook.changeSprite (Umber,cook.umber[0]);
			}
			if (cook.fruitStat == 1) {
				cook.Visible (Fruit,true);
				cook.changeSprite (Fruit,cook.fruit[0]);
			}
			if (cook.fruit2Stat == 1) {
				cook.Visible (Fruit2, true);
				cook.changeSprite (Fruit2,cook.fruit2[0]);
			}
		}

		cook.changeSprite (Plate, cook.plate[0]);
		cook.changeSprite (Ham, cook.ham[0]);
		cook.changeSprite (Bottom, cook.bottom[0]);
		cook.changeSprite (Top, cook.top[0]);

		if (cook.bCount > 0) {
			for (int i = 0; i < cook.bCount; i++) {
				Transform newTrans = Instantiate (extra);
				newTrans.transform.SetParent (bBound.transform);
				newTrans.transform.localPosition = cook.bPos [i];
				newTrans.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
				cook.changeSprite (newTrans, cook.bItems [i]);
				cook.setSize (newTrans, cook.bItems [i], 100);
			}
		}

		// The top layer is moved to its saved position after the extras are added.
		Top.transform.localPosition = cook.tPos;
	}

	/// <summary>
	/// Clearing counts and flags makes the next Final run skip the layers that were not chosen
	/// again; no scene is loaded here.
	/// </summary>
	public void reStart() {
		cook.Level [0] = 0;
		cook.Level [1] = 0;
		cook.Level [2] = 0;
		cook.toyNo = 0;
		cook.fry = 0;
		cook.cool = 0;
		cook.pipeStat = 0;
		cook.umberStat = 0;
		cook.fruitStat = 0;
		cook.fruit2Stat = 0;
		cook.donutNo = 0;
		cook.bunNo = 0;
		cook.dCount = 0;
		cook.eye = 0;
		cook.lines = 0;
		cook.bCount = 0;
	}
}
