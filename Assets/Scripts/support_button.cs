/*
 * A click on this object's collider sets menu.buymenu, as mechanic does after enough plays.
 */
using System;
using UnityEngine;

[Serializable]
public class support_button : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseDown()
    {
        menu.buymenu = true;
    }

    public virtual void Main()
    {
    }
}
