/*
 * While the static shake_intensity is positive, jitters the object it sits on with random position
 * and rotation noise each frame. On request it snaps the main camera back to the scrolled height,
 * x = 0 and its starting rotation. Other scripts drive it through shake_intensity and reset.
 */
using UnityEngine;

public class camshake : MonoBehaviour {
    public Transform cammain;
    public Vector3 originPosition;
    public Quaternion originRotation;
    public float shake_decay;
    public static float shake_intensity;
    private Quaternion initialRotation;
    /// <summary>
    /// Starts true so that the first Update calls Reset.
    /// </summary>
    public static bool reset=true;

	// Use this for initialization
	void Start() {
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .0005f;
		shake_decay = 0;
        initialRotation = transform.rotation;

	}

	// Update is called once per frame
	void Update() {
        if (shake_intensity > 0) {
	        // Adds a fresh offset to the current position each frame, not to originPosition.
	        transform.position = transform.position + UnityEngine.Random.insideUnitSphere * shake_intensity;
	        transform.rotation = new Quaternion(originRotation.x + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * .1f,
		    originRotation.y + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * .1f,
		    originRotation.z + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * .1f,
		    originRotation.w + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * .1f);
	        // shake_decay is 0 after Start, so the intensity holds steady; after Shake it is
	        // 0.002, which runs 0.3 down to zero in 150 frames.
	        shake_intensity -= shake_decay;

float intz = -10f;
Vector3 cpos = transform.position;
cpos.z = intz;
transform.position = cpos;


        }

        if (reset) {
            reset=false;
            Reset();
        }

    }

	public void Shake() {
		shake_intensity = .3f;
		shake_decay = 0.002f;

	}

    public void Reset(){
    shake_intensity=0;
    
		float inty = cameramove.positiony;
		Vector3 cpos = cammain.position;
		cpos.y = inty;
		cammain.position = cpos;
    float intx = 0;
    Vector3 cpos2 = cammain.position;
    cpos2.x = intx;
    cammain.position = cpos2;

    cammain.rotation = initialRotation;
    Debug.Log("RESET, NEW POSITION IS " + transform.position.x);
    }
}
