/*
 * Animates the object by cycling its org sprites every half second. When a collider tagged
 * "character" enters its trigger, it ends the run: it plays the sound, starts the particles, shows
 * one random blood sprite, sets mechanic.gameover and starts the shake and restart coroutines.
 */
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
        // With zero or one sprite there is nothing to cycle, so the enabled state is left as it
        // is.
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
        // The time is turned into a half-second step and wrapped by the sprite count. For example,
        // at Time.time 3.7 with 3 sprites, the step is 7 and 7 % 3 gives index 1.
        ani = (int)(Time.time / 0.5f);
        ani %= org.Length;
        org[ani].enabled = true;
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "character")
        {
            return;
        }
        mechanic.multiplikator = 0f;
        audios.Play();
        particlesys.enableEmission = true;
        mechanic.abweichung = mechanic.rest;
        StartCoroutine(buildworld.hitshake());
        blood[UnityEngine.Random.Range(0, blood.Length)].enabled = true;
        mechanic.gameover = true;
        StartCoroutine(mechanic.restart());
    }

    public virtual void Main()
    {
    }
}
