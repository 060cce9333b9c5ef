/*
 * Moves the object along x at speed units per second and wraps it back to its starting x when it
 * crosses end. The Inspector value of end is treated as an offset from the starting position.
 */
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
        // This turns end into an absolute x. For example, start 3 and end 10 give 13, so with
        // speed 2 the object moves from 3 to 13 in five seconds and then jumps back.
        end += start;
    }

    public virtual void Update()
    {
        float num = base.transform.position.x + speed * Time.deltaTime;
        Vector3 position = base.transform.position;
        position.x = num;
        base.transform.position = position;
        if (speed > 0.0)
        {
            if (base.transform.position.x > end)
            {
                Vector3 position3 = base.transform.position;
                position3.x = start;
                base.transform.position = position3;
            }
        }
        // For a negative speed, the wrap happens whenever x is below end.
        if (!(speed < 0.0))
        {
            return;
        }
        if (base.transform.position.x >= end)
        {
            return;
        }
        Vector3 position5 = base.transform.position;
        position5.x = start;
        base.transform.position = position5;
    }

    public virtual void Main()
    {
    }
}
