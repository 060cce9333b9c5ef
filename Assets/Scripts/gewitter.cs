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
        float num = count;
        float deltaTime = Time.deltaTime;
        count = (float)(num + deltaTime);
        if (!((double)count > 1.0))
        {
            return;
        }
        Debug.Log((object)"MACHMICHRANDOM");
        float num3 = UnityEngine.Random.Range(0, 10);
        randomInt = num3;
        if ((double)randomInt == 0.0)
        {
            createflash.flash = true;
        }
        else if ((double)randomInt == 1.0)
        {
            createflash2.flash = true;
        }
        else if ((double)randomInt == 2.0)
        {
            createflash3.flash = true;
        }
        count = 0f;
    }

    public virtual void Main()
    {
    }
}
