/*
 * Shared static state and helpers for the game's scenes: sprite arrays, progress counters, sound
 * flags and the button layout fields all live here as statics, so every scene reads and writes the
 * same values. The helpers shuffle indices, size UI Images from their sprites, spawn sprite
 * objects, and break a coin total into denomination objects. Coin totals and per-level completion
 * strings are kept in PlayerPrefs. The button layout needs Btns, panel3, resize and parentStartY
 * set before checkHeight is called; checkHeight shrinks the buttons until they fit and then calls
 * setPosition.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CommonManager : MonoBehaviour
{

    public static Sprite[] dress = new Sprite[15];
    public static Sprite[] dress1 = new Sprite[15];
    public static Sprite[] dress2 = new Sprite[15];
    public static Sprite[] dress3 = new Sprite[15];
    public static Sprite[] dress4 = new Sprite[15];
    public static Sprite[] dress5 = new Sprite[15];
    public static Sprite[] dress6 = new Sprite[15];
    public static Sprite[] dress7 = new Sprite[15];
    public static string[] levelsComplete;
    public static int[] levelCoin = new int[] { 25, 30, 10, 50, 15, 100, 20, 20, 5, 5, 10 };
    public static int curCharId = 0;
    public static int curLevel = -1;
    public static int objCount = 0;
    public static int curCoinCounter = 0;
    public static int curMenu = 0;
    public static int currentPage = 0;
    public static bool musicStat = true;
    public static bool bgStat = true;
    public static bool IsCharFreeze = false;

    public static GameObject panel3;
    public static GameObject resize;

    public static GameObject[] Btns;
    /// <summary>
    /// Holds one cached rect per button, so checkHeight works only while Btns has at most four
    /// entries.
    /// </summary>
    public static Rect[] pos = new Rect[4];
    public static Sprite[] panel3props;
    public static float btnHeight;
    public static float btnSpace;
    public static float parentStartY;
    public static bool isClaimed;

    
    #region [CommonMgrStuff]

    /// <summary>
    /// Fills ary[0..maxN) in place with a random order of 0..maxN-1 by drawing without replacement,
    /// so ary must be at least maxN long. For maxN=3, drawing r=1 from {0,1,2} gives ary[0]=1 and
    /// leaves {0,2}. With maxN of 0 the array comes back unchanged.
    /// </summary>
    public static int[] GenerateRandArray1(int[] ary, int maxN)
    {
        int r = 0;
        List<int> lst = new List<int>();

        for (int i = 0; i < maxN; i++)
        {
            lst.Add(i);
        }

        for (int i = 0; i < maxN; i++)
        {
            r = UnityEngine.Random.Range(0, lst.Count);
            ary[i] = lst[r];
            lst.RemoveAt(r);
        }

        return ary;
    }
    #endregion [CommonMgrStuff]


    #region [SetSprite]

    /// <summary>
    /// The size is the sprite's world-unit bounds times ratio, so a sprite 2.56 units wide becomes
    /// 256 wide at the default ratio. The object needs both an Image and a RectTransform.
    /// </summary>
    public static GameObject SetSprite(GameObject obj, Sprite spr, float ratio = 100)
    {
        float width = 0, height = 0;

        obj.GetComponent<Image>().sprite = spr;
        width = spr.bounds.size.x * ratio;
        height = spr.bounds.size.y * ratio;
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        return obj;
    }

    #endregion [SetSprite]

    #region [CreateGameObject]
    /// <summary>
    /// Passing an int as the fifth argument binds to itemID here, not to ratio in the next
    /// overload. The prefab must carry an ObjManager.
    /// </summary>
    public static GameObject CreateGameObject(GameObject obj, Sprite spr, Vector3 pos, Transform parentObj, int itemID = 0, float ratio = 100, int groupID = 0)
    {
        GameObject newObj = Instantiate(obj, pos, Quaternion.identity);
        // SetParent keeps the world position given in pos, and the scale is then set again from
        // the prefab.
        newObj.transform.SetParent(parentObj);
        newObj.transform.localScale = obj.GetScale();
        ObjManager ObjManager = newObj.GetComponent<ObjManager>();
        ObjManager.myID = itemID;
        ObjManager.myGroup = groupID;
        // The object's name is its item value, so lookups by name find the value.
        newObj.name = itemID.ToString();
        newObj.SetActive(true);
        return SetSprite(newObj, spr, ratio);
    }

    public static GameObject CreateGameObject(GameObject obj, Sprite spr, Vector3 pos, Transform parentObj, float ratio = 100)
    {
        GameObject newObj = Instantiate(obj, pos, Quaternion.identity);
        newObj.transform.SetParent(parentObj);

        
        newObj.transform.localScale = obj.GetScale();

        
        newObj.SetActive(true);
        return SetSprite(newObj, spr, ratio);
    }

    public static GameObject CreateGameObject(GameObject obj, Vector3 pos, Transform parentObj, float ratio = 100)
    {
        GameObject newObj = Instantiate(obj, pos, Quaternion.identity);
        newObj.transform.SetParent(parentObj);
        newObj.transform.localScale = obj.GetScale();

       
        newObj.SetActive(true);
        return newObj;
    }

    /// <summary>
    /// Works greedily from the last denomination down, so moneyVal is read as ascending. For 35
    /// with {1,5,10,25} it spawns one 25 and one 10. Each object's group is its denomination index.
    /// Any amount smaller than the lowest denomination is left unspawned.
    /// </summary>
    public static GameObject[] GenerateMoney(int totalValue, GameObject runTimeObj, Sprite[] moneySprs, int[] moneyVal, Transform parentObj, float spriteRatio = 100)
    {
        List<GameObject> lst = new List<GameObject>();
        for (int i = moneyVal.Length - 1; i >= 0; i--)
        {

            if (totalValue <= 0)
                break;

            while (totalValue >= moneyVal[i])
            {
                totalValue -= moneyVal[i];
                Vector3 Pos = parentObj.transform.position;
                // The integer Range excludes its upper bound, so each offset is -1, 0 or 1 around
                // the parent.
                int x = UnityEngine.Random.Range(-1, 2);
                int y = UnityEngine.Random.Range(-1, 2);
                Pos = new Vector3(Pos.x + x, Pos.y + y, Pos.z);
                lst.Add(CreateGameObject(runTimeObj, moneySprs[i], Pos, parentObj, moneyVal[i], spriteRatio, i));
            }
        }
        return lst.ToArray();
    }
    #endregion [CreateGameObject]

    #region [EyeControl]
    /// <summary>
    /// Plays the state only when layer 0 is not already in it, so calling this every frame does not
    /// restart the clip.
    /// </summary>
    public static Animator EyeControl(Animator ac, string stateName)
    {
        if (ac.GetCurrentAnimatorStateInfo(0).IsName(stateName))
        { }
        else
        {
            ac.Play(stateName);
        }
        return ac;
    }
    #endregion [EyeControl]


    #region [CoinCountPref]
    /// <summary>
    /// Reads, changes and writes the "CoinCount" key, which starts at 0 when it is absent.
    /// RemoveCoins does the same with a subtraction.
    /// </summary>
    public static void AddCoins(int n)
    {
        int coinVal = PlayerPrefs.GetInt("CoinCount", 0);
        coinVal += n;
        PlayerPrefs.SetInt("CoinCount", coinVal);
    }

    public static void RemoveCoins(int n)
    {
        int coinVal = PlayerPrefs.GetInt("CoinCount", 0);
        coinVal -= n;
        PlayerPrefs.SetInt("CoinCount", coinVal);
    }
    #endregion [CoinCountPref]

    #region [UpdateLevels]
    /// <summary>
    /// Progress is stored as one character per level. The call sets character n to '1', so "0100"
    /// with n=2 becomes "0110". n must be below the stored length. A missing key reads as an empty
    /// string. The static levelsComplete is replaced as a side effect.
    /// </summary>
    public static void UpdateLevels(string levelName, int n)
    {
        string str = PlayerPrefs.GetString(levelName);
        levelsComplete = new string[str.Length];
        for (int i = 0; i < str.Length; i++)
        {
            levelsComplete[i] = str[i].ToString();
        }
        levelsComplete[n] = "1";

        str = string.Empty;
        for (int i = 0; i < levelsComplete.Length; i++)
        {
            str = str + levelsComplete[i];
        }

        PlayerPrefs.SetString(levelName, str);
        print("STR " + str);
    }

    /// <summary>
    /// Appends levelCount '0' characters and keeps the existing ones, so "01" with 3 becomes
    /// "01000".
    /// </summary>
    public static void AddLevels(string levelName, int levelCount)
    {
        string str = PlayerPrefs.GetString(levelName);
        levelsComplete = new string[str.Length + levelCount];

        for (int i = 0; i < levelsComplete.Length; i++)
        {
            if (i < str.Length)
            {
                levelsComplete[i] = str[i].ToString();
            }
            else
            {
                levelsComplete[i] = "0";
            }
        }

        str = string.Empty;
        for (int i = 0; i < levelsComplete.Length; i++)
        {
            str = str + levelsComplete[i];
        }

        PlayerPrefs.SetString(levelName, str);
        print("Add Level str " + str);
    }
    #endregion [UpdateLevels]

    #region [SetSpriteGrid]
    /// <summary>
    /// Fixes the width at 130 and derives the height from the sprite's aspect ratio, rounded down.
    /// A 2x1-unit sprite gives r=2, so the size becomes 130x65.
    /// </summary>
    public static GameObject SetSpriteG(GameObject obj, Sprite spr, GameObject _panel3, GameObject _resize, GameObject[] _Btns)
    {
        float width = 0, height = 0;

        obj.GetComponent<Image>().sprite = spr;
        width = spr.bounds.size.x * 130;
        height = spr.bounds.size.y * 130;
        float r = width / height;

        for (; width > 130; width--)
        {
			
        }

        width = 130;
        height = width / r;
        height = (Mathf.Floor(height));
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        return obj;
    }
    #endregion [SetSpriteGrid]

    #region [ResizeButtons]
    /// <summary>
    /// Shrinks the width by one unit and keeps the aspect ratio. For example, 100x50 becomes 99x49,
    /// because 49.5 is rounded down.
    /// </summary>
    public static GameObject resizeButtons(GameObject obj, Rect rect)
    {
        float width = 0, height = 0;

        width = rect.width;
        height = rect.height;
        float r = width / height;

        width--;
        height = width / r;

        height = (Mathf.Floor(height));
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        return obj;
    }
    #endregion [ResizeButtons]

    #region [CheckHeight]
    /// <summary>
    /// Sums the button heights and sets btnSpace to split the leftover panel height, minus 77, into
    /// Btns.Length+1 gaps. If the buttons don't fit with at least 3 units per gap, every button is
    /// shrunk by one unit and the check repeats. For example, a 500-high panel with three 150-high
    /// buttons has 411 of usable space, so the buttons shrink.
    /// </summary>
    public static void checkHeight()
    {
        float h = 0;
        for (int k = 0; k < CommonManager.Btns.Length; k++)
        {
            pos[k] = Btns[k].GetComponent<RectTransform>().rect;
            h += pos[k].height;
        }

        btnHeight = h;
        btnSpace = ((panel3.GetComponent<RectTransform>().rect.height - 77) - btnHeight) / (Btns.Length + 1);

        float totSpace = (panel3.GetComponent<RectTransform>().rect.height - 77) - ((Btns.Length + 1) * 3);

        if (h > totSpace)
        {
            for (int k = 0; k < CommonManager.Btns.Length; k++)
            {
                CommonManager.resizeButtons(Btns[k], pos[k]);
            }
            checkHeight();
        }
        else
        {
            setPosition();
        }
    }
    #endregion [CheckHeight]

    #region [setPosition]
    /// <summary>
    /// Relies on btnSpace and btnHeight from the most recent checkHeight. The first button's top
    /// edge sits at local y 0, and each later button sits below the one before it by both
    /// half-heights plus btnSpace.
    /// </summary>
    public static void setPosition()
    {
        Btns[0].transform.localPosition = new Vector3(0, - (Btns[0].GetComponent<RectTransform>().rect.height/2), 0);

        for (int k = 1; k < CommonManager.Btns.Length; k++)
        {
            float py = Btns[k-1].GetComponent<RectTransform>().anchoredPosition.y - ( ((Btns[k-1].GetComponent<RectTransform>().rect.height / 2)+ btnSpace + (Btns[k].GetComponent<RectTransform>().rect.height / 2)));
            Btns[k].transform.localPosition = new Vector3(0, py , 0);
        }

        // This is half the vertical space left after the buttons and their inner gaps. Moving
        // resize down by that amount from parentStartY centres the stack.
        float midPos = ((panel3.GetComponent<RectTransform>().rect.height - 77) - (btnHeight + (btnSpace * (Btns.Length - 1))))/2;

        CommonManager.resize.transform.localPosition = new Vector3(0, parentStartY - midPos, 0);
    }
    #endregion [setPosition]
}
