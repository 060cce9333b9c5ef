/*
 * Hides every bubble sprite, then runs one speech sequence. It picks one random sprite from each
 * array, shows the first from 3 s to 4 s, and shows the second from 4.25 s to 5.25 s. Both arrays
 * must be non-empty.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class sprechlase : MonoBehaviour
{
    public SpriteRenderer[] sprechblase1;

    public SpriteRenderer[] sprechblase2;

    public virtual void Start()
    {
        int num = 0;
        while (num < sprechblase1.Length)
        {
            sprechblase1[num].enabled = false;
            num++;
        }
        num = 0;
        while (num < sprechblase2.Length)
        {
            sprechblase2[num].enabled = false;
            num++;
        }
        StartCoroutine(speak());
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator speak()
    {
        // Both picks are made before any waiting, so each run uses a single pair.
        int blase1 = UnityEngine.Random.Range(0, sprechblase1.Length);
        int blase2 = UnityEngine.Random.Range(0, sprechblase2.Length);
        yield return new UnityEngine.WaitForSeconds(3f);
        sprechblase1[blase1].enabled = true;
        yield return new UnityEngine.WaitForSeconds(1f);
        sprechblase1[blase1].enabled = false;
        yield return new UnityEngine.WaitForSeconds(0.25f);
        sprechblase2[blase2].enabled = true;
        yield return new UnityEngine.WaitForSeconds(1f);
        sprechblase2[blase2].enabled = false;
    }

    public virtual void Main()
    {
    }
}
