/*
 * Destroys its GameObject a set number of seconds after each enable; the delay is five by default.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimedDestroy : MonoBehaviour
{
    [SerializeField]
    private float _destroyDelay = 5f;

    /// <summary>
    /// Deactivating the GameObject stops the pending coroutine, so enabling it again restarts the
    /// full delay.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(DelayDestroy());
    }

    private IEnumerator DelayDestroy()
    {
        yield return new WaitForSeconds(_destroyDelay);
        Destroy(gameObject);
    } 
}
