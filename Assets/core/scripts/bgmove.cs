/*
 * Keeps the background tiles locked to the camera's height while scrolling them at different rates
 * for parallax. Each of three layers is a pair of tiles 12.8 units apart. The pair shares an
 * offset that grows by 0.5, 0.3 or 0.1 per second, times the static speed, and wraps to 0 past
 * ±12.8, so the two tiles always cover a continuous strip. e41, the sun and the sun shaft stay at
 * fixed offsets below the camera. Other scripts steer this class only through speed and reset.
 */
using UnityEngine;

public class bgmove : MonoBehaviour {

    public Transform e11;
    public Transform e12;
    public Transform e21;
    public Transform e22;
    public Transform e31;
    public Transform e32;
    public Transform e41;
    public Transform cammain;
    public float abs1=0;
    public float abs2=0;
    public float abs3=0;
    public Transform sun;
    public Transform sunshaft;

    public static float speed=1;
    public static float rewindspeed;

    /// <summary>
    /// Other scripts set this to zero every offset on the next LateUpdate, which then clears it.
    /// </summary>
    public static bool reset;

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// LateUpdate reads the camera after this frame's Update calls have moved it, so the tiles do
	/// not lag a frame behind.
	/// </summary>
	void LateUpdate () {
        abs1 += Time.deltaTime * 0.5f * speed;
        abs2 += Time.deltaTime * 0.3f * speed;
        abs3 += Time.deltaTime * 0.1f * speed;
        
		// Example: at speed 1, abs1 reaches 12.8 after 25.6 s and drops to 0. That is the starting
		// layout again, because the partner tile was exactly one tile lower at that moment.
		if(abs1 > 12.8f || abs1 < -12.8f) abs1 = 0;
		if(abs2 > 12.8f || abs2 < -12.8f) abs2 = 0;
		if(abs3 > 12.8f || abs3 < -12.8f) abs3 = 0;
        
		float camy = cammain.position.y-0.6f;
		Vector3 e41pos = e41.position;
		e41pos.y = camy;
		e41.position = e41pos;

		float cam1y = cammain.position.y+abs1;
		Vector3 e11pos = e11.position;
		e11pos.y = cam1y;
		e11.position = e11pos;
		float cam2y = cammain.position.y+abs2;
		Vector3 e21pos = e21.position;
		e21pos.y = cam2y;
		e21.position = e21pos;
		float cam3y = cammain.position.y+abs3;
		Vector3 e31pos = e31.position;
		e31pos.y = cam3y;
		e31.position = e31pos;

		// The partner tile trails by one tile height: abs1 = 5 puts e11 at camera+5 and e12 at
		// camera-7.8.
		float cameray = cammain.position.y+abs1-12.8f;
		Vector3 e12pos = e12.position;
		e12pos.y = cameray;
		e12.position = e12pos;
		float cam2ay = cammain.position.y+abs2-12.8f;
		Vector3 e22pos = e22.position;
		e22pos.y = cam2ay;
		e22.position = e22pos;
		float cam3ay = cammain.position.y+abs3-12.8f;
		Vector3 e32pos = e32.position;
		e32pos.y = cam3ay;
		e32.position = e32pos;

        if (reset) {
			abs1=0;
			abs2=0;
			abs3=0;
            float re41y = cammain.position.y - 0.6f;
            Vector3 re41pos = e41.position;
            re41pos.y = re41y;
            e41.position = re41pos;

            float re11y = cammain.position.y ;
            Vector3 re11pos = e11.position;
            re11pos.y = re11y;
            e11.position = re11pos;
            float re21y = cammain.position.y ;
            Vector3 re21pos = e21.position;
            re21pos.y = re21y;
            e21.position = re21pos;
            float re31y = cammain.position.y ;
            Vector3 re31pos = e31.position;
            re31pos.y = re31y;
            e31.position = re31pos;

            float re12y = cammain.position.y -12.8f;
            Vector3 re12pos = e12.position;
            re12pos.y = re12y;
            e12.position = re12pos;
            float re22y = cammain.position.y - 12.8f;
            Vector3 re22pos = e22.position;
            re22pos.y = re22y;
            e22.position = re22pos;
            float re32y = cammain.position.y - 12.8f;
            Vector3 re32pos = e32.position;
            re32pos.y = re32y;
            e32.position = re32pos;
            reset = false;
        }
        float sunlogo = cammain.position.y - 1f;
        Vector3 sunpos = sun.position;
        sunpos.y = sunlogo;
        sun.position = sunpos;
        float shaftlogo = cammain.position.y - 1f;
		Vector3 shaftpos = sunshaft.position;
		shaftpos.y = shaftlogo;
		sunshaft.position = shaftpos;

    }
}
