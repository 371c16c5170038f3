/*
 * Str skill button, shown only with at least 50 str. When tapped off its 160-second cooldown it
 * runs smash, which drops the main camera straight down over the planet and then restores the
 * usual view and shakes it. Smash then adds score and planet damage from str and spawns an
 * explosion and crash text.
 */
using UnityEngine;
using System.Collections;

public class CsSkillStr : MonoBehaviour {
	
	public Camera subCam;
	public SpriteRenderer icon;
	public TextMesh txtCooldown;

	public static int cooldownLeft;

	public GameObject explosion;
	public GameObject planet;
	public GameObject crashText;

	private GameObject eff;

	private float pausedTime;
	private float resumedTime;
	
	private float deltaTime;	
	
	public int cooldown = 160;

	private int phase = 1;
	
	// Use this for initialization
	void Start () {
		InvokeRepeating ("elapse", 0.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {

		if (CsGameMgr.str.getAmount() < 50) {
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 10000.0f);
		} else {
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y, 0.0f);
		}
		
		if (Input.GetButtonDown ("Fire1") && cooldownLeft == 0) {
			
			Touch touch = Input.GetTouch(0);
			
			Ray ray = subCam.ScreenPointToRay (touch.position);
			RaycastHit hitInfo;
			
			if (Physics.Raycast (ray, out hitInfo, 5100.0f)) {
				if (hitInfo.transform == transform) {
					// The coroutine plays out over later frames, so the cooldown is set in this
					// frame and a second tap cannot start it again.
					StartCoroutine(smash());
					cooldownLeft += cooldown;
				}
			}
		}
		
		if (cooldownLeft > 0) {
			icon.enabled = false;
			txtCooldown.text = cooldownLeft.ToString ();
		} else {
			icon.enabled = true;
			txtCooldown.text = string.Empty;
		}
	}
	
	void OnApplicationPause(bool paused){
		if (paused) {
			pausedTime = Time.realtimeSinceStartup;
		} else {
			resumedTime = Time.realtimeSinceStartup;
			deltaTime = Mathf.Clamp(resumedTime-pausedTime, 0.0f, 43200.0f);
			
			cooldownLeft = Mathf.Clamp(cooldownLeft - (int)deltaTime, 3, cooldown);
		}
	}
	
	private void elapse () {
		if (cooldownLeft > 0) {
			cooldownLeft --;
		}
	}

	IEnumerator smash(){
		
		Camera.main.backgroundColor = new Color (0.15f, 0.0f, 0.0f);
		Camera.main.transform.rotation = Quaternion.Euler (90.0f, 0.0f, 0.0f);
		
		for (int i =0; i<40; i++) {
			// Height falls by i squared, speeding up: 1500, 1499, 1496 and so on, down to
			// 1500-39*39 = -21 on the last of at least 40 frames.
			Camera.main.transform.position = new Vector3 (0.0f, 1500 - (i*i), 0.0f);
			yield return new WaitForSeconds(0.01f);
		}

		Camera.main.transform.position = new Vector3 (715.0f, 690.0f, 0.0f);
		Camera.main.transform.rotation = Quaternion.Euler (45.0f, 270.0f, 0.0f);
		
		if (Camera.main.backgroundColor == new Color (0.15f, 0.0f, 0.0f)) {
			Camera.main.backgroundColor = new Color (0.0f, 0.0f, 0.0f);
		}

		StartCoroutine (shakeCamera (0.03f, 3.0f));
		
		// Score gain is pps times str, and damage grows with the square of str, so 100 str removes
		// 100*100*0.1 = 1000 hp.
		CsGameMgr.score += CsGameMgr.pps * CsGameMgr.str.getAmount();
		CsGameMgr.planetHpCur -= (int)(CsGameMgr.str.getAmount() * CsGameMgr.str.getAmount() * 0.1f);

		eff = Instantiate (explosion) as GameObject;

		Instantiate (crashText);
	}

	/// <summary>
	/// The loop cycles left, centre, right, centre for 36 steps, which is nine full swings of power
	/// units along z, with interval seconds between steps.
	/// </summary>
	IEnumerator shakeCamera (float interval, float power) {

		if(CsGameMgr.vibrationOn){
			Handheld.Vibrate();
		}

		for (int i=0 ; i<36 ; i++) {
			// phase is a field, but 36 is a multiple of four, so each shake ends back at phase 1
			// for the next one.
			switch(phase){
			case 1:
				moveCamera(-power);
				phase = 2;
				yield return new WaitForSeconds(interval);
				break;
			case 2:
				moveCamera(0.0f);
				phase = 3;
				yield return new WaitForSeconds(interval);
				break;
			case 3:
				moveCamera(power);
				phase = 4;
				yield return new WaitForSeconds(interval);
				break;
			case 4:
				moveCamera(0.0f);
				phase = 1;
				yield return new WaitForSeconds(interval);
				break;
			}
		}
	}
	
	/// <summary>
	/// Only z is offset from the fixed view that smash sets, so the shake ends with the camera
	/// exactly there.
	/// </summary>
	void moveCamera(float f){
		Camera.main.transform.position = new Vector3(715.0f, 690.0f, 0.0f + f);
	}
	
}
