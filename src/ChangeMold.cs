/*
 * Keeps the cupcake preview in step with the player's choices. Each sprite change is copied onto
 * every listed Image and passed to AddToCupcake for storage. SetDough picks which of three dough
 * sets (round, square, heart) the later calls act on. ActivateNextDough then reveals that set's
 * pieces one per call, FadeIn shows the baked versions and FadeOut fades the raw ones. SetDough
 * must run first, because a null or unknown type matches no case.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeMold : MonoBehaviour
{
    [SerializeField]
    private Image[] molds;
    [SerializeField]
    private Image[] glazings;
    [SerializeField]
    private Image[] frostings;

    public GameObject[] roundDough;
    public Fade[] roundDoughBaked;
    public GameObject[] squareDough;
    public Fade[] squareDoughBaked;
    public GameObject[] heartDough;
    public Fade[] heartDoughBaked;

    public GameObject[] glazingObjects;
    public GameObject[] frostingObjects;

    public AddToCupcake addToCupcake;

    /// <summary>
    /// Index of the next dough piece to reveal. It only ever grows and is shared by all three dough
    /// arrays.
    /// </summary>
    private int counter;

    private string doughType;

    public void ChangeMolds(Sprite newImage)
    {
        for (int i = 0; i < molds.Length; i++)
        {
            molds[i].sprite = newImage;
        }
        addToCupcake.AddImage(newImage);
    }

    public void ChangeGlazing(Sprite newImage)
    {
        for (int i = 0; i < glazings.Length; i++)
        {
            glazings[i].sprite = newImage;
            // glazingObjects is indexed in step with glazings, so it needs at least as many
            // entries; the same holds for frostingObjects below.
            glazingObjects[i].SetActive(true);
        }
        addToCupcake.AddGlazing(newImage);
    }

    public void ChangeFrosting(Sprite newImage)
    {
        for (int i = 0; i < frostings.Length; i++)
        {
            frostings[i].sprite = newImage;
            frostingObjects[i].SetActive(true);
        }
        addToCupcake.AddFrosting(newImage);
    }

    public void SetDough(string type)
    {
        doughType = type;
        addToCupcake.SetType(type);
    }

    public void ActivateNextDough()
    {
        switch (doughType)
        {
            case "round":
                roundDough[counter].SetActive(true);
                break;
            case "square":
                squareDough[counter].SetActive(true);
                break;
            case "heart":
                heartDough[counter].SetActive(true);
                break;
        }
        // Advances even when doughType matches no case, so such a call still uses up a slot. Calls
        // must not outnumber the chosen dough array's length.
        counter++;
    }

    public void FadeIn()
    {
        switch (doughType)
        {
            case "round":
                for (int i = 0; i < roundDoughBaked.Length; i++)
                {
                    roundDoughBaked[i].FadeIn();
                }

                break;
            case "square":
                for (int i = 0; i < squareDoughBaked.Length; i++)
                {
                    squareDoughBaked[i].FadeIn();
                }

                break;
            case "heart":
                for (int i = 0; i < heartDoughBaked.Length; i++)
                {
                    heartDoughBaked[i].FadeIn();
                }

                break;
        }
    }

    /// <summary>
    /// Unlike FadeIn, which uses the baked Fade arrays, this fetches Fade from each raw dough
    /// object, so every one of them needs that component.
    /// </summary>
    public void FadeOut()
    {
        switch (doughType)
        {
            case "round":
                for (int i = 0; i < roundDough.Length; i++)
                {
                    roundDough[i].GetComponent<Fade>().FadeOut();
                }
                break;
            case "square":
                for (int i = 0; i < squareDough.Length; i++)
                {
                    squareDough[i].GetComponent<Fade>().FadeOut();
                }

                break;
            case "heart":
                for (int i = 0; i < heartDough.Length; i++)
                {
                    heartDough[i].GetComponent<Fade>().FadeOut();
                }

                break;
        }
    }
}
