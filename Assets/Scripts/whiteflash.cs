using System;
using UnityEngine;

[Serializable]
public class whiteflash : MonoBehaviour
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
        float y = cammain.position.y;
        Vector3 position = base.transform.position;
        float num;
        position.y = (num = y);
        Vector3 vector = base.transform.position = position;
        white.enabled = true;
        float num2 = timer;
        float deltaTime = Time.deltaTime;
        timer = (float)(num2 + deltaTime);
        Color color = this.white.color = Color.Lerp(UnityEngine.Color.white, new Color(1f, 1f, 1f, 0f), timer);
        if (!((double)timer > 1.0))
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
