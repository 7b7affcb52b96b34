/*
 * Locks reward items behind rewarded video ads unless GAME_UNLOCK is 1. Start makes one lock
 * button per non-null reward object and stores an all-"0" status string under the scene name, then
 * styles the two ad popups. checkReward reads that string one character per reward and shows a
 * lock and disables dragging where the character is not "1". rewardAdClick records the pressed
 * button, closeAndPlayAd starts the video, and onVideoComplete unlocks that reward and writes the
 * string back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class RewardManager : MonoBehaviour
{

    public GameObject[] rewardBtns, rewardObjs;
    public GameObject curRewardBtn, adPop1, adPop2, RewardBtnD;
    public string rewardName, rewardDefault;
    int rewardLength, curRewardId, sInd;
    public ParticleSystem rewardPart;

    bool isAvailable;
    string[] levelsComplete;
    public bool isTesting, resetAll, rewardOnStart, alignWithObj;

    /// <summary>
    /// Only PokeBowl1 is listed; there, button 0 gets scale 1.2 and the other buttons get 0.4.
    /// </summary>
    string[] levelsAvoided = new string[]{"PokeBowl1"};
    /// <summary>
    /// Scenes whose two ad popups are scaled to 0.76 instead of 1.
    /// </summary>
    string[] AdPanelAvoided = new string[]{"Cupcake1","FullBreakfast","Waffles3", "Easter2", "Spaghetti6","GrilledCheeseSandwich3","Bonbons4","Croissant6","Pancakes3", "PumkinPie5","Macaroni6","Pizza3","Sushi2", "HotDog3", "Milkshake2", "Cake4", "IceCream3", "Omelette4"};

    public UnityEngine.Rect BtnOffset;

    public float rewardBtnSize = 1f;

    void Awake()
    {

    }

    void Start()
    {
        if (PlayerPrefs.GetInt("GAME_UNLOCK", 0) == 1)
        {
            gameObject.SetActive(false);
            return;
        }

        // Buttons pair with rewardObjs by index from 0, so the non-null entries must come first.
        // {A, null, B} gives two buttons, and the second pairs with the null entry.
        int tafa = 0;
        for (int i = 0; i < rewardObjs.Length; i++)
        {
            if (rewardObjs[i] != null)
            {
                tafa++;
            }
        }

        rewardName = SceneManager.GetActiveScene().name;

        rewardLength = tafa;
        rewardBtns = new GameObject[rewardLength];

        for (int i = 0; i < rewardLength; i++)
        {
            GameObject obj = CommonManager.CreateGameObject(RewardBtnD, RewardBtnD.GetSprite(),RewardBtnD.GetPosition(), transform, 100f);

            rewardBtns[i] = obj;
        }
        rewardDefault = string.Empty;

        bool avoided = false;
        for (int j = 0; j < levelsAvoided.Length; j++)
        {
            if (levelsAvoided[j] == rewardName)
            {
                avoided = true;
            }
        }
        
       
        for (int i = 0; i < rewardLength; i++)
        {
            rewardDefault += "0";
            // rewardAdClick parses the index after the dash, so "RewardBtn-2" unlocks reward 2.
            rewardBtns[i].name = "RewardBtn-" + i;

            if (alignWithObj)
            {
                rewardBtns[i].transform.SetParent(rewardObjs[i].transform.parent);
                rewardBtns[i].SetPosition(rewardObjs[i]);
                if(avoided)
                {
                    if (rewardName == "PokeBowl1" && i > 0)
                    {
                        rewardBtns[i].SetScale(0.4f);
                    }
                    else
                    {
                        rewardBtns[i].SetScale(1.2f);
                    }
                }
                else
                {
                    rewardBtns[i].SetScale(0.4f);
                }
                // SetNativeSize resizes the button to its sprite's pixel size, and the scale set
                // above then applies on top of that size.
                rewardBtns[i].GetComponent<Image>().SetNativeSize();
            }




        }
        levelsComplete = new string[rewardLength];


        if (resetAll)
        {
            // Clears every PlayerPrefs key, including other scenes' reward strings.
            PlayerPrefs.DeleteAll();
        }

        if (isTesting)
        {
            isAvailable = true;
        }

        // GetString returns an empty string for a missing key, so a first visit stores the
        // default; three rewards give "000".
        if (PlayerPrefs.GetString(rewardName) == string.Empty)
        {
            PlayerPrefs.SetString(rewardName, rewardDefault);
        }

        // checkReward runs only here, so without rewardOnStart the buttons and drag states stay as
        // created.
        if (rewardOnStart)
        {
            checkReward();
        }

        RewardBtnD.SetActive(false);
        ////////////ad panel checker

        bool ad = false;
        for (int j = 0; j < AdPanelAvoided.Length; j++)
        {
            if (AdPanelAvoided[j] == rewardName)
            {
                ad = true;
            }
        }

        if (ad)
        {
            adPop1.SetScale(0.76f);
            adPop2.SetScale(0.76f);
        }
        else
        {
            adPop1.SetScale(1f);
            adPop2.SetScale(1f);
            
        }


        adPop1.GetComponent<Image>().SetNativeSize();
        adPop2.GetComponent<Image>().SetNativeSize();

        // Depends on child order: each popup needs at least three children, and the third must
        // hold a Text with an Outline.
        adPop1.transform.GetChild(1).gameObject.SetActive(false);
        adPop2.transform.GetChild(0).gameObject.SetActive(false);



        /////////ad text

        adPop1.transform.GetChild(2).gameObject.GetComponent<Text>().text = "Do you want to watch a video\nto unlock this item?";
        adPop1.transform.GetChild(2).GetComponent<Outline>().enabled = false;
        adPop1.transform.GetChild(2).gameObject.AddComponent<Shadow>();
        adPop1.transform.GetChild(2).gameObject.GetComponent<Text>().color = new Color32(229, 249, 000, 255);

        adPop2.transform.GetChild(2).gameObject.GetComponent<Text>().text = "Sorry, no video available.\nPlease try again later.";
        adPop2.transform.GetChild(2).GetComponent<Outline>().enabled = false;
        adPop2.transform.GetChild(2).gameObject.AddComponent<Shadow>();
        adPop2.transform.GetChild(2).gameObject.GetComponent<Text>().color = new Color32(229, 249, 000, 255);


        // Resources.Load returns null when no asset has this name, and the as cast gives null for
        // an asset that is not a font.
        adPop1.transform.GetChild(2).gameObject.GetComponent<Text>().font = Resources.Load("PTF75F") as Font;
        adPop2.transform.GetChild(2).gameObject.GetComponent<Text>().font = Resources.Load("PTF75F") as Font;
    }


    void checkReward()
    {
        if (PlayerPrefs.GetInt("GAME_UNLOCK", 0) == 0)
        {
            string levelStat = PlayerPrefs.GetString(rewardName);
            if (isTesting)
            {
                print("Start Check: " + levelStat);
            }
            for (int i = 0; i < levelsComplete.Length; i++)
            {
                // A stored string shorter than the reward count is padded with "0": stored "1"
                // with three rewards gives {"1","0","0"}.
                levelsComplete[i] = i < levelStat.Length ? levelStat[i].ToString() : "0";
            }
            for (int i = 0; i < levelsComplete.Length; i++)
            {
                if (levelsComplete[i] == "1")
                {
                    rewardBtns[i].SetActive(false);
                    rewardObjs[i].EnableDrag(true);
                }
                else
                {
                    rewardBtns[i].SetActive(true);
                    rewardObjs[i].EnableDrag(false);
                }
            }
        }
    }
    public void rewardAdClick(GameObject rew)
    {
        if (VideoAdHandler.Instance.IsRewardedVideoAvailable())
        {
            adPop1.SetActive(true);
            string[] rName = rew.name.Split('-');
            // Saved for onVideoComplete, which unlocks the reward at this index.
            curRewardId = int.Parse(rName[1]);
            curRewardBtn = rew;
        }
        else
        {
            // With no video ready, another video is requested and adPop2 shows the unavailable
            // message.
            ChiefMediationHandler.Instance.RequestRewardBasedVideo();
            	adPop2.SetActive(true);
        }
    }

    public void closeAndPlayAd()
    {
        adPop1.SetActive(false);
        if (!isTesting)
        {

            // In testing mode no video plays, so this path never reaches onVideoComplete.
            VideoAdHandler.Instance.ShowRewardVideo(onVideoComplete);

        }
    }

    public void videoAvailable(System.EventArgs tag)
    {
        isAvailable = true;
    }

    public void onVideoComplete()
    {
        Debug.Log("Got Reward Call from Ads");
        Debug.Log("Rewarding Method Started");

        curRewardBtn.VisibleObj(false);
        rewardPart.gameObject.SetPosition(curRewardBtn);
        rewardPart.Play();
        rewardObjs[curRewardId].EnableDrag(true);
        levelsComplete[curRewardId] = "1";
        string reward = string.Empty;
        string levelStat = PlayerPrefs.GetString(rewardName);
        for (int i = 0; i < levelsComplete.Length; i++)
        {
            // Entries filled by checkReward are used as they are. A null entry, left when
            // checkReward never ran, falls back to the stored character or "0". For example,
            // stored "010" with only reward 0 set gives "110".
            reward += levelsComplete[i] ?? (i < levelStat.Length ? levelStat[i].ToString() : "0");
        }
        PlayerPrefs.SetString(rewardName, reward);


        if (isTesting)
        {
            print("End Check: " + reward);
        }


        Debug.Log("Rewarding Method Ended");
    }
}
