/*
 * Leaves a light unchanged for Delay seconds, then dims it by Down units per second until it
 * reaches zero.
 */
using UnityEngine;

public class csLightControl : MonoBehaviour
{
    public Light _lihgt;
    public float Delay = 0.5f;
    public float Down = 1.0f;

    private float _time;


    // Update is called once per frame
    void Update()
    {
        _time += Time.deltaTime;
        if (_time > Delay)
        {

            if (_lihgt.intensity > 0.0f)
            {
                _lihgt.intensity -= Time.deltaTime*Down;
            }
            // Clamps the last step's overshoot, so intensity never stays below zero.
            if (_lihgt.intensity <= 0.0f)
            {
                _lihgt.intensity = 0.0f;
            }

            
        }

    }

}
