/*
 * A touch button. Pressing it sets the controller's moveDown flag and releasing it sets
 * moveDownEnd; the controller clears each flag once it has handled it.
 */
using UnityEngine;

public class TouchControlDown : MonoBehaviour {
    private controller controllerInstance;

    void Start() {
        controllerInstance = (controller)FindObjectOfType(typeof(controller));
    }

	 public void OnMouseDown( ) {
        controllerInstance.moveDown = true;
      }
 
	 public void OnMouseUp( ) {
        controllerInstance.moveDownEnd = true;
      }
      
}
