/*
 * At start, enables the first mechanic.durchlauf sprites in bloods, in array order.
 */
using UnityEngine;

public class bodenblood : MonoBehaviour {

    public SpriteRenderer[] bloods;

	// Use this for initialization
	void Start () {
        for(var i = 0; i < mechanic.durchlauf; i++) {
             bloods[i].enabled = true;
        }
	}
	
}
