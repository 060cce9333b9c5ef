using System;
using UnityEngine;

[Serializable]
public class moveX : MonoBehaviour
{
    public float speed;

    public float start;

    public float end;

    public moveX()
    {
        speed = -1f;
        end = 10f;
    }

    public virtual void Start()
    {
        start = base.transform.position.x;
        float num = end + start;
        end = num;
    }

    public virtual void Update()
    {
        float num = base.transform.position.x + speed * Time.deltaTime;
        Vector3 position = base.transform.position;
        float num2;
        position.x = (num2 = num);
        Vector3 vector = base.transform.position = position;
        if (speed > 0.0)
        {
            if (!((double)base.transform.position.x <= (double)end))
            {
                float num3 = start;
                Vector3 position3 = base.transform.position;
                float x;
                position3.x = (x = num3);
                Vector3 vector2 = base.transform.position = position3;
            }
        }
        if (!(speed < 0.0))
        {
            return;
        }
        if ((double)base.transform.position.x >= (double)end)
        {
            return;
        }
        float num4 = start;
        Vector3 position5 = base.transform.position;
        float x2;
        position5.x = (x2 = num4);
        Vector3 vector3 = base.transform.position = position5;
    }

    public virtual void Main()
    {
    }
}
