/*
 * A touch button. Pressing it sets the controller's moveLeft flag, which the controller clears
 * once it has read it.
 */
using UnityEngine;

public class TouchControlLeft : MonoBehaviour {
    private controller controllerInstance;

    void Start() {
        controllerInstance = (controller) FindObjectOfType(typeof(controller));
    }

	 public void OnMouseDown( ) {
       controllerInstance.moveLeft = true;
      }
      
}
