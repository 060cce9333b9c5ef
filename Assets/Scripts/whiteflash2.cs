/*
 * When another script sets the static flash flag, snaps to the camera's y and shows the white
 * sprite. It fades the sprite out over one second, then hides it and clears the flag for the next
 * trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class whiteflash2 : MonoBehaviour
{
    public SpriteRenderer white;

    [NonSerialized]
    public static bool flash;

    public float timer;

    public Transform cammain;

    public virtual void Start()
    {
        white.enabled = false;
    }

    public virtual void Update()
    {
        if (!flash)
        {
            return;
        }
        Vector3 position = transform.position;
        position.y = cammain.position.y;
        transform.position = position;
        white.enabled = true;
        timer += Time.deltaTime;
        // Lerp clamps timer to 0..1, so after 0.25 s the alpha is 0.75.
        white.color = Color.Lerp(Color.white, new Color(1f, 1f, 1f, 0f), timer);
        if (timer <= 1f)
        {
            return;
        }
        timer = 0f;
        flash = false;
        this.white.enabled = false;
    }

    public virtual void Main()
    {
    }
}
