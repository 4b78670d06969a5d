/*
 * Destroys its game object giveMeLife_inSeconds after each enable, using a coroutine that waits
 * that long and then calls Destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyMeAfterX : MonoBehaviour
{
    public float giveMeLife_inSeconds;
    private void OnEnable()
    {
        StartCoroutine(LetMeleaveFor(giveMeLife_inSeconds));
    }
    IEnumerator LetMeleaveFor(float thistime)
    {
        yield return new WaitForSeconds(thistime);
        Destroy(this.gameObject);
    }
}
