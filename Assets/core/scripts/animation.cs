/*
 * Loops the sprite through gfx at speed frames per second; with speed 4 and 3 sprites, the frame
 * shown at 1.3 s is frame 2.
 */
using UnityEngine;

public class animation : MonoBehaviour {

  public int speed = 4;
  public Sprite[] gfx;
  public SpriteRenderer sprite;

  public int ani = 1;
  
  void Start() {
  }

  void Update() {
    ani = (int) (Time.time * speed) ;
    ani %= gfx.Length;
    sprite.sprite = gfx[ani];
  }
}
