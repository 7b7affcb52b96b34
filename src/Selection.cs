/*
 * Rebuilds finished dishes on the selection screen from values kept in cook. Start copies
 * cook.Level[0], [1] and [2] into a, b and c. Each one equal to 1 shows that dish's tick, hides
 * its dummy placeholder and redraws the dish: the burger through setBurger, the donut through
 * setDonut and the soup from cook.soup[0]. next is enabled only when all three are 1.
 */
using UnityEngine;

[System.Serializable]
public class Selection
	:MonoBehaviour{
	public int a,b,c;
	public Transform[] dummy;
	public Transform fullBurger,Soup,Donut,Eye,Cream,coneLine,extra,dBound;
	public Transform Fry,gColor,Pipe,Umber,Fruit,Fruit2,Plate;
	public Transform Ham,Bottom,Top,bBound,next,fullDonut,Toy,fries;
	public Transform[] Tick;

public virtual void Start () {
		a = cook.Level [0];
		b = cook.Level [1];
		c = cook.Level [2];
	if (a == 1 && b == 1 && c == 1)
			cook.Enable (next, true);
	if (a == 1) {
			cook.Visible (Tick[0], true);
			cook.Visible(dummy[0],false);
			cook.Visible (fullBurger, true);
			cook.Visible (fries, true);
			setBurger ();
		} 
	if (b == 1) {
		cook.Visible (Tick[1], true);
		cook.Visible(dummy[1],false);
		cook.Visible (fullDonut, true);
		setDonut ();
	} 
	if (c == 1) {
		cook.Visible (Tick[2], true);
		cook.Visible(dummy[2],false);
		cook.Visible (Soup, true);
		cook.changeSprite (Soup , cook.soup[0]) ;
	} 
}	

public virtual void setDonut(){
		cook.changeSprite (Donut , cook.donut[0] ) ;
		cook.Visible(Cream,true);
		cook.changeSprite (Cream , cook.donutCream[0] ) ;
	if(cook.eye == 1){
			Eye.transform.localPosition = cook.eyePos ;	
			cook.Visible(Eye,true);
			cook.changeSprite (Eye , cook.donutEye[0] ) ;
		}
 	if(cook.lines ==1){
			cook.Visible(coneLine,true);
			cook.changeSprite (coneLine , cook.donutCone[0] ) ;
		}	
	// The loop starts at 1, so entry 0 of dPos and dItems is never read; with dCount 3 it makes
	// two copies, for x = 1 and 2, and with dCount 1 or less it makes none.
	if (cook.dCount >0)
	       for (int x=1; x<cook.dCount; x++) {
		               Transform item = Instantiate(extra);
			            item.transform.SetParent(dBound.transform);
			            item.transform.localPosition = cook.dPos [x];
			  // Each copy is parented under dBound, with its scale reset to 1, so the stored local
			  // position is read in dBound's space.
			  item.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
			            cook.changeSprite (item, cook.dItems [x]);
				        cook.setSize(item,cook.dItems[x],100);
				} 
}

public virtual void setBurger(){
		if (cook.fry==1) {
			cook.Visible(Fry,true);
			cook.changeSprite(Fry,cook.fryBox [0]);
		}
		// The glass sprite and its Pipe, Umber and Fruit decorations are applied only when
		// cook.cool is 1.
		if (cook.cool==1) {
			cook.changeSprite(gColor,cook.glass [0]);
			if(cook.pipeStat ==1){
				cook.Visible(Pipe,true);
				cook.changeSprite(Pipe,cook.pipe [0]);
			}
			if(cook.umberStat ==1){
				cook.Visible(Umber,true);
				cook.changeSprite(Umber,cook.umber [0]);
			}
			if(cook.fruitStat ==1){
				cook.Visible(Fruit,true);
				cook.changeSprite(Fruit,cook.fruit [0]);
			}
			if(cook.fruit2Stat ==1){
				cook.Visible(Fruit2,true);
				cook.changeSprite(Fruit2,cook.fruit2 [0]);
			}
		}
		cook.changeSprite(Plate,cook.plate [0]);
		cook.changeSprite(Ham,cook.ham [0]);
		cook.changeSprite(Bottom,cook.bottom [0]);
		cook.changeSprite(Top,cook.top [0]);
		// Burger extras follow the donut pattern under bBound with bPos and bItems, again skipping
		// index 0.
		if (cook.bCount >0)
			for (int x=1; x<cook.bCount; x++) {
				Transform item = Instantiate(extra);
				item.transform.SetParent(bBound.transform);
				item.transform.localPosition = cook.bPos [x];
				item.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
				cook.changeSprite (item, cook.bItems [x]);
				cook.setSize(item,cook.bItems[x],100);
			} 
		Top.transform.localPosition = cook.tPos;
		if (cook.toyNo ==1) {
			cook.Visible(Toy,true);
			cook.changeSprite(Toy,cook.toy [0]);
		}
	
	}

public virtual void  Main () {
}
}
