/*
 * Runs the frying step as a fixed sequence driven by the on button, drag callbacks and timers. The
 * first press of the on button shows the oil jar. Dropping the jar near the stove starts the oil
 * animation, and three seconds later the samosa bowl appears. Each samosa dropped near the stove
 * moves from the bowl to the pan. The fourth one starts an eight-unit cooking bar, and its end
 * hands control back to the button. The second press ends the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class SamosaFry : MonoBehaviour
{
	public AudioSource waterSnd,boilSnd,FlourSnd,dropSnd;
	public GameObject AD,nextBtn,moreBtn;
	public GameObject curObj;
	public GameObject fryP;
	public GameObject[] samosaOnBowl,samosaOnPan,samosaOnPanFry;
	public GameObject samosaBowl,oilJar,stove,onBtn,arrow,HandArrow,oilAnim,RunObj,oil,loader,bar,tableItem,Tray;
	/// <summary>
	/// samosaCount indexes both samosaOnBowl and samosaOnPan and stops at 4, so those arrays need
	/// at least four entries.
	/// </summary>
	public int rollCount,MaxRollCount,lstDye,cutCount = 1,samosaCount;
	public Sprite[] onBtnSpr;
	float dist,rollSpeed = 0.002f;
	bool rub,isOn;
	int curID,curDragID;
	Vector3 Pos;
	void Start () {
	samosaBowl.SetScale(0);
	oilJar.SetScale(0);
	arrow.SetActive(true);
	onBtn.EnableDrag(true);
}
	public void onOffControl()
{
	onBtn.EnableDrag(false);
	arrow.SetActive(false);
	
	// isOn flips on each call. The first call starts the oil step, and the second closes the level
	// once stopCook has re-enabled dragging the button.
	if (!isOn)
	{
		isOn = true;
		
		onBtn.SetSprite(onBtnSpr[1],100);
		oilJar.popUp(0,1f,1f);
		HandArrow.arrowhandAnim(oilJar,samosaOnPan[0],1f);
	}
	else
	{
		isOn = false;
		onBtn.SetSprite(onBtnSpr[0],100);
		print("Finsihed");
		tableItem.SetActive(false);
		Tray.SetActive(true);
		LevelEnd();
		// Sets the key "MyMenu0" to 1.
		PlayerPrefs.SetInt("MyMenu"+0,1);
		
	}
}

public void beginDragSamosa(GameObject obj)
{
	HandArrow.HideHand();
	// curID is the text after the first '-' in the object name, for example "item-1" gives 1. A
	// name without '-' or a number makes this throw.
	curID = int.Parse(obj.name.Split('-')[1]);
	
	if (curID == 1)
	{
		// For id 1 the shared RunObj is dragged, and the bowl's current samosa is hidden while the
		// drag lasts.
		curObj = RunObj;
		samosaOnBowl[samosaCount].SetActive(false);
	}
	else
	curObj = obj;
	
	Pos = curObj.GetPosition();
}
	public void onDragSamosa()
{
	curObj.getMousePosition();
}

public void EndDragSamosa()
{
	if (curID == 0)
	{
		dist = curObj.getDistance(stove);
		
		if (dist < 2)
		{
			dropSnd.Play();
			curObj.SetActive(false);
			oilAnim.SetActive(true);
			Invoke("stopOilAnim",3.0f);
			oil.SetActive(true);
		}
	}
	else if (curID == 1)
	{
		dist = curObj.getDistance(stove);
		
		if (dist < 4)
		{
			dropSnd.Play();
			samosaOnBowl[samosaCount].SetActive(false);
			samosaOnPan[samosaCount].SetActive(true);
			samosaCount++;
			
			if (samosaCount == 4)
			{
				samosaBowl.popUp(1,0);
				startCook();
			}
		}
		else
		{
			// A miss shows the bowl samosa again, and samosaCount is left unchanged.
			samosaOnBowl[samosaCount].SetActive(true);
		}
	}
	
	// Every drop sends the dragged object back to its start position, hit or miss.
	curObj.SetPosition(Pos);
}
	void stopOilAnim()
{
	oilAnim.SetActive(false);
	samosaBowl.popUp(0,1f);
	HandArrow.arrowhandAnim(samosaBowl,samosaOnPan[0],1f);
}

void startCook()
{
	boilSnd.Play();
	loader.SetActive(true);
	fryP.SetActive(true);
	// The arguments name "stopCook" on this gameObject. The fade below also lasts 8, so the
	// samosas finish changing when cooking ends.
	bar.scaleTo(1,1,1,8,gameObject,"stopCook");
	
	for (int i = 0; i < 4; i++)
	{
		samosaOnPanFry[i].SetActive(true);
		samosaOnPanFry[i].FadeTo(0,1,8);	
	}
}	
void stopCook()
{
	for (int i = 0; i < 4;i++)
	{
		samosaOnPan[i].SetActive(false);
	}
	
	boilSnd.Stop();
	fryP.SetActive(false);
	loader.SetActive(false);
	arrow.SetActive(true);
	onBtn.EnableDrag(true);
}
void LevelEnd()
{
	if (AD != null)
	{
		AD.SetActive(true);
	}
	
	if (moreBtn != null)
	{
		moreBtn.SetActive(true);
	}
	
	if (nextBtn != null)
	{
		nextBtn.SetActive(true);
	}
}
}
