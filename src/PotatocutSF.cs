/*
 * Drag handling for a potato-plating step. On Start, Plate1 pops up with a hand hint. A drag
 * records the object's start position and an id parsed from its name. Dropping id 0 within
 * distance 2 of PotataeonPlate1 shows the plated potato, hides the dragged one and brings up the
 * slicer. The dragged object is always returned to its start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PotatocutSF : MonoBehaviour
{
    public GameObject Plate1;
    public GameObject Plate2;
    public GameObject PotataeonPlate1;
    public GameObject Hand;

    public GameObject slicer;
    public GameObject Knife;
    public GameObject RunSlicer;
    public GameObject RunKnife;
    public GameObject[] Arrows;
    public Sprite[] potatoPeelSpr;

    Vector3 Pos;
    GameObject CurDragObj;
    int curDragId;
    int peelCount;

    void Start()
    {
        Plate1.popUp(0, 1, 0.75f);
        Hand.arrowhandAnim(Plate1, PotataeonPlate1, 1.5f);
    }

    public void BeginDrag(GameObject obj)
    {
        CurDragObj = obj;
        Pos = obj.GetPosition();
        // The id is the text after the first '-', so "Potato-0" gives 0. A name with no dash or no
        // number throws.
        curDragId = int.Parse(obj.name.Split('-')[1]);
        Hand.HideHand();
    }

    public void OnDrag()
    {
        CurDragObj.getMousePosition();
    }

    public void EndDrag()
    {
        float dst = 0;
        if (curDragId == 0)
        {
            dst = CurDragObj.getDistance(PotataeonPlate1);
            if (dst < 2)
            {
                PotataeonPlate1.SetActive(true);
                CurDragObj.SetActive(false);
                Plate1.popUp(1, 0, 1);
                slicer.popUp(0, 1, 0.75f);
            }
        }

        // Runs on success too, where the object has already been hidden.
        CurDragObj.SetPosition(Pos);

    }

    public void ClickOnTools(int n)
    {
        if (n == 0)
        {
            slicer.SetActive(false);
        }
    }

    public void BeginDragTools(int n)
    {
        // Overwrites the same Pos field that BeginDrag uses, whatever n is.
        Pos = RunSlicer.GetPosition();
    }

    public void OnDragTools(int n)
    {

    }

    public void EndDragTools(int n)
    {

    }


}
