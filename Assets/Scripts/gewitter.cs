/*
 * Roughly once a second, rolls a whole number from 0 to 9; a roll of 0, 1 or 2 sets the static
 * flash flag of createflash, createflash2 or createflash3, and any other roll sets nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class gewitter : MonoBehaviour
{
    public float count;

    public float randomInt;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        count += Time.deltaTime;
        // The roll runs on the first frame after count passes one second, and count then restarts
        // at zero, so leftover time is dropped.
        if (count <= 1f)
        {
            return;
        }
        Debug.Log("MACHMICHRANDOM");
        randomInt = UnityEngine.Random.Range(0, 10);
        if (randomInt == 0f)
        {
            createflash.flash = true;
        }
        else if (randomInt == 1f)
        {
            createflash2.flash = true;
        }
        else if (randomInt == 2f)
        {
            createflash3.flash = true;
        }
        count = 0f;
    }

    public virtual void Main()
    {
    }
}
