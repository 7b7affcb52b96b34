using System.Linq;
using UnityEngine;

/// <summary>
/// The game's sounds, on the object tagged "Player". Music and sound on/off are CommonManager.bgStat
/// and CommonManager.musicStat, as TopPanel toggles them.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource bgmSrc, btnClickSrc, revealSrc, dropSrc, fireSrc, levelFinishSrc, settingClickSrc;
    public AudioSource[] particle1Srcs, atOnceSrcs, atOnce1Srcs;
    public AudioClip[] bgmClips;

    /// <summary>
    /// These are the sources SoundControl mutes and StopSounds stops. bgmSrc is left out so the
    /// music follows BGMControl alone.
    /// </summary>
    AudioSource[] Sounds()
    {
        return new[] { btnClickSrc, revealSrc, dropSrc, fireSrc, levelFinishSrc, settingClickSrc }
            .Concat(particle1Srcs).Concat(atOnceSrcs).Concat(atOnce1Srcs).ToArray();
    }

    // n == 0 reads the state, otherwise toggles it; returns whether the music is on
    public bool BGMControl(int n)
    {
        if (n != 0)
            CommonManager.bgStat = !CommonManager.bgStat;
        // Mute is applied again even when n is 0, so a plain read also brings bgmSrc in line with
        // the shared flag.
        bgmSrc.mute = !CommonManager.bgStat;
        return CommonManager.bgStat;
    }

    // n == 0 reads the state, otherwise toggles it; returns whether the sounds are on
    public bool SoundControl(int n)
    {
        if (n != 0)
            CommonManager.musicStat = !CommonManager.musicStat;
        foreach (AudioSource src in Sounds())
            src.mute = !CommonManager.musicStat;
        return CommonManager.musicStat;
    }

    public void PlayBGM()
    {
        bgmSrc.Play();
    }

    public void PauseBGM()
    {
        bgmSrc.Pause();
    }

    public void ChangeBGM(int n)
    {
        // n must be a valid index into bgmClips. Play starts the new clip from its beginning.
        bgmSrc.clip = bgmClips[n];
        bgmSrc.Play();
    }

    public void PlayParticle1Snd(int n)
    {
        particle1Srcs[n].Play();
    }

    public void PlayAtOnce(int n)
    {
        atOnceSrcs[n].Play();
    }

    public void PlayAtOnce1(int n)
    {
        atOnce1Srcs[n].Play();
    }

    public void StopSounds()
    {
        foreach (AudioSource src in Sounds())
            src.Stop();
    }
}
