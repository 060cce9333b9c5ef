/*
 * A click on this object's collider calls mechanic.startNewGame to begin a new run.
 */
using System;
using UnityEngine;

[Serializable]
public class newgame_button : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseDown()
    {
        mechanic.startNewGame();
    }

    public virtual void Main()
    {
    }
}
