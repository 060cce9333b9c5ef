using UnityEngine;

/**
 * Controls the instructions shown at start.
 */
public class ControlInstructions : MonoBehaviour {

	public GameObject instructions;
	public float durationOfInstructions;
	public float slowMoMultiplicator = 15;

	private float initialTimeScale;
	private float initialFixedTimeStep;
	private SpriteRenderer[] renderersForInstructions;

	private float startTimeOfInstructions;
	private bool isRunningInstructions;

	// Use this for initialization
	void Start () {
		// Captured before any slowdown so later factors scale the originals.
		initialTimeScale = Time.timeScale;
		initialFixedTimeStep = Time.fixedDeltaTime;

		renderersForInstructions = instructions.GetComponentsInChildren<SpriteRenderer> ();

		showInstructions ();
	}

	/**
	 * Show instructions for durationOfInstructions seconds, fading them out while time speeds up again.
	 */
	public void showInstructions(){
		// Real time is used because timeScale is slowed here; scaled time would stretch the fade.
		startTimeOfInstructions = Time.realtimeSinceStartup;
		isRunningInstructions = true;

		instructions.SetActive (true);

		// Ensure that the window won't shake automatically yet.
		PlayerPrefs.SetInt ("showWindowShake", 0);
	}

	public void endInstructions(){
		Debug.Log ("END INSTRUCTIONS");
		// Forces the end state: instructions transparent, slow motion lifted.
		setProgress (1);
		doEndInstructions ();
	}

	private void doEndInstructions(){
		isRunningInstructions = false;

		// Remove showWindowShake, so that the window may shake automatically again when the player
		// is idle for a while.
		PlayerPrefs.DeleteKey ("showWindowShake");

		// Destroy this component, slowMo is not needed anymore.
		Destroy (this);
	}
		
	private void setTimeScaleFactor(float factor){
		Time.timeScale = initialTimeScale * factor;
		// Dividing by 1/factor equals multiplying, so physics steps shrink with timeScale: 0.02 ×
		// (1/15) ≈ 0.00133 s.
		Time.fixedDeltaTime = initialFixedTimeStep / (1f / factor);
	}

	private void setAlphaForInstructions(float alpha){
		foreach (SpriteRenderer r in renderersForInstructions) {
			Color c = r.color;
			c.a = alpha;
			r.color = c;
		}
	}

	// Update is called once per frame
	void Update () {
		if (isRunningInstructions) {
			doUpdate ();
		}
	}

	void doUpdate(){
		float timeNow = Time.realtimeSinceStartup;

		float timeSinceStart = timeNow - startTimeOfInstructions;
		// durationOfInstructions must be above zero; otherwise progress is infinite or NaN.
		float progress = timeSinceStart / durationOfInstructions;

		setProgress (progress);
	}

	void setProgress(float progress){
		setAlphaForInstructions (1 - progress);
		// Mathf.Lerp clamps progress to 0..1; with multiplicator 15 and initialTimeScale 1,
		// progress 0.5 gives (1/15 + 1) / 2 ≈ 0.53.
		setTimeScaleFactor (Mathf.Lerp (1f/slowMoMultiplicator, initialTimeScale, progress));

		if (progress >= 1) {
			isRunningInstructions = false;

			doEndInstructions ();
		}
	}
}
