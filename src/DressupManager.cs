/*
 * Runs a drag-and-drop dressing level. At start it collects the prop slot images and reward
 * buttons. A panel of body-part categories then leads to a panel of props for the chosen part,
 * filled from flat sprite arrays indexed by part. Dropping a prop close enough to its model part
 * swaps that part's sprite, plays effects and marks the part done, and the next button appears
 * once every part is done. Props listed in rewardIds stay covered by reward buttons until a
 * rewarded video, or test mode, unlocks them, and the unlock is saved in PlayerPrefs. The fields
 * curPartID, curObj and objMngr link the drag handlers to the last prop panel shown, so
 * ShowPanel3Props must run before any prop is dragged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class DressupManager : MonoBehaviour
{

	public AudioSource btnSnd, revealSnd, finishSnd, Dropsnd;
	public RewardDressup rewdCoin;

	/// <summary>
	/// hAd is replaced at Start by a scene lookup, so any value set in the inspector is
	/// overwritten.
	/// </summary>
	public GameObject nextBtn, moreBtn, doneBtn,hAd;

	public GameObject model;

	/// <summary>
	/// panel2 and panel3 are the paged layouts driven by Animator "In"/"Out" triggers; the S
	/// variants are used instead when isScrollAvailable is set.
	/// </summary>
	public GameObject panel2, panel2S;
	public GameObject panel3, panel3S;
	public GameObject p2BtnUp, p2BtnDown, p3BtnUp, p3BtnUpS, p3BtnDown, p3BtnDownS;
	public GameObject panel2G1, panel2G2;
	public GameObject Panel3PropsParent;
	public GameObject extra;
	public GameObject rewardBtnsParent;
	public GameObject videoAdObj;
	public RectTransform panel2Content;
	public RectTransform panel3Content;
	/// <summary>
	/// In paged mode, the props of part p start at index p * panel3PropsCount in panel3PropsSpr;
	/// ChangePropSprs uses the same stride per character.
	/// </summary>
	public int panel3PropsCount;
	public int runtimeObjPartId;
	public int eyeChangPartId;
	/// <summary>
	/// These are the largest drop distances from the model part that still count as a hit;
	/// runObjHitVal applies to the runtime-object part.
	/// </summary>
	public float hitValue, runObjHitVal;
	/// <summary>
	/// levelMode prefixes the PlayerPrefs reward keys and selects which CommonManager dress array
	/// the sprite set and get modes use.
	/// </summary>
	public string levelMode;
	public bool isRewardAvailable;
	public bool isRewardTestMode;
	public bool isScrollAvailable;
	public bool defaultStart, isSpriteSetMode, isSpriteGetMode, isPartsHideMode, AutoButtonPosition, isLastHide, isRuntimeObjCreateMode, isEyeClrChangeMode;
	public bool isruntimePropSprChangeMode;
	public bool isAdditionlDressup;
	/// <summary>
	/// Only x and y are read, as the shift of a reward button from the prop it covers.
	/// </summary>
	public Rect rewardBtnOffset;
	/// <summary>
	/// modelParts is indexed by part id; modelPartsDummy, when not empty, is a parallel array whose
	/// null entries mean that part has no fill dummy.
	/// </summary>
	public GameObject[] modelParts, modelPartsDummy;
	public GameObject[] popups;
	public Image[] modelPartImgs;
	/// <summary>
	/// Each part has one string, and each character is a digit giving the number of props on one
	/// page; for example "43" shows 4 props on page 0 and 3 on page 1. A character that is not a
	/// digit makes int.Parse throw.
	/// </summary>
	public string[] p3Groups;
	public ParticleSystem[] particles;
	public float[] propsGaps;
	/// <summary>
	/// rewardIds hold prop ids that need unlocking; rewardChecks runs parallel to them, with 1
	/// meaning unlocked, and RewardSetup rebuilds it.
	/// </summary>
	public int[] rewardIds, rewardChecks, nonDragableIds;
	public int[] IndividualPropSize;
	public int[] dressPartIds, fillPartIds;
	/// <summary>
	/// Both arrays are indexed by prop id: modelPropsSpr is put on the model, and panel3PropsSpr is
	/// the slot thumbnail, with null entries filled from modelPropsSpr.
	/// </summary>
	public Sprite[] modelPropsSpr, panel3PropsSpr;
	public Color[] eyeClrs;
	public UnityEvent OnComplete;
	/// <summary>
	/// When bgMove is not empty, it needs an entry for every part id that is opened.
	/// </summary>
	public UnityEvent[] bgMove;
	int noOfPartCompleted;
	/// <summary>
	/// curP3GID is the page index within the current part's p3Groups string.
	/// </summary>
	int P3PropsCount, p3ContentPropsCount, curP3GID, curPartID, curItemCount, rewardBtnCount, charId;
	int tempIndx;
	Vector3 startPos;
	bool isVideoAdAvailable, scrollable;
	GameObject curObj, curRewardBtn;
	public GameObject[] rewardBtns;
	/// <summary>
	/// Holds one completion flag per model part, sized in Start.
	/// </summary>
	bool[] isPartsCompleted;
	Image[] panel3PropsImg;
	VideoAdsManager videoAdsMngr;
	ObjManager objMngr, curObjMngr;
	SettingsManager settingsMngr;
	/// <summary>
	/// The order matters here: the completion array and child counts must exist before
	/// StartInitiate, because LevelInitiate sizes panel3PropsImg from them. When GAME_UNLOCK is 1,
	/// reward setup is skipped and no props get covered.
	/// </summary>
	void Start ()
	{
		hAd = GameObject.Find("housead300x250");
		if (hAd != null)
		{
			hAd.HAdHideAndSetDefaultPos();
		}
		if (PlayerPrefs.GetInt("GAME_UNLOCK", 0) == 1)
			isRewardAvailable = false;
			
		isPartsCompleted = new bool[modelParts.Length]; // set Parts array length
		P3PropsCount = Panel3PropsParent.transform.childCount;
		p3ContentPropsCount = panel3Content.transform.childCount;
		panel2.SetActive(false);
		panel2S.SetActive(false);
		panel3.SetActive(false);
		panel3S.SetActive(false);
		StartInitiate();

		if (defaultStart)
			StartDressup();

		if (!AutoButtonPosition)
			Panel3PropsParent.SetLocalPosition(0f, 0f, 0f);

	}

	void ChangePropSprs(int curCharId)
	{

		// pIndx is the character's first prop index; for example, curCharId 2 with
		// panel3PropsCount 5 covers indices 10 to 14.
		int pIndx=curCharId*panel3PropsCount;
		int pIndxCount=0;

		for (int i = pIndx; i < pIndx+panel3PropsCount; i++)
		{
			pIndxCount++;
		}

		for (int i = pIndx; i < pIndx+panel3PropsCount; i++)
		{
			pIndxCount++;
		}

		for (int i = pIndx; i < pIndx+panel3PropsCount; i++)
		{
			pIndxCount++;
		}

		for (int i = pIndx; i < pIndx+panel3PropsCount; i++)
		{
			pIndxCount++;
		}

		for (int i = pIndx; i < pIndx+panel3PropsCount; i++)
		{
			pIndxCount++;
		}

	}

	public void StartDressup()
	{
		ShowPanel2();
	}

	/// <summary>
	/// Reward data and the video ad object are prepared only when rewards are on.
	/// </summary>
	void StartInitiate()
	{
		if(isruntimePropSprChangeMode)
		{
			ChangePropSprs(0);
		}

		LevelInitiate();
		if (isRewardAvailable)
		{
			InitiateVideoAds();
			RewardSetup();
		}
	}

	public void InitiateVideoAds()
	{

		if (videoAdObj != null)
		{
			videoAdsMngr = videoAdObj.GetComponent<VideoAdsManager>(); ;
			// Turning the object off and on again reruns its components' OnDisable and OnEnable,
			// even if it was already active.
			videoAdObj.SetActive(false);
			videoAdObj.SetActive(true);
		}
	}

	public void VideoAdAvailable()
	{
		isVideoAdAvailable = true;
		print("Video Available");
	}

	void RewardSetup()
	{
		if (isRewardAvailable)
		{
			rewardChecks = new int[rewardIds.Length];
			for (int i = 0; i < rewardChecks.Length; i++)
			{
				// The key is levelMode plus the index, for example "Kitchen0"; a key that was
				// never set reads 0, which means locked.
				rewardChecks[i] = PlayerPrefs.GetInt(levelMode+i, 0);
			}
		}
	}

	/// <summary>
	/// The pressed button is stored because the unlock can finish later through a callback. Test
	/// mode unlocks at once. When a video is ready, popups[0] is shown and PlayVideoAds is expected
	/// from there; otherwise a video is requested and popups[1] is shown.
	/// </summary>
	public void UnlockReward(GameObject obj)
	{
		btnSnd.Play();
		curRewardBtn = obj;
		if (isRewardTestMode)
		{
			VideoAdComplete();
		}
		else if (VideoAdHandler.Instance.IsRewardedVideoAvailable())
		{
			popups[0].SetActive(true);
		}
		else
		{
			ChiefMediationHandler.Instance.RequestRewardBasedVideo();
			popups[1].SetActive(true);
		}
		
	}

	public void PlayVideoAds()
	{
		popups[0].SetActive(false);
		if (isRewardTestMode)
		{
			VideoAdComplete();
		}
		else 
		{
			// VideoAdComplete runs as the callback and unlocks whatever curRewardBtn is at that
			// moment, so another UnlockReward call in between changes the target.
			VideoAdHandler.Instance.ShowRewardVideo(VideoAdComplete);
		}
	}

	public void VideoAdComplete()
	{
		RewardUnlock(curRewardBtn);
	}

	/// <summary>
	/// The reward button's ObjManager holds the prop id in myID and the covered prop button in
	/// myParts[0], both set in RewardCheck. The matching rewardIds index is saved as unlocked; if
	/// the id matches no entry, nothing is saved but the button is still released.
	/// </summary>
	private void RewardUnlock(GameObject rewdBtn)
	{
		Debug.Log("Got Reward Call from Ads");
		Debug.Log("Rewarding Method Started");
		objMngr = rewdBtn.GetComponent<ObjManager>();
		for (int i = 0; i < rewardIds.Length; i++)
		{
			if (objMngr.myID == rewardIds[i])
			{
				rewardChecks[i] = 1;
				PlayerPrefs.SetInt(levelMode + i, 1);
				break;
			}
		}
		particles[1].transform.position = objMngr.myParts[0].transform.position;
		// Turning the particle object off and on restarts it at the new position.
		particles[1].gameObject.SetActive(false);
		particles[1].gameObject.SetActive(true);
		particles[1].Play();
		// The button is hidden and returned to rewardBtnsParent so a later RewardCheck can reuse
		// it; the links on both sides are cleared and myID becomes -1, which matches no reward id.
		objMngr.btn.name = "Reward-1";
		objMngr.btn.SetActive(false);
		objMngr.btn.transform.SetParent(rewardBtnsParent.transform);
		objMngr.myParts[0].EnableDrag(true);
		objMngr.myParts[0].GetComponent<ObjManager>().myParts[0] = null;
		objMngr.myParts[0] = null;
		objMngr.myID = -1;
		revealSnd.Play();
		Debug.Log("Rewarding Method Ended");
	}

	/// <summary>
	/// A partID of 0 or more opens that part at page 0, -1 moves to the next page and -2 to the
	/// previous one, keeping curPartID. Every slot is reset first, and then sprites, reward covers
	/// and drag locks are applied in that order; DragCheck must come after the reset, which sets
	/// every slot draggable again.
	/// </summary>
	public void ShowPanel3Props(int partID)
	{

		if (partID >= 0)
		{
			curP3GID = 0;
			curPartID = partID;
			if (bgMove.Length > 0)
			{
				bgMove[partID].Invoke();
			}
		}
		else if (partID == -1)
		{
			curP3GID++;
		}
		else if (partID == -2)
		{
			curP3GID--;
		}
		print("p3img length "+panel3PropsImg.Length);
		for (int i = 0; i < panel3PropsImg.Length; i++)
		{
			objMngr = panel3PropsImg[i].gameObject.GetComponent<ObjManager>();
			// Only slot indices below the reward button count park a button, so extra slots just
			// skip this step.
			if(i<rewardBtns.Length)
			{
				print("rewid +"+rewardBtns[i].name);
				rewardBtns[i].SetActive(false);
				rewardBtns[i].transform.SetParent(rewardBtnsParent.transform);
			}
			objMngr.isDragable = true;
			objMngr.btn.EnableDrag(true);
			objMngr.btn.SetActive(false);
		}

		SetPanel3PropsSprites(partID);
		RewardCheck();
		DragCheck();
		if(isScrollAvailable)
		{
			panel3S.SetActive(true);
			panel3S.GetComponent<Animator>().Play("Pane3Anim");
		}
		else
		{
			// With p3Groups[part] "43", page 0 shows only the down arrow and page 1, the last
			// page, shows only the up arrow. A one-digit group hides both arrows on page 0.
			if (curP3GID == 0)
			{
				p3BtnDown.SetActive(p3Groups[curPartID].Length > 1);
				p3BtnUp.SetActive(false);
			}
			else if (curP3GID == p3Groups[curPartID].Length - 1)
			{
				p3BtnDown.SetActive(false);
				p3BtnUp.SetActive(true);
			}
			else
			{
				p3BtnDown.SetActive(true);
				p3BtnUp.SetActive(true);
			}
			panel3.SetActive(true);
			// The "In" trigger fires only when a part is opened, so paging does not replay the
			// entry animation.
			if (partID >= 0)
				panel3.GetComponent<Animator>().SetTrigger("In");
		}



		btnSnd.Play();
	}

	/// <summary>
	/// The method picks the first prop id, tempPropCount, and the number of slots to fill. For
	/// example, with panel3PropsCount 8, part 2, group "53" and page 1, the count is 3, the earlier
	/// pages sum to 5, and ids 21 to 23 are shown.
	/// </summary>
	void SetPanel3PropsSprites(int partID)
	{
		int tempPropCount = 0;

		if(isScrollAvailable)
		{
			curItemCount = panel3PropsImg.Length;
			// Scroll mode fills every slot, with p3ContentPropsCount as the per-part stride.
			tempPropCount = curPartID * p3ContentPropsCount;
		}
		else
		{
			curItemCount = int.Parse(p3Groups[curPartID][curP3GID].ToString());

			int cc = 0;

			for (int i = 0; i < curP3GID; i++)
		{
				cc += int.Parse(p3Groups[curPartID][i].ToString());
		}
			tempPropCount = curPartID * panel3PropsCount + cc;
		}
		
		GameObject[] objs = new GameObject[curItemCount];
		for (int i = 0; i < objs.Length; i++)
		{
			objs[i] = panel3PropsImg[i].gameObject;
		}
		print("curItemCount" + curItemCount);
		// The value starts at minus one gap, so after each height plus gap is added it equals the
		// total stack height; three 100-high props with gap 10 give -10 + 3 * 110 = 320.
		float value = -propsGaps[curPartID];
		for (int i = 0; i < curItemCount; i++)
		{
			// A slot with a null sprite stays hidden and adds nothing to the height.
			if (panel3PropsSpr[tempPropCount + i] != null)
			{
				objMngr = panel3PropsImg[tempIndx + i].gameObject.GetComponent<ObjManager>();
				if (AutoButtonPosition)
					CommonManager.SetSpriteG(objMngr.btn, panel3PropsSpr[tempPropCount + i], panel3, Panel3PropsParent, objs);
				else
					CommonManager.SetSprite(objMngr.btn, panel3PropsSpr[tempPropCount + i], IndividualPropSize[curPartID]);
				// The prop id is also written as the button name, and EndDrag parses that name
				// back into an int, so these names must stay numeric.
				objMngr.myID = tempPropCount + i;
				objMngr.btn.name = (tempPropCount + i).ToString();
				RectTransform rt = objMngr.GetComponent<RectTransform>();
				value += rt.sizeDelta.y + propsGaps[curPartID];
				objMngr.btn.SetActive(true);
			}
		}
		if(AutoButtonPosition)
			CommonManager.checkHeight();
		else if(!isScrollAvailable)
		{
			RectTransform rt = null;
			for (int i = 0; i < curItemCount; i++)
			{
				rt = panel3PropsImg[i].gameObject.GetComponent<RectTransform>();
				if(i==0)
				{
					// The first slot's anchored y is (total - its height) / 2; with 320 and 100
					// that gives 110.
					rt.anchoredPosition = Vector2.zero;
					rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y+(value-rt.sizeDelta.y)/2f);
				}
				else
				{
					// Each following slot starts at the previous slot's world position and moves
					// down by half of both heights plus the gap: 110 - 100 - 10 gives 0, then
					// -110, so the stack is centred on 0. This relies on the slots sharing a
					// parent and anchors.
					panel3PropsImg[i].transform.position = panel3PropsImg[i-1].transform.position;
					RectTransform rt1 = panel3PropsImg[i-1].gameObject.GetComponent<RectTransform>();
					rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y-((rt.sizeDelta.y+rt1.sizeDelta.y)/2)-propsGaps[curPartID]);
				}
			}
		}
	}

	/// <summary>
	/// Runs only while rewards are on and the game is not fully unlocked. Each shown slot whose id
	/// is a still-locked reward takes the next reward button in order. rewardBtnCount restarts at 0
	/// on each call, so a page needs at least as many reward buttons as it has locked props.
	/// </summary>
	void RewardCheck()
	{
		if (isRewardAvailable)
		{

			if (PlayerPrefs.GetInt("GAME_UNLOCK", 0) == 0)
			{
				
				if (rewdCoin != null)
				{
					rewdCoin.RewardCheck();
				}
				rewardBtnCount = 0;
				for (int i = 0; i < curItemCount; i++)
				{
					objMngr = panel3PropsImg[tempIndx + i].gameObject.GetComponent<ObjManager>();
					for (int j = 0; j < rewardIds.Length; j++)
					{
						if (objMngr.myID == rewardIds[j])
						{
							if (rewardChecks[j] == 0)
							{
								GameObject tempBtn = rewardBtns[rewardBtnCount];
								if(isScrollAvailable)
								{
									// The button is parented where the slots live and made the
									// last sibling so it draws over them, then offset from the
									// prop's position.
									tempBtn.transform.SetParent(panel3Content.transform);
								}
								else
								{
									tempBtn.transform.SetParent(Panel3PropsParent.transform);
								}
								tempBtn.name = "Reward" + objMngr.myID;
								tempBtn.GetComponent<ObjManager>().myID = objMngr.myID;
								tempBtn.GetComponent<ObjManager>().myParts[0] = objMngr.btn;
								tempBtn.SetActive(true);
								tempBtn.transform.SetAsLastSibling();
								tempBtn.transform.position = objMngr.btn.transform.position;
								Vector3 pos = tempBtn.GetPosition();
								tempBtn.SetPosition(pos.x + rewardBtnOffset.x, pos.y + rewardBtnOffset.y, pos.z);
								// The prop cannot be dragged while covered, and the prop and
								// button point at each other for RewardUnlock.
								objMngr.btn.EnableDrag(false);
								objMngr.myParts[0] = rewardBtns[rewardBtnCount];
								rewardBtnCount++;
							}
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Shown slots whose id is in nonDragableIds become not draggable; such slots reach only
	/// OnClick, which just logs the id.
	/// </summary>
	void DragCheck()
	{
		for (int i = 0; i < nonDragableIds.Length; i++)
		{
			for (int j = 0; j < curItemCount; j++)
			{
				objMngr = panel3PropsImg[j].gameObject.GetComponent<ObjManager>();
				if (objMngr.myID == nonDragableIds[i])
				{
					objMngr.isDragable = false;
					break;
				}

			}
		}
	}

	/// <summary>
	/// Values other than 0 and 1 change no group and only play the sound.
	/// </summary>
	public void ShowPanel2Group(int n)
	{
		if (n == 0)
		{
			panel2G1.SetActive(true);
			panel2G2.SetActive(false);
		}
		else if (n == 1)
		{
			panel2G1.SetActive(false);
			panel2G2.SetActive(true);
		}

		btnSnd.Play();
	}

	/// <summary>
	/// The jump sets the content to the top (y 0) or to a fixed 500. scrollable stays false during
	/// the jump so the Scroll2 callback it triggers does not reset the arrows, and Invoke calls
	/// EnableScroll by its name string after 0.2 s.
	/// </summary>
	public void ShowPanel2Content(int n)
	{
		scrollable = false;
		if (n == 0)
		{
			panel2Content.anchoredPosition = new Vector2(panel2Content.anchoredPosition.x, 0);
			p2BtnUp.SetActive(false);
			p2BtnDown.SetActive(true);
		}
		else
		{
			panel2Content.anchoredPosition = new Vector2(panel2Content.anchoredPosition.x, 500);
			p2BtnDown.SetActive(false);
			p2BtnUp.SetActive(true);
		}
		Invoke("EnableScroll", 0.2f);
		btnSnd.Play();
	}

	void EnableScroll()
	{
		scrollable = true;
	}

	public void ShowPanel3Content(int n)
	{
		scrollable = false;
		if (n == 0)
		{
			panel3Content.anchoredPosition = new Vector2(panel3Content.anchoredPosition.x, 0);
			p3BtnUpS.SetActive(false);
			p3BtnDownS.SetActive(true);
		}
		else
		{
			// This is the same jump as for panel 2, but the lower stop is 470.
			panel3Content.anchoredPosition = new Vector2(panel3Content.anchoredPosition.x, 470);
			p3BtnDownS.SetActive(false);
			p3BtnUpS.SetActive(true);
		}
		Invoke("EnableScroll", 0.2f);
		btnSnd.Play();
	}

	/// <summary>
	/// Arrows follow the scrollbar only while scrollable is set; through ValueCheck, 0.9 shows only
	/// down, 0.1 shows only up and 0.5 shows both.
	/// </summary>
	public void Scroll2(Scrollbar scrl)
	{
		if (scrollable)
		{
			if (ValueCheck(scrl.value) == 0)
			{
				p2BtnDown.SetActive(true);
				p2BtnUp.SetActive(false);
			}
			else if (ValueCheck(scrl.value) == 2)
			{
				p2BtnDown.SetActive(false);
				p2BtnUp.SetActive(true);
			}
			else
			{
				p2BtnDown.SetActive(true);
				p2BtnUp.SetActive(true);
			}
		}
	}
	public void Scroll3(Scrollbar scrl)
	{
		if (scrollable)
		{
			if (ValueCheck(scrl.value) == 0)
			{
				p3BtnDownS.SetActive(true);
				p3BtnUpS.SetActive(false);
			}
			else if (ValueCheck(scrl.value) == 2)
			{
				p3BtnDownS.SetActive(false);
				p3BtnUpS.SetActive(true);
			}
			else
			{
				p3BtnDownS.SetActive(true);
				p3BtnUpS.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Below 0.3 returns 2, above 0.7 returns 0, and anything else, including exactly 0.3 or 0.7,
	/// returns 1.
	/// </summary>
	int ValueCheck(float ft)
	{
		if (ft < 0.3f)
		{
			return 2;
		}
		else if (ft > 0.7f)
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Handles drags of copies made by CommonManager.CreateGameObject; on release the copy returns
	/// to its start unless it is within runObjHitVal of the runtime part, measured in 3D, so z
	/// counts here, unlike in EndDrag.
	/// </summary>
	public void BeginDragDublicateObj(GameObject obj)
	{
		curObj = obj;
		startPos = obj.transform.position;
	}

	public void OnDragDublicateObj()
	{
		curObj.getMousePosition();
	}

	public void EndDragDublicateObj()
	{
		float hitDist = Vector3.Distance(modelParts[runtimeObjPartId].transform.position, curObj.transform.position);
		if (hitDist > runObjHitVal)
		{
			curObj.transform.position = startPos;
		}
		else
		{
			Dropsnd.Play();
		}
	}

	/// <summary>
	/// The start position is recorded only for draggable objects, and OnDrag and EndDrag check the
	/// same flag, so pressing a locked prop does nothing.
	/// </summary>
	public void BeginDrag(GameObject obj)
	{
		curObj = obj;
		curObjMngr = obj.GetComponent<ObjManager>();
		if (curObjMngr.isDragable)
		{
			startPos = obj.transform.position;
		}
	}

	public void OnDrag()
	{
		if (curObjMngr.isDragable)
		{
			curObj.getMousePosition();
		}
	}

	public void EndDrag()
	{
		if (curObjMngr.isDragable)
		{
			if(isScrollAvailable)
			{
				curObj.transform.SetParent(panel3Content.transform);
			}
			else
			{
				curObj.transform.SetParent(Panel3PropsParent.transform);
			}
			// The name parsed here was set to the prop id in SetPanel3PropsSprites; it indexes
			// modelPropsSpr and eyeClrs.
			int x = int.Parse(curObj.name);
			print(x);
			// Distance is measured in 2D from the current part's model object, so a prop dropped
			// on another part is tested against curPartID.
			float hitDist = Vector2.Distance(modelParts[curPartID].transform.position, curObj.transform.position);
			if (isRuntimeObjCreateMode && curPartID == runtimeObjPartId)
			{
				if (hitDist < runObjHitVal)
				{
					// In runtime mode a copy of the sprite is added under the part, and the
					// dragged prop itself returns to its start below.
					CommonManager.CreateGameObject(extra, curObj.GetSprite(), curObj.transform.position, modelParts[curPartID].transform, 50);
					PlayReveal(curObj);
					LevelDoneCheck();
				}
			}
			else if (hitDist < hitValue)
			{
				if (isPartsHideMode)
				{

				}
				if (isEyeClrChangeMode && curPartID==eyeChangPartId)
				{
					// eyeClrs is indexed by prop id, so it needs an entry for each prop id of the
					// eye part.
					extra.SetColor(eyeClrs[x]);
				}
				bool dressP= false;

				for (int i = 0; i < dressPartIds.Length; i++)
				{
					if(curPartID==dressPartIds[i])
					dressP=true;
				}


				if (modelPartsDummy.Length > 0)
				{
					if (modelPartsDummy[curPartID] != null)
					{
						modelPartsDummy[curPartID].SetActive(true);
						// "FillUpdate" and "HideDummy" are passed as method name strings, so
						// renaming those private methods breaks this link.
						modelParts[curPartID].ValueUpdate(0, 1, 0.5f, gameObject, "FillUpdate", "HideDummy");
						
					}
					else if(!dressP)
					{
						modelParts[curPartID].popUp(0, 1, 0.7f);
					}
				}
				else if(!dressP)
				{
					modelParts[curPartID].popUp(0, 1, 0.7f);
				}
				modelParts[curPartID].SetSprite(modelPropsSpr[x], 100, true);
				particles[0].gameObject.SetActive(false);
				particles[0].gameObject.SetActive(true);
				PlayReveal(modelParts[curPartID]);
				if (isSpriteSetMode)
				{
					// Sprites are stored by part index in the static array for levelMode, for
					// GetModelSprites to read in a later scene; an unlisted levelMode stores
					// nothing.
					if (levelMode == "Kitchen")
					{
						CommonManager.dress[curPartID] = modelParts[curPartID].GetSprite();
						print("SetKitch");
					}
					else if (levelMode == "Hospital")
					{
						CommonManager.dress1[curPartID] = modelParts[curPartID].GetSprite();
					}
					else if (levelMode == "BedRoom")
					{
						CommonManager.dress2[curPartID] = modelParts[curPartID].GetSprite();
					}
					else if (levelMode == "BathRoom")
					{
						CommonManager.dress3[curPartID] = modelParts[curPartID].GetSprite();
					}
					else if (levelMode == "PlayGround")
					{
						CommonManager.dress4[curPartID] = modelParts[curPartID].GetSprite();
					}
					else if (levelMode == "PlayRoom")
					{
						CommonManager.dress5[curPartID] = modelParts[curPartID].GetSprite();
					}
					else if (levelMode == "StoryLevel")
					{
						CommonManager.dress6[curPartID] = modelParts[curPartID].GetSprite();
					}
					else if (levelMode == "StoryRoom")
					{
						CommonManager.dress7[curPartID] = modelParts[curPartID].GetSprite();
					}
				}
				// isAdditionlDressup shows the next button after any hit; otherwise every part
				// must be done.
				if (isAdditionlDressup)
				{
					LevelDone();
				}
				else
				{
					LevelDoneCheck();
				}
				
		
			}
				// Every draggable prop goes back to its slot, hit or miss; only the model changes.
				curObj.transform.position = startPos;
		}
	}

	/// <summary>
	/// FillUpdate and HideDummy read curPartID when they run, so they act on whichever part is
	/// current at that time.
	/// </summary>
	private void FillUpdate(float val)
	{
		modelParts[curPartID].FillValue(val);
	}

	void HideDummy()
	{
		// The dummy takes the final sprite before it is hidden.
		modelPartsDummy[curPartID].SetSprite(modelParts[curPartID].GetSprite(),100,false);
		modelPartsDummy[curPartID].SetActive(false);
	}

	void PlayReveal(GameObject obj)
	{		
		revealSnd.Play();
		particles[0].gameObject.SetPosition(obj);
		particles[0].Play();
	}

	public void OnClick(GameObject obj)
	{
		curObj = obj;
		curObjMngr = obj.GetComponent<ObjManager>();
		if (!curObjMngr.isDragable)
		{
			print("On click " + curObjMngr.myID);
		}
	}

	/// <summary>
	/// A part dropped on again is counted once; with 4 parts, the fourth distinct part done calls
	/// LevelDone.
	/// </summary>
	void LevelDoneCheck()
	{
		noOfPartCompleted = 0;
		isPartsCompleted[curPartID] = true;
		for (int i = 0; i < isPartsCompleted.Length; i++)
		{
			if (isPartsCompleted[i])
			{
				noOfPartCompleted++;
			}
		}
		if (noOfPartCompleted >= isPartsCompleted.Length)
		{
			LevelDone();
		}
	}

	void ShowPanel2()
	{
		if (isScrollAvailable)
		{
			panel2S.SetActive(true);
			panel2.SetActive(false);
		}
		else
		{
			panel2S.SetActive(false);
			panel2.SetActive(true);
			panel2.GetComponent<Animator>().SetTrigger("In");
		}
	}

	/// <summary>
	/// The slot list comes from whichever container is active. rewardBtnsParent is moved under that
	/// panel so parked buttons show and hide with it.
	/// </summary>
	void LevelInitiate()
	{
		if (isScrollAvailable)
		{
			panel3PropsImg = new Image[p3ContentPropsCount];
			for (int i = 0; i < panel3PropsImg.Length; i++)
			{
				panel3PropsImg[i] = panel3Content.transform.GetChild(i).GetComponent<Image>();
			}
			scrollable = true;
			rewardBtnsParent.transform.SetParent(panel3S.transform);
		}
		else
		{
			panel3PropsImg = new Image[P3PropsCount];
			print(panel3PropsImg.Length);
			for (int i = 0; i < panel3PropsImg.Length; i++)
			{
				panel3PropsImg[i] = Panel3PropsParent.transform.GetChild(i).GetComponent<Image>();
			}
			rewardBtnsParent.transform.SetParent(panel3.transform);
		}
		rewardBtns = new GameObject[rewardBtnsParent.transform.childCount];
		for (int i = 0; i < rewardBtns.Length; i++)
		{
			rewardBtns[i] = rewardBtnsParent.transform.GetChild(i).gameObject;
		}

		// panel3PropsSpr must be at least as long as modelPropsSpr.
		for (int i = 0; i < modelPropsSpr.Length; i++)
		{
			if (panel3PropsSpr[i] == null)
			{
				panel3PropsSpr[i] = modelPropsSpr[i];
			}
		}
		CommonManager.parentStartY = Panel3PropsParent.transform.localPosition.y;
		// The first four slots go to CommonManager, so the active container needs at least four
		// children.
		CommonManager.Btns = new GameObject[4];
		for (int i = 0; i < CommonManager.Btns.Length; i++)
		{
			CommonManager.Btns[i] = panel3PropsImg[i].gameObject;
		}
		CommonManager.panel3 = panel3;
		CommonManager.resize = Panel3PropsParent;

		if (isSpriteGetMode)
		{
			GetModelSprites();
		}

	}

	/// <summary>
	/// Restores sprites by part index from the levelMode array; null entries keep the current
	/// sprite. modelPartImgs must follow the same order as modelParts in the scene that stored
	/// them.
	/// </summary>
	void GetModelSprites()
	{
		print("Spr Get");
		for (int i = 0; i < modelPartImgs.Length; i++)
		{
			print("Spr Get2");
			if (levelMode == "Kitchen")
			{
				print("Spr Get3");
				if (CommonManager.dress[i] != null)
				{
					print("Spr Get4");
					modelPartImgs[i].sprite = CommonManager.dress[i];
					print("Spr Get5");
				}
			}
			else if (levelMode == "Hospital")
			{
				if (CommonManager.dress1[i] != null)
				{
					modelPartImgs[i].sprite = CommonManager.dress1[i];
						print("Spr Get");
				}
			}
			else if (levelMode == "BedRoom")
			{
				if (CommonManager.dress2[i] != null)
				{
					modelPartImgs[i].sprite = CommonManager.dress2[i];
						print("Spr Get");
				}
			}
			else if (levelMode == "BathRoom")
			{
				if (CommonManager.dress3[i] != null)
				{
					modelPartImgs[i].sprite = CommonManager.dress3[i];
						print("Spr Get");

				}
			}
			else if (levelMode == "PlayGround")
			{
				if (CommonManager.dress4[i] != null)
				{
					modelPartImgs[i].sprite = CommonManager.dress4[i];
						print("Spr Get");

				}
			}
			else if (levelMode == "PlayRoom")
			{
				if (CommonManager.dress5[i] != null)
				{
					modelPartImgs[i].sprite = CommonManager.dress5[i];
						print("Spr Get");

				}
			}
			else if (levelMode == "StoryLevel")
			{
				if (CommonManager.dress6[i] != null)
				{
					modelPartImgs[i].sprite = CommonManager.dress6[i];
						print("Spr Get");

				}
			}
			else if (levelMode == "StoryRoom")
			{
				if (CommonManager.dress7[i] != null)
				{
					modelPartImgs[i].sprite = CommonManager.dress7[i];
						print("Spr Get");

				}
			}
		}
	}

	void LevelDone()
	{
		nextBtn.SetActive(true);
	}

	/// <summary>
	/// Both paged panels get "Out", so their Animators must exist even in scroll mode. OnComplete
	/// is invoked after the object may have been deactivated by isLastHide.
	/// </summary>
	public void LevelFinished()
	{
		btnSnd.Play();
		finishSnd.Play();
		panel2.GetComponent<Animator>().SetTrigger("Out");
		panel3.GetComponent<Animator>().SetTrigger("Out");

		gameObject.EnableDrag(false);
		if (isLastHide)
			gameObject.SetActive(false);

		OnComplete.Invoke();
		if(isRuntimeObjCreateMode)
		{
			CommonManager.objCount = modelParts[runtimeObjPartId].Length();
			for (int i = 0; i < CommonManager.objCount; i++)
			{
				
			}
		}


	}

	/// <summary>
	/// Hides the done button and slides both paged panels out without finishing the level.
	/// </summary>
	public void HidePanels()
	{
		btnSnd.Play();
		doneBtn.SetActive(false);
		panel2.GetComponent<Animator>().SetTrigger("Out");
		panel3.GetComponent<Animator>().SetTrigger("Out");
	}

	/// <summary>
	/// Shows the end buttons and, if it was found at Start, the house ad object.
	/// </summary>
	public void LevelFinished1()
	{

		nextBtn.SetActive(true);

		if (hAd != null)
		{
			hAd.SetActive(true);
		}
		moreBtn.SetActive(true);
	}
}
