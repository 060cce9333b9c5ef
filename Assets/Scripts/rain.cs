using System;
using UnityEngine;

[Serializable]
public class rain : MonoBehaviour
{
    public Transform cammain;

    public ParticleSystem particlesys;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        float y = cammain.position.y;
        Vector3 position = base.transform.position;
        float num;
        position.y = (num = y);
        Vector3 vector = base.transform.position = position;
    }

    public virtual void Main()
    {
    }
}
