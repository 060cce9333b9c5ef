/*
 * Builds the level as a vertical stack of segment prefabs, one per slot, with slot i at y = i ×
 * abstand (slot 3 sits at -4.8). Start fills slots 0 and 1 with start segments. Update then
 * appends one random segment whenever mechanic.segmentonair passes the last filled slot. addend
 * hides the segments in the next two slots, if any, and drops an end segment. resetlevel later
 * undoes that, destroys the run's segments except those listed in deads, and rewinds to slot 2, so
 * the next run rebuilds on the same indices.
 */
using UnityEngine;
using System.Collections;

public class buildworld : MonoBehaviour {
	public Transform intro;
	public Transform s1;
	public Transform z1;
        
	public Transform[] ohne;
	public Transform[] links;
	public Transform[] rechts;
	public Transform[] linksmitte;
	public Transform[] rechtsmitte;
	public Transform[] linksrechts;
	public ParticleSystem particlesys;

	/// <summary>
	/// Slots 0 and 1 are outside resetlevel's loop, so the start segments survive every reset.
	/// </summary>
	public static Transform[] level;
	/// <summary>
	/// Indices of the slots kept through resets; resetlevel appends to it, and deadpos is the
	/// count.
	/// </summary>
	public static int[] deads;
	public static int deadpos;
	/// <summary>
	/// Segment type per slot, 0 to 5, in the order of the ohne, links, rechts, linksmitte,
	/// rechtsmitte and linksrechts pools.
	/// </summary>
	public static int[] levelart;
	public static int aktuell;
	public static Transform clone;
	public static Transform nextsegment;
	public static int randomInt;
	public static Transform start;
	public static Transform ende;

    public static bool extrashake;

    public static bool gefunden;
    public static bool gefunden2;
    public static Transform endsegment;
	
	public static float abstand = -1.6f;
	
	void Start() {

		start=s1;
		ende=z1;
		
		level = new Transform[10000];
		levelart = new int[10000];
        deads = new int[10000];
		
		clone = Instantiate(s1, new Vector3(0, aktuell * abstand, 0), Quaternion.identity) as Transform;
		level[aktuell] = clone;
		levelart[aktuell] = 0;
		aktuell++;
		
		clone = Instantiate(s1, new Vector3(0, aktuell * abstand, 0), Quaternion.identity) as Transform;
		level[aktuell] = clone;
		levelart[aktuell] = 0;
		aktuell++;
            }   

    public static void addend() {

        // A slot with no live segment throws here; the catch only prints the message, so the end
        // segment is still placed.
        try {
		level[aktuell].gameObject.SetActive(false);
        } catch(System.Exception  e){
     		print (e.Message);
        }

        try {
		level[aktuell + 1].gameObject.SetActive(false);
        } catch(System.Exception  e){
     		print (e.Message);
        }
        
		// Kept in endsegment rather than in level, so resetlevel can destroy it apart from the
		// slot segments.
		clone = Instantiate(ende, new Vector3(0,aktuell*abstand,0), Quaternion.identity) as Transform;
		clone.name="ende";
		endsegment=clone;            
        	
		hitshake();

    }
 
	 public static IEnumerator windowshake() {
		
		// Skipped unless the showWindowShake preference is 1, which is the default when the key is
		// unset.
		if(PlayerPrefs.GetInt("showWindowShake", 1)==1){
        whiteflash.flash=true;
        bgmove.reset=true;
        camshake.shake_intensity = 0.05f;
		yield return new WaitForSeconds (0.8f);
        camshake.reset=true;
        camshake.shake_intensity = 0.0005f;
		}

  }
 
	 public static IEnumerator hitshake() {
		
        redflash.flash=true; 
        camshake.shake_intensity = 0.05f;
		yield return new WaitForSeconds (0.8f);
        camshake.shake_intensity = 0;

  }
 
 
public static void resetlevel() {

            var backup = true;
                   
      	    try {
		level[aktuell].gameObject.SetActive(true);
        } catch(System.Exception  e){
     		print (e.Message);
        }

        try {
		level[aktuell + 1].gameObject.SetActive(true);
        } catch(System.Exception  e){
     		print (e.Message);
        }

       Destroy(endsegment.gameObject);

            Debug.Log("Ich habe eine Abweichung von " + mechanic.abweichung);

            // Records the slot to keep for the next run: two back from aktuell when
            // mechanic.abweichung exceeds 1.2, otherwise three back. Example: aktuell 10 with
            // abweichung 1.5 keeps slot 8.
            if (mechanic.abweichung > 1.2f) deads[deadpos] = aktuell-2; else deads[deadpos]=aktuell-3;
            deadpos++;
      
	    // After the decrement, the loop covers slots 2 up to the last filled one, which is the old
	    // aktuell - 1.
	    aktuell--;
	    for(var i = 2; i < (aktuell+1); i++) {

        // A slot listed in deads sets gefunden, so that slot is kept and the flag is cleared;
        // every other slot is destroyed.
        for(var b=0;b < deadpos;b++) {if(deads[b] == i)gefunden=true;}
            if(gefunden != backup) Destroy(level[i].gameObject);
            else gefunden=false;
		}

        aktuell=2; //auf anfangswert zurücksetzen
		mechanic.scoredouble=0;
		mechanic.score=0;
        
       
}
 
	void Update() {

        if (mechanic.startgame) {

            //erzeuge effekt
             particlesys.enableEmission = true;
             bgmove.speed = 1;
        	bgmove.rewindspeed=0;

        } else  particlesys.enableEmission = false;

		if(mechanic.ingame) {
			intro.gameObject.active=false;
		
			if(mechanic.segmentonair>aktuell-1) {
			
				// After a plain segment the roll repeats until it is nonzero, so two plain
				// segments in a row can only come from the 1-in-21 override below.
				if(levelart[aktuell - 1] == 0) {
					while(true) {
			randomInt = Random.Range(0, 6);
			if(randomInt != 0) {break;}
					}
                }

				if(levelart[aktuell - 1] == 1)randomInt = Random.Range(0, 6);
				if(levelart[aktuell - 1] == 2)randomInt = Random.Range(0, 6);
				if(levelart[aktuell - 1] == 3)randomInt = Random.Range(0, 6);
				if(levelart[aktuell - 1] == 4)randomInt = Random.Range(0, 6);
				if(levelart[aktuell - 1] == 5)randomInt = Random.Range(0, 6);
                
                // Kept slots already hold a segment, so nothing is spawned there and aktuell just
                // steps past them.
                for(var i = 0; i < deadpos; i++){if(deads[i]==aktuell) gefunden=true;}
                
                // Random.Range with int arguments excludes its maximum, so this forces a plain
                // segment one time in 21.
                if(Random.Range(0,21)==0) randomInt=0;

                if(!gefunden){
                    if(randomInt == 0) {
                        randomInt = Random.Range(0, ohne.Length);
						clone = Instantiate(ohne[randomInt], new Vector3(0,aktuell*abstand,0), Quaternion.identity) as Transform;
						levelart[aktuell] = 0;

                    } else if(randomInt == 1) {
                        randomInt = Random.Range(0, links.Length);
						clone = Instantiate(links[randomInt], new Vector3(0,aktuell*abstand,0), Quaternion.identity) as Transform;
						levelart[aktuell] = 1;

                    } else if(randomInt == 2) {
                        randomInt = Random.Range(0, rechts.Length);
						clone= Instantiate(rechts[randomInt], new Vector3(0,aktuell*abstand,0), Quaternion.identity) as Transform;
						levelart[aktuell] = 2;

                    } else if(randomInt == 3) {
                        randomInt = Random.Range(0, linksmitte.Length);
						clone = Instantiate(linksmitte[randomInt], new Vector3(0,aktuell*abstand,0), Quaternion.identity) as Transform;
						levelart[aktuell] = 3;

                    } else if(randomInt == 4) {
                        randomInt = Random.Range(0, rechtsmitte.Length);
						clone = Instantiate(rechtsmitte[randomInt], new Vector3(0,aktuell*abstand,0), Quaternion.identity) as Transform;
						levelart[aktuell] = 4;

                    } else if(randomInt == 5) {
                        randomInt = Random.Range(0, linksrechts.Length);
						clone = Instantiate(linksrechts[randomInt], new Vector3(0,aktuell*abstand,0), Quaternion.identity) as Transform;
						levelart[aktuell] = 5;

                    }
                }
                
                if(gefunden == true) {aktuell++;gefunden=false; 
                } else {
                	clone.name=aktuell.ToString();
                   	level[aktuell] = clone;
					
					aktuell++;

                }
				
				bgmove.rewindspeed++;
                    
                // Only the first spawn after the start segments leaves aktuell at 3, and that
                // spawn triggers the window shake and recording. Each later spawn adds 0.0001 to
                // the shake while it is below 0.01.
                if (aktuell < 4) {
                	StartCoroutine(windowshake());
                    startRecording();
                } else {
                            //add difficulty
                            if (camshake.shake_intensity< 0.01f) camshake.shake_intensity += 0.0001f;
                }
			}
		}
	}
	
	static void startRecording () {
		if( Everyplay.IsRecordingSupported() ) Everyplay.StartRecording();	
	}
}
