/*
 * On each inspector change, jumps the Animator's Walk state to normalizedTime, or to a random
 * point when randomize is set.
 */
using UnityEngine;

public class RandomAnimationPoint : MonoBehaviour {

    public bool randomize;
    [Range(0f, 1f)]
    public float normalizedTime;

    void OnValidate()
    {
        GetComponent<Animator>().Update(0);
        GetComponent<Animator>().Play("Walk", 0, randomize ? Random.value : normalizedTime);
    }
}
