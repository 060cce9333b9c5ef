/*
 * On mouse release, clears menu's buymenu, badfeedback and goodfeedback flags and sets einblenden.
 */
using UnityEngine;

public class CloseDonationFeedback : MonoBehaviour {

	 public void OnMouseUp( ) {
          menu.buymenu =  menu.badfeedback = menu.goodfeedback = false;
          menu.einblenden = true;
          
      }
      
}
