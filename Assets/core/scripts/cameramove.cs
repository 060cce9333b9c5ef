/*
 * Scrolls the camera down at gamespeed units per second during play. It eases the camera to the
 * end segment for the end screen, or back to 0 for a reset; arriving at 0 restarts the game and
 * rebuilds the level.
 */
using UnityEngine;

public class cameramove : MonoBehaviour {
	public static bool ingame;
	public static float campos;
	public static float gamespeed = 2;
	public static float positiony;
	// Use this for initialization
	void Start () {
		ingame=true;

	}

	// Update is called once per frame
	void Update () {
		if(ingame) {
			// positiony tracks the scroll without the shake jitter; camshake.Reset puts the camera
			// back on it.
			positiony -= Time.deltaTime * gamespeed;
			float newposy = transform.position.y-Time.deltaTime * gamespeed;
			Vector3 cameraos = transform.position;
			cameraos.y = newposy;
			transform.position = cameraos;
			
			campos = transform.position.y*-1;	
		}

		//end
		if(mechanic.endscreen) {
			// A t of 2 × deltaTime closes about 3% of the remaining gap per frame at 60 fps.
			float inty = Mathf.Lerp(transform.position.y, buildworld.aktuell*buildworld.abstand,  Time.deltaTime*2);
			Vector3 mpos = transform.position;
			mpos.y = inty;
			transform.position = mpos;
            bgmove.speed= Mathf.Lerp(bgmove.speed,0, Time.deltaTime);
		}



        //reset
        if (mechanic.reset) {
		float inty = Mathf.Lerp(transform.position.y, 0,  Time.deltaTime);
		Vector3 mpos = transform.position;
		mpos.y = inty;
		transform.position = mpos;
        bgmove.speed= Mathf.Lerp(bgmove.speed,0, Time.deltaTime);
        // Lerp only approaches 0, so the reset counts as finished once the camera is within 0.1 of
        // it.
        if (transform.position.y > -0.1f) {
                Debug.Log("Reset fertig");
                mechanic.reset = false;
                mechanic.startgame = true;
                buildworld.resetlevel();
                positiony=0;
			}
		}
	}	
}
