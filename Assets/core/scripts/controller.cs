/*
 * Moves the player character between three lanes from the arrow keys or the touch flags, holding
 * it 0.5 above the camera with a slight bob. Holding down enters special mode, which triples the
 * scroll speed and sets a fixed shake; releasing restores the saved shake. It also hides the
 * character at game over, parks it for the end screen and slides it back in when a game starts.
 */
using UnityEngine;

public class controller : MonoBehaviour {
	/// <summary>
	/// Lane spacing: charpos -1, 0 or 1 targets x = -0.37, 0 or 0.37.
	/// </summary>
	float abstand = 0.37f;
	float charpos;
	float changespeed = 6;
	float wackeln;

    public Sprite[] gfx;
    public Sprite[] gfxspecial;
    public SpriteRenderer sprrend;
    public int ani = 1;
	public Transform cammain;	
    public ParticleSystem particlesys;
    public float shakebackup;
	
    public static bool special;
    public bool moveLeft;
    public bool moveRight;
    public bool moveDown;
    public bool moveDownEnd;

    // Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(mechanic.gameover) {
            sprrend.enabled = false;
            particlesys.enableEmission = true;
		}


		//reset
		if(mechanic.endscreen) {
			float cy = 0.5f;
			Vector3 cpos = transform.position;
			cpos.y = cy;
			transform.position = cpos;
			float cx = -1;
			Vector3 cpos2 = transform.position;
			cpos2.x = cx;
			transform.position = cpos2;
			charpos=0;
            particlesys.enableEmission = false;
		}
		
		if(mechanic.startgame) {
		charpos=0;
		sprrend.enabled=true;
        cameramove.ingame = true;
        cameramove.gamespeed = 2;
        mechanic.ingame = true;
		float intx2 = Mathf.Lerp(transform.position.x, 0,  Time.deltaTime*4);
		Vector3 mpos2 = transform.position;
		mpos2.x = intx2;
		transform.position = mpos2;
        // The end screen parks the character at x = -1; startgame stays set until it slides to
        // within 0.1 of the centre.
        if(transform.position.x > -0.1f) mechanic.startgame = false;
		}
		
		
		if(mechanic.ingame) {
            // PingPong runs from 0 to 0.1 and back over two seconds; subtracting 0.05 centres the
            // bob on zero.
            wackeln = Mathf.PingPong(Time.time * 0.1f, 0.1f) - 0.05f;
            float camy = cammain.position.y + 0.5f + wackeln;
            Vector3 ypos = transform.position;
            ypos.y = camy;
            transform.position = ypos;
			if(!mechanic.startgame) {

				if(!mechanic.gameover) {
					if(Input.GetKeyDown("left") || moveLeft) {charpos--; moveLeft=false;}
					if(Input.GetKeyDown("right") || moveRight) {charpos++; moveRight = false;}

					if(Input.GetKeyDown("down") || moveDown) {
					special=true;
					if(shakebackup != camshake.shake_intensity) shakebackup=camshake.shake_intensity;
					camshake.shake_intensity=0.02f;
                    moveDown = false;
					}else if(Input.GetKeyUp("down") || moveDownEnd) {
					special=false;
					camshake.shake_intensity=shakebackup;
					shakebackup=0;
                    moveDownEnd = false;
					}
				}
				charpos = Mathf.Clamp(charpos, -1, 1);
			}
			
			// Fixed factor of 0.3 per frame: moving from lane 0 to lane 1, x goes to 0.111 and
			// then 0.189.
			float intx = Mathf.Lerp(transform.position.x, charpos*abstand, changespeed*0.05f);
			Vector3 mpos = transform.position;
			mpos.x = intx;
			transform.position = mpos;
            ani = (int) (Time.time * 4) ;
            ani %= gfx.Length;

            if (special) {
                cameramove.gamespeed = 6f;
                sprrend.sprite = gfxspecial[ani];
            }else {
                cameramove.gamespeed = 2;
                sprrend.sprite = gfx[ani];
                }
        }
	}
	
}
