using UnityEngine;

public class followcam : MonoBehaviour {

public Transform cammain;

	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		// Follows only the camera's y, while x and z keep their scene values.
		float campos = cammain.position.y;
		Vector3 camposi = transform.position;
		camposi.y = campos;
		transform.position = camposi;
	}
}
