/*
 * Skill button shown only while CsGameMgr.ing holds at least 50. When tapped off its 600-second
 * cooldown, it grants stat points scaled by ing and tints the background blue for two seconds.
 */
using UnityEngine;

public class CsSkillInt : MonoBehaviour {

	public Camera subCam;
	public SpriteRenderer icon;
	public TextMesh txtCooldown;

	public static int cooldownLeft;

	private float pausedTime;
	private float resumedTime;

	private float deltaTime;

	public int cooldown = 600;

	// Use this for initialization
	void Start () {
		InvokeRepeating ("elapse", 0.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {

		if (CsGameMgr.ing.getAmount() < 50) {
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

					cooldownLeft += cooldown;
					// This uses integer division: 79 gives 79/40 = 1, 80 gives 2, and anything
					// from 120 up is capped at 3 points.
					CsGameMgr.statPoint += Mathf.Clamp(CsGameMgr.ing.getAmount()/40 , 1, 3);
					Camera.main.backgroundColor = new Color (0.0f, 0.0f, 0.15f);

					Invoke("recover", 2.0f);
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
			
			// No active check here, so every resume clamps the cooldown to 3..cooldown even from
			// 0, and a ready skill comes back with 3 seconds left.
			cooldownLeft = Mathf.Clamp(cooldownLeft - (int)deltaTime, 3, cooldown);
		}
	}
	
	private void elapse () {
		if (cooldownLeft > 0) {
			cooldownLeft --;
		}
	}

	private void recover () {
		// The background resets only if the blue tint is still showing, so a tint another skill
		// set since then is kept.
		if (Camera.main.backgroundColor == new Color (0.0f, 0.0f, 0.15f)) {
			Camera.main.backgroundColor = new Color (0.0f, 0.0f, 0.0f);
		}
	}
}
