/*
 * Runs the dough rolling and samosa wrapping step. After one second the bowl, roller, masala bowl
 * and first tool appear. Dragging the bowl onto the tray lays small dough there, then rubbing the
 * roller over it grows it. A knife drop cuts it, and button presses through wrapSamosa advance
 * cutCount through the cut sprites. Masala drops are accepted only at counts 4 and 9, and each
 * pair of finished samosas dragged to the bowl triggers a reset until four are in. The state in
 * cutCount, rub and samosaCount decides which step each input does.
 */
using UnityEngine;
using UnityEngine.UI;

public class SamoseRoll : MonoBehaviour
{
	public AudioSource pickSnd;
	public GameObject[] Tools,cutBtn,samosa,samosaOnBowl;
	public GameObject Bowl,roller,doughSmall,doughFinal,curObj,runObj,RollTray,HandArrow,
	loader,bar,DyeLarge,DoughBottom,CutPiece,DonutFinal,DyeHandle,DyeMold,runObj2,arrow,knifeAnim,masalaBowl,
	samosaBowl,arrow2,AD,nextBtn,moreBtn;
	public int rollCount,MaxRollCount,lstDye,cutCount = 1,samosaCount;
	public Sprite[] bottomSpr,cutSpr,DonutFinalSpr,DyeHandleSpr,DyeMoldSpr;
	float dist,rollSpeed = 0.002f;
	bool rub;
	int curID;
	Vector3 Pos;
	void Start ()
	{
		Bowl.SetScale(0);
		samosaBowl.SetScale(0);
		masalaBowl.SetScale(0);
		
		Tools[0].SetScale(0);
		
		roller.SetScale(0);
		
		Bowl.EnableDrag(false);
		roller.EnableDrag(false);
		for (int i = 0; i < Tools.Length; i++)
		{
			Tools[i].EnableDrag(false);
		}
		Invoke("InitLevel",1.0f);
		
		
	}
	
	void InitLevel()
	{
		Bowl.popUp(0,1,1);
		roller.popUp(0,1,1);
		masalaBowl.popUp(0,1,1);
		Tools[0].popUp(0,1,1);
		
		Bowl.EnableDrag(true);
		masalaBowl.EnableDrag(false);
		
		HandArrow.arrowhandAnim(Bowl,RollTray,1f);
		
	}
	
	public void beginDragObj(GameObject obj)
	{
		HandArrow.HideHand();
		// The id is the text after the first '-' in the object name. Ids 0 and 3 drag runObj and
		// runObj2 instead of the grabbed object.
		curID = int.Parse(obj.name.Split('-')[1]);
		if (curID == 0)
			curObj = runObj;
		else if (curID == 3)
			curObj = runObj2;
		else
			curObj = obj;
		
		if (curID == 1)
		{
			loader.SetActive(true);
		}
		Pos = curObj.GetPosition();
	}
	public void onDragObj()
	{
		
		// rub is set only after dough lands on the tray. Until then the roller (id 1) does not
		// follow the pointer.
		if (rub)
		{
			if (curID == 1)
			{
				dist = curObj.getDistance(doughSmall);
				
				// Rolling advances only while the roller is within 1 unit of doughSmall.
				if (dist < 1f)
				{
					rollDough();
				}
			}
			
			curObj.getMousePosition();
		}
		else
		{
			if (curID != 1)
			{
				curObj.getMousePosition();
			}
		}
	}
	
	public void EndDragObj()
	{
		if (curID == 0)
		{
			dist = curObj.getDistance(RollTray);
		
			if (dist < 2)
			{
				doughSmall.SetActive(true);
				curObj.SetPosition(Pos);
				roller.EnableDrag(true);
				Bowl.EnableDrag(false);
				HandArrow.arrowhandAnim(roller,RollTray,1f);
				rub = true;
				pickSnd.Play();
			}
		}
		
		if (curID == 2)
		{
			dist = curObj.getDistance(RollTray);
			
			if (dist < 2f)
			{
				doughFinal.SetActive(false);
				CutPiece.SetActive(true);
				knifeAnim.SetActive(true);
				Tools[0].SetActive(false);
				pickSnd.Play();
			
				Invoke("stopKnife",1.0f);
				// start cutting
			}
		}
		
		
		if (curID == 3)
{
	dist = curObj.getDistance(RollTray);
				
				if (dist < 4)
				{
					
					masalaBowl.EnableDrag(false);
					
					// Count 4 is the end of the first wrap stage, so a masala drop there moves to
					// stage 5 and shows the next button. Count 9 does the same for the second
					// samosa.
					if (cutCount == 4)
					{
						CutPiece.SetSprite(cutSpr[5],100);
						cutCount = 5;
						cutBtn[1].SetActive(true);
						arrow.SetActive(true);
						
						pickSnd.Play();
					}
					
				if (cutCount == 9)
					{
						CutPiece.SetSprite(cutSpr[10],100);
						cutCount = 10;
						cutBtn[3].SetActive(true);
						arrow2.SetActive(true);
						
						pickSnd.Play();
					}
					
				}
		
}
	curObj.SetPosition(Pos);
	
	}
	void stopKnife()
	{
		CutPiece.SetSprite(cutSpr[1],100);
		knifeAnim.SetActive(false);
		arrow.SetActive(true);
		cutBtn[0].SetActive(true);
		
	}
	/// <summary>
	/// n picks the button pressed. Each branch raises cutCount by one up to its stage limit (4, 6,
	/// 9 or 11) and acts on reaching it. For example, from 1, three presses with n 0 reach 4 and
	/// open the masala drag.
	/// </summary>
	public void wrapSamosa(int n)
	{
		if (n == 0)
		{
			if (cutCount < 4)
			{
				cutCount++;
				CutPiece.SetSprite(cutSpr[cutCount],100);
				pickSnd.Play();
			}
				if (cutCount == 4)
			{
				cutBtn[0].SetActive(false);
				arrow.SetActive(false);
				masalaBowl.EnableDrag(true);
				
				HandArrow.arrowhandAnim(masalaBowl,samosa[0],1.5f);
				pickSnd.Play();
			}
		}
		else if (n == 1)
		{
			if (cutCount < 6)
			{
				cutCount++;
				
				CutPiece.SetSprite(cutSpr[cutCount],100);
				pickSnd.Play();
			}
			if (cutCount == 6)
			{
				cutBtn[1].SetActive(false);
				arrow.SetActive(false);
				// Count 6 finishes the first samosa of a pair, and count 11 finishes the second.
				samosaBowl.popUp(0,1,1f);
				samosa[0].SetActive(true);
				
				HandArrow.arrowhandAnim(samosa[0],samosaBowl,1.5f);
				pickSnd.Play();
			}
		}
		else if (n == 2)
		{
			if (cutCount < 9)
			{
				cutCount++;
				
				CutPiece.SetSprite(cutSpr[cutCount],100);
				pickSnd.Play();
			}
			if (cutCount == 9)
			{
				cutBtn[2].SetActive(false);
				arrow2.SetActive(false);
				masalaBowl.EnableDrag(true);
				
				HandArrow.arrowhandAnim(masalaBowl,samosa[1],1.5f);
				pickSnd.Play();
			}
		}
		
		else if (n == 3)
		{
			if (cutCount < 11)
			{
				cutCount++;
				
				CutPiece.SetSprite(cutSpr[0],100, false);
				pickSnd.Play();
			}
			if (cutCount == 11)
			{
				cutBtn[3].SetActive(false);
				arrow2.SetActive(false);
				samosa[1].SetActive(true);
				
				HandArrow.arrowhandAnim(samosa[1],samosaBowl,1.5f);
				pickSnd.Play();
			}
		}
	}
	
	public void beginDragSamosa(GameObject obj)
	{
		HandArrow.HideHand();
		curID = int.Parse(obj.name.Split('-')[1]);
		
		curObj = obj;	
	
	Pos = curObj.GetPosition();
		}
	public void onDragSamosa()
{
	curObj.getMousePosition();
}

public void EndDragSamosa()
{
	dist = curObj.getDistance(samosaOnBowl[0]);
	if (dist < 2)
		{
			pickSnd.Play();
			// Capping at 4 keeps samosaOnBowl in range.
			if (samosaCount < 4)
			{
				samosaOnBowl[samosaCount].SetActive(true);
				curObj.SetActive(false);
				samosaCount++;
			}
			
			if (samosaCount == 1)
			{
				cutBtn[2].SetActive(true);
				arrow2.SetActive(true);
			}
			// After two samosas cutCount returns to 1 for a second dough. The counts 3 and 4 then
			// repeat the first and second samosa of that pair, and 4 ends the level.
			if (samosaCount == 2)
			{
				print("restart");
				resetLevel();
			}
			if (samosaCount == 3)
			{
				cutBtn[2].SetActive(true);
				arrow2.SetActive(true);
			}
			if (samosaCount == 4)
			{
				LevelEnd();
			}
			
		}
	
	curObj.SetPosition(Pos);
}
	void rollDough()
	{
		// Each rolling call adds 0.002 to both axes. From the 0.4 set in resetLevel, reaching 1
		// takes 300 calls.
		if (doughFinal.GetScale().x < 1)
		{
			doughSmall.SetActive(false);
			doughFinal.SetActive(true);
			Vector3 Scl = doughFinal.GetScale();
			doughFinal.SetScale(Scl.x+rollSpeed,Scl.y+rollSpeed,Scl.z);
			// The bar is given the dough's x scale with the 0.4 to 1 span and 0 to 1.
			bar.SetScale(bar.SetRange(Scl.x,0.4f,1,0,1),1,1);
		}
	else
	{
		rub = false;
		curObj.EnableDrag(false);
		curObj.SetPosition(Pos);
		loader.SetActive(false);
		bar.SetScale(0.005f,1,1);
		for (int i = 0; i < Tools.Length;i++)
		{
			Tools[i].EnableDrag(true);
		}
		
		// The bowl is at full scale only in the second round, after it popped up at count 6. In
		// that round it is hidden and the knife, which was deactivated after cutting, is shown
		// again.
		if (samosaBowl.GetScale().x == 1)
		{
			samosaBowl.popUp(1,0);
			Tools[0].SetActive(true);
			Tools[0].popUp(0,1,1);
		}
		
		HandArrow.arrowhandAnim(Tools[0],RollTray,1f);
		}
	}
	
	void resetLevel()
	{
		cutCount = 1;
		Bowl.EnableDrag(true);
		// doughFinal shrinks back to the 0.4 that rolling starts from. rub and samosaCount are
		// left as they are.
		doughFinal.SetScale(0.4f);
		HandArrow.arrowhandAnim(Bowl,RollTray,1f);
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
