/*
 * Runs a drag-into-bowl ingredient sequence. A drop counts only if it is the asked item and lands
 * within 3 of the bowl; the next item is offered once that item's AnimTime has passed. Items come
 * in sets sized by ItemSeperator, and the counters curCount, startIndx, endIndx and setCount are
 * shared across these steps. Finishing the last set hides its items and invokes OnComplete, and
 * levelName switches per-level sounds and plate handling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class MixingManager : MonoBehaviour
{

    public AudioSource revealSnd, finishSnd;
    public AudioSource[] mixSounds;
    public GameObject[] groups;
    public GameObject[] TableItems, BowlItems, BowlItemsAnim, DragItems, Arrow;
    public GameObject AD, nextBtn, doneBtn, Dummyplate, Frynextbtn, moreBtn, MixPart, Bowl, HandArrow, curObj, Panel;
    public ParticleSystem rewP;

    public int MixingToolID = 5;
    public string skipObjects;
    /// <summary>
    /// Sizes of consecutive item sets; when empty, all TableItems form one set. With {3,2}, items 0
    /// to 2 form the first set and items 3 and 4 the second.
    /// </summary>
    public int[] ItemSeperator;


    public string levelName;

    public bool isOnStart = true, isWorking, isSkipped, isCustomMode;
    public int curDragID, askID, endIndx, setCount, startIndx;
    float dist, popSpeed = 1f;
    public float[] AnimTime;
    public UnityEvent OnComplete;

    public UnityEvent[] CustomEvent;

    int curCount;
    Vector3 Pos;
    void Start()
    {
        if (levelName == "steak")
        {
            Dummyplate.SetActive(false);
        }


        for (int i = 0; i < TableItems.Length; i++)
        {
            // The index is stored as the name so BeginDragItems can parse it back. BowlItems and
            // BowlItemsAnim need at least this many entries, though BowlItemsAnim entries may be
            // null.
            TableItems[i].name = i.ToString();
            TableItems[i].SetScale(0);
            TableItems[i].EnableDrag(false);
            BowlItems[i].SetActive(false);
            if (BowlItemsAnim[i] != null)
            {
                BowlItemsAnim[i].SetActive(false);
            }
        }

        if (isOnStart)
        {
            Invoke("InitLevel", 1f);
        }
    }

    public void InitLevel()
    {

        endIndx = TableItems.Length;
        if (levelName == "steak")
        {
            Dummyplate.SetActive(true);
            Dummyplate.popUp(0f, 1f, 1f);
        }
        if (ItemSeperator.Length > 0)
        {

            // The first entry is read as a count, so with {3,2} endIndx becomes 3 and only items 0
            // to 2 pop up here.
            endIndx = ItemSeperator[setCount];
        }

        for (int i = 0; i < endIndx; i++)
        {
            TableItems[i].popUp(0, 1, popSpeed);
        }
        ShowNextItem();
    }


    void ShowNextItem()
    {
        isSkipped = false;
        if (curCount < endIndx)
        {
            TableItems[curCount].EnableDrag(true);
            HandArrow.arrowhandAnim(TableItems[curCount], Bowl, 1f);
            askID = curCount;

            // Each character is parsed as one digit, so only indices 0 to 9 can be listed, and a
            // non-digit character throws FormatException. A skipped item still counts but shows no
            // BowlItems fade.
            for (int i = 0; i < skipObjects.Length; i++)
            {
                if (askID == int.Parse(skipObjects[i].ToString()))
                {
                    isSkipped = true;
                }
            }


        }
        else
        {
            checkLevelEnd();
        }
    }

    public void BeginDragItems(GameObject obj)
    {
        HandArrow.HideHand();
        // Relies on the name set in Start. DragItems needs an entry at this index, and a null
        // entry means the table item itself is dragged.
        curDragID = int.Parse(obj.name);

        if (DragItems[curDragID] != null)
        {
            curObj = DragItems[curDragID];
            curObj.SetActive(true);
        }
        else { curObj = obj; }

        curObj.transform.SetAsLastSibling();
        Pos = curObj.GetPosition();
    }


    public void onDragItems()
    {
        curObj.getMousePosition();
    }

    public void DropItems()
    {
        dist = curObj.getDistance(Bowl);
        print(askID + "-" + curDragID);
        // Dropping the wrong item, or dropping one 3 or more away, counts nothing: the item stays
        // draggable and returns to Pos.
        if (dist < 3f && askID == curDragID)
        {
            curCount++;
            curObj.EnableDrag(false);
            curObj.SetActive(false);

            if (levelName == "steak")
            {
                if (curDragID == 1)
                {
                    TableItems[curDragID].SetActive(false);

                }
            }

            DoRequiredAnim(curDragID);

        }
        curObj.SetPosition(Pos);
    }

    void DoRequiredAnim(int n)
    {
        if (!isSkipped)
        {
            BowlItems[n].SetActive(true);
            BowlItems[n].FadeTo(0f, 1, AnimTime[n]);
        }

        if (BowlItemsAnim[n] != null)
        {
            BowlItemsAnim[n].SetActive(true);
        }

        // Both calls wait for this item's AnimTime, so the next item is not offered before the
        // bowl animation ends.
        Invoke("resetTool", AnimTime[n]);
        Invoke("ShowNextItem", AnimTime[n]);

        // Dropping the item at MixingToolID also starts mixing.
        if (MixingToolID == n)
        {
            StartMixing();
        }

        // G1 needs at least four mixSounds and G2 at least three. The G2 water sound starts 0.2
        // seconds late through waterSnd.
        if (levelName == "G1")
        {
            if (n == 0 || n == 2 || n == 3)
            {


                mixSounds[0].Play();
            }
            else if (n == 4)
            {


                mixSounds[2].Play();
            }
            else if (n == 1)
            {


                mixSounds[3].Play();
            }
        }

        if (levelName == "G2")
        {
            if (n == 4 || n == 1 || n == 2 || n == 3 || n == 5)
            {


                mixSounds[0].Play();
            }
            else if (n == 0)
            {
                Invoke("waterSnd", 0.2f);

            }
            else if (n == 6)
            {


                mixSounds[2].Play();
            }
        }


    }
    void waterSnd()
    {
        mixSounds[1].Play();
    }
    void resetTool()
    {
        for (int i = 0; i < mixSounds.Length; i++)
        {
            mixSounds[i].Stop();
        }

        // Puts the item back on the table, except steak item 1, which DropItems hid and which
        // stays hidden.
        BowlItems[curDragID].SetActive(true);
        if (curDragID != 1 && levelName == "steak")
        {
            TableItems[curDragID].SetActive(true);

        }
        else if (levelName != "steak")
        {
            TableItems[curDragID].SetActive(true);
        }

        if (BowlItemsAnim[curDragID] != null)
        {
            BowlItemsAnim[curDragID].SetActive(false);
        }
    }
    void checkLevelEnd()
    {
        setCount++;
        if (setCount < ItemSeperator.Length)
            {
                // Indexed by the set just finished. GetPersistentEventCount counts only listeners
                // assigned in the Inspector, so listeners added in code do not pause the flow.
                if(isCustomMode&&CustomEvent[setCount-1].GetPersistentEventCount()>0)
                {
                    CustomEvent[setCount-1].Invoke();
                    
                }

                print((endIndx-ItemSeperator[setCount - 1])+" / "+(ItemSeperator[setCount - 1]+(endIndx-ItemSeperator[setCount - 1])));

                // This range is the set just finished: with {3,2}, setCount is 1 and endIndx is 3,
                // so items 0 to 2 shrink away.
                for (int i = endIndx-ItemSeperator[setCount - 1]; i < ItemSeperator[setCount - 1]+(endIndx-ItemSeperator[setCount - 1]); i++)
                {
                TableItems[i].popUp(1, 0, popSpeed);
                }

                // Pops up the next set. In custom mode with a persistent listener, the items are
                // deactivated instead and wait for ProceedOncustomEvent.
                for (int i = endIndx; i < endIndx+ItemSeperator[setCount]; i++)
                {
                    if (isCustomMode)
                    {
                        TableItems[i].SetActive(false);

                        if(CustomEvent[setCount-1].GetPersistentEventCount()<=0)
                        {
                        TableItems[i].popUp(0, 1, popSpeed);
                        }
                    }

                    if (!isCustomMode)
                    {
                        TableItems[i].popUp(0, 1, popSpeed);
                    }

                }



            if (!isCustomMode)
            {
                startIndx = endIndx;
                endIndx += ItemSeperator[setCount];
                ShowNextItem();
            }else
            {


                // With a persistent listener the counters stay put until ProceedOncustomEvent is
                // called.
                if(CustomEvent[setCount-1].GetPersistentEventCount()<=0)
                {
                startIndx = endIndx;
                endIndx += ItemSeperator[setCount];
                ShowNextItem();
                }

            }
            }
            else
            {
             
                    // Reached after the last set, or at once when ItemSeperator is empty, since
                    // setCount 1 is not below 0. In the steak level the plate shrinks too.
                    for(int i=startIndx;i<endIndx;i++)
                    {
                        TableItems[i].popUp(1, 0,popSpeed);
                        if(levelName=="steak")
                        {
                            if(i==1)
                            {
                                Dummyplate.popUp(1,0,popSpeed);
                            }
                        }
                    }
                         OnComplete.Invoke();

            }
        


    }
    /// <summary>
    /// Performs the advance that custom mode held back: it shows the next set, moves both indices
    /// on by its size and asks for its first item.
    /// </summary>
    public void ProceedOncustomEvent()
    {
         for(int i=endIndx;i<endIndx+ItemSeperator[setCount];i++)
                {

                    TableItems[i].popUp(0, 1, popSpeed);
                }

                startIndx = endIndx;
                endIndx += ItemSeperator[setCount];
        ShowNextItem();
    }

    public void hideObjAndShowPanel()
    {
        Panel.SetActive(true);
    }

    void StartMixing()
    {
        for (int i = 0; i < MixingToolID; i++)
        {
            BowlItems[i].FadeTo(1, 0, 3f);
        }

        MixPart.SetActive(true);

    }


    public void DishCooked()
    {
        print("Dish Cooked");
    }


    public void ShowFinalGroup()
    {
        print("t7ygytguyhbuyfg5rd");
        groups.Active(false);
        groups[1].SetActive(true);
        groups[1].SetScale(0.5f);
        groups[1].scaleTo(1, 1, 1f, 2, this.gameObject, "LevelEnd");
        doneBtn.SetActive(false);

    }
    public void ShowDoneBtn()
    {
        doneBtn.SetActive(true);
        finishSnd.Play();
        print("ccc");

    }

    void PlayReveal(GameObject obj)
    {
        revealSnd.Play();
        rewP.gameObject.SetPosition(obj);
        rewP.Play();

    }
    public void LevelEnd()
    {

        if (AD != null)
        {
            AD.SetActive(true);

        }
        if (moreBtn != null)
        {

            moreBtn.SetActive(true);
        }
        nextBtn.SetActive(true);
        finishSnd.Play();
    }


}
