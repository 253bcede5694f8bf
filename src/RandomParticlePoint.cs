/*
 * On each inspector change, restarts the particle system and simulates it up to normalizedTime
 * seconds.
 */
using UnityEngine;

public class RandomParticlePoint : MonoBehaviour {

    [Range(0f, 1f)]
    public float normalizedTime;

    void OnValidate()
    {
        GetComponent<ParticleSystem>().Simulate(normalizedTime, true, true);
    }
}
