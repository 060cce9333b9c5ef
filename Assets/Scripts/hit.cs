using System;
using UnityEngine;

[Serializable]
public class hit : MonoBehaviour
{
    public SpriteRenderer[] org;

    public SpriteRenderer[] blood;

    public int ani;

    public ParticleSystem particlesys;

    public AudioSource audios;

    public virtual void Start()
    {
        audios = GetComponent<AudioSource>();
        ani = 0;
        while (ani < blood.Length)
        {
            blood[ani].enabled = false;
            ani++;
        }
        particlesys.enableEmission = false;
    }

    public virtual void Update()
    {
        if (org.Length <= 1)
        {
            return;
        }
        ani = 0;
        while (ani < org.Length)
        {
            org[ani].enabled = false;
            ani++;
        }
        float num = Time.time;
        ani = (int)(num / 0.5f);
        int num2 = ani % org.Length;
        ani = num2;
        org[ani].enabled = true;
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (!(other.tag == "character"))
        {
            return;
        }
        mechanic.multiplikator = 0f;
        audios.Play();
        particlesys.enableEmission = true;
        mechanic.abweichung = mechanic.rest;
        StartCoroutine(buildworld.hitshake());
        int num = UnityEngine.Random.Range(0, blood.Length);
        int num2 = num;
        blood[num2].enabled = true;
        mechanic.gameover = true;
        StartCoroutine(mechanic.restart());
    }

    public virtual void Main()
    {
    }
}
