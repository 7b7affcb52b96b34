/*
 * Drives the settings button and forwards audio requests to the AudioManager on the object tagged
 * Player, found 0.3 seconds after Start. Each forwarding method does nothing until that lookup
 * succeeds. SettingsControl toggles the button panel with animations while the settings button
 * spins and stays disabled for 0.8 seconds. BGMControl and SoundControl swap button sprites by the
 * bool AudioManager returns.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{

    AudioManager audioMngr;
    public GameObject settingsBtn, btnsMask, btns, bgmBtn, soundBtn;
    /// <summary>
    /// Indices 0 and 1 are the music button's sprites and 2 and 3 the sound button's, picked by
    /// AudioManager's return value.
    /// </summary>
    public Sprite[] btnSprs;

    FlowerParticle flowerPart;

    float rotSpeed;
    bool isSettingsOpen, isRotating;
    // Use this for initialization
    void Start()
    {
        btnsMask.SetActive(false);
        Invoke("GetAudioManager", 0.3f);
    }

    // Update is called once per frame
    void Update()
    {
        if (isRotating)
        {
            // Rotation is applied per frame, so speed follows frame rate: at 60 frames per second,
            // the 0.8 second spin lasts 48 frames, or 240 degrees.
            settingsBtn.transform.Rotate(Vector3.forward * rotSpeed);
        }

    }

    public void BGMControl(int n)
    {
        if (audioMngr != null)
        {
            if (audioMngr.BGMControl(n))
            {
                bgmBtn.GetComponent<Image>().sprite = btnSprs[0];
            }
            else
            {
                bgmBtn.GetComponent<Image>().sprite = btnSprs[1];
            }
        }
    }

    public void SoundControl(int n)
    {
        if (audioMngr != null)
        {
            if (audioMngr.SoundControl(n))
            {
                soundBtn.GetComponent<Image>().sprite = btnSprs[2];
            }
            else
            {
                soundBtn.GetComponent<Image>().sprite = btnSprs[3];
            }
        }
    }

    public void SettingsControl()
    {
        // The button stays disabled until EnableSettingsBtn runs 0.8 seconds later, so clicks
        // during a spin are ignored.
        settingsBtn.GetComponent<Button>().enabled = false;
        isRotating = true;
        if (isSettingsOpen)
        {
            btns.GetComponent<Animator>().Play("SettingsAnimOut");
            // The mask hides only after the out animation has had 0.8 seconds. Opening shows the
            // mask before the in animation starts.
            Invoke("HideMask", 0.8f);
            rotSpeed = 5f;
        }
        else
        {
            btnsMask.SetActive(true);
            btns.GetComponent<Animator>().Play("SettingsAnimIn");
            rotSpeed = -5f;
        }

        // Flipped after the branch, so the branch sees the state from before this click.
        isSettingsOpen = !isSettingsOpen;
        Invoke("EnableSettingsBtn", 0.8f);
        SettingBtnClickSnd();
    }

    void EnableSettingsBtn()
    {
        settingsBtn.GetComponent<Button>().enabled = true;
        isRotating = false;
    }

    void HideMask()
    {
        btnsMask.SetActive(false);
    }
    public void PlayBGM()
    {
        if (audioMngr != null)
            audioMngr.PlayBGM();

    }
    public void PauseBGM()
    {
        if (audioMngr != null)
            audioMngr.PauseBGM();

    }
    public void ChangeBGM(int n)
    {
        if (audioMngr != null)
            audioMngr.ChangeBGM(n);

    }
    public void PlayParticleSnd(int n)
    {
        if (audioMngr != null)
        {
            audioMngr.PlayParticle1Snd(n);
        }
    }

    public void PlayAtOnce(int n)
    {
        if (audioMngr != null)
        {
            audioMngr.PlayAtOnce(n);
        }
    }

    public void PlayAtOnce1(int n)
    {
        if (audioMngr != null)
        {
            audioMngr.PlayAtOnce1(n);
        }
    }

    public void StopSounds()
    {
        if (audioMngr != null)
        {
            audioMngr.StopSounds();
        }
    }

    public void BtnClickSnd()
    {
        if (audioMngr != null)
        {
            audioMngr.btnClickSrc.Play();
        }
    }

    public void RevealSnd()
    {
        if (audioMngr != null)
        {
            audioMngr.revealSrc.Play();
        }
    }

    public void DropSnd()
    {
        if (audioMngr != null)
        {
            audioMngr.dropSrc.Play();
        }
    }

    public void FireSnd()
    {
        if (audioMngr != null)
        {
            audioMngr.fireSrc.Play();
        }
    }

    public void StopFire()
    {
        if (audioMngr != null)
        {
            audioMngr.fireSrc.Stop();
        }
    }

    public void LevelFinishSnd()
    {
        if (audioMngr != null)
        {
            audioMngr.levelFinishSrc.Play();
        }
        if (flowerPart != null)
        {
            flowerPart.PlayFlowerParticle();
        }
    }

    void SettingBtnClickSnd()
    {
        if (audioMngr != null)
        {
            audioMngr.settingClickSrc.Play();
        }
    }
    void GetAudioManager()
    {
        GameObject aud = GameObject.FindGameObjectWithTag("Player");
        if (aud != null)
        {
            audioMngr = aud.GetComponent<AudioManager>();
            // Calling each control once with 0 sets the button sprites from what AudioManager
            // returns.
            BGMControl(0);
            SoundControl(0);

        }

        // FlowerParticle is optional; LevelFinishSnd skips the particle when it was not found.
        if (GameObject.Find("FlowerParticle") != null)
        {
            flowerPart = GameObject.Find("FlowerParticle").GetComponent<FlowerParticle>();
        }
    }
}
