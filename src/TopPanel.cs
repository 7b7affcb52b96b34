/*
 * Drives the music and background sound buttons. Every frame, Update mirrors
 * CommonManager.musicStat and bgStat into the button sprites, with index 0 for on and index 1 for
 * off. Each mute method flips its flag and mutes or unmutes the AudioSources on objects tagged
 * "Music" or "BG".
 */
using UnityEngine;
using UnityEngine.UI;

public class TopPanel : MonoBehaviour
{
    public GameObject Buttons;
    public GameObject MusicBtn;
    public GameObject BGBtn;
    public Sprite[] MusicSpSwap;
    public Sprite[] BgSpSwap;

 
    /// <summary>
    /// Each swap array needs at least two sprites.
    /// </summary>
    void Update()
    {
        if ((CommonManager.musicStat))
        {
            MusicBtn.GetComponent<Image>().sprite = MusicSpSwap[0];
        }
        else
        {
            MusicBtn.GetComponent<Image>().sprite = MusicSpSwap[1];
        }

        if (CommonManager.bgStat)
        {
            BGBtn.GetComponent<Image>().sprite = BgSpSwap[0];
        }
        else
        {
            BGBtn.GetComponent<Image>().sprite = BgSpSwap[1];
        }

    }

    public void MuteSFXSound()
    {
        // FindGameObjectsWithTag returns only active objects, so sources created or enabled later
        // keep their own mute state. Tagged objects without an AudioSource are skipped.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("Music");
        if (CommonManager.musicStat)
        {

            for (int i = 0; i < objs.Length; i++)
            {
                AudioSource audio = objs[i].GetComponent<AudioSource>();
                if (audio != null)
                    audio.mute = true;
            }
            // Flipping the flag changes the sprite on the next Update.
            CommonManager.musicStat = false;
        }
        else
        {

            for (int i = 0; i < objs.Length; i++)
            {
                AudioSource audio = objs[i].GetComponent<AudioSource>();
                if (audio != null)
                    audio.mute = false;
            }
            CommonManager.musicStat = true;
        }

    }

    public void MuteBGSound()
    {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("BG");
        if (CommonManager.bgStat)
        {

            for (int i = 0; i < objs.Length; i++)
            {
                AudioSource audio = objs[i].GetComponent<AudioSource>();
                if (audio != null)
                    audio.mute = true;
            }
            CommonManager.bgStat = false;
        }
        else
        {

            for (int i = 0; i < objs.Length; i++)
            {
                AudioSource audio = objs[i].GetComponent<AudioSource>();
                if (audio != null)
                    audio.mute = false;
            }
            CommonManager.bgStat = true;
        }

    }
}
