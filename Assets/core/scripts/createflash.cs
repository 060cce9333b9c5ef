/*
 * While the static flash flag is set, plays the sound if it is idle, shows an animated sprite for
 * 0.2 s and keeps whiteflash2.flash raised. At 0.9 s it clears the flag, resets the timer and
 * mirrors the sprite on x, so the next flash faces the other way.
 */
using UnityEngine;

public class createflash : MonoBehaviour {

  public int speed = 4;
  public Sprite[] gfx;
  public SpriteRenderer sprite;
  public static bool flash;
  public int ani = 1;
  public float counter;
  public AudioSource audios;
  
  void Start() {
  sprite.enabled = false;
  audios=GetComponent<AudioSource> ();
  }
  
  void Update() {
      if (flash) {
        if(!audios.isPlaying) audios.Play();
        sprite.enabled=true;
        whiteflash2.flash=true;
        counter+=Time.deltaTime;
        
        ani = (int) (Time.time * speed) ;
        ani %= gfx.Length;
        sprite.sprite = gfx[ani];
        if (counter > 0.2f) {
            sprite.enabled=false;
        }
        if (counter > 0.9f) {
        flash=false;
        counter=0;
        float s = (-1)*transform.localScale.x;
        Vector3 cs = transform.localScale;
        cs.x = s;
        transform.localScale = cs;
        }
    }
}
}
