/*
 * Starts every ParticleSystem on this object and its active children together.
 */
using UnityEngine;

public class FlowerParticle : MonoBehaviour
{
    public void PlayFlowerParticle()
    {
        foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
            p.Play();
    }
}
