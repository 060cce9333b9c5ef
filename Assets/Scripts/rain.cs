/*
 * Each frame, sets this object's y to the camera transform's y and leaves x and z alone, so it
 * follows the camera vertically.
 */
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
        Vector3 position = transform.position;
        position.y = cammain.position.y;
        transform.position = position;
    }

    public virtual void Main()
    {
    }
}
