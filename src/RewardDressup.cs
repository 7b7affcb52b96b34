using UnityEngine;
using UnityEngine.UI;

// the coin side of the dress-up's rewards: the coins kept in PlayerPrefs "CoinCount" (CommonManager)
public class RewardDressup : MonoBehaviour
{
    public Text coinText;

    /// <summary>
    /// Shows 0 when no coin count has been saved yet.
    /// </summary>
    public void RewardCheck()
    {
        coinText.text = PlayerPrefs.GetInt("CoinCount", 0).ToString();
    }
}
