/*
 * Con skill button, moved far along z while fewer than 50 con are owned. When tapped off cooldown,
 * it sets the shared buff ratio to 100 for three seconds, tints the background purple and adds 60
 * to the static cooldown, which elapse lowers by one each second.
 */
using UnityEngine;

public class CsSkillCon : MonoBehaviour {

	public Camera subCam;
	public SpriteRenderer icon;
	public TextMesh txtCooldown;

	public static bool activated;

	private float pausedTime;
	private float resumedTime;

	private float deltaTime;

	public int cooldown = 60;
	public static int cooldownLeft = 0;



	// Use this for initialization
	void Start () {
		InvokeRepeating ("elapse", 0.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {

		if (CsGameMgr.con.getAmount() < 50) {
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 10000.0f);
		} else {
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y, 0.0f);
		}

		// cooldownLeft is static, so every instance shares one cooldown.
		if (Input.GetButtonDown ("Fire1") && cooldownLeft == 0) {
			
			Touch touch = Input.GetTouch(0);
			
			Ray ray = subCam.ScreenPointToRay (touch.position);
			RaycastHit hitInfo;
			
			if (Physics.Raycast (ray, out hitInfo, 5100.0f)) {
				if (hitInfo.transform == transform) {
					
					cooldownLeft += cooldown;
					activated = true;
					CsGameMgr.buffRatio = 100.0f;

					Invoke("recover", 3.0f);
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

		// Only a plain black background is tinted, so a tint another skill already set is left
		// alone, and recover clears only this purple.
		if (activated && Camera.main.backgroundColor == new Color (0.0f, 0.0f, 0.0f)) {
			Camera.main.backgroundColor = new Color (0.15f, 0.0f, 0.15f);
		}
	}

	void OnApplicationPause(bool paused){
		if (paused) {
			pausedTime = Time.realtimeSinceStartup;
		} else {
			resumedTime = Time.realtimeSinceStartup;
			deltaTime = Mathf.Clamp(resumedTime-pausedTime, 0.0f, 43200.0f);
			
			if(!activated){
				// Time away is subtracted but clamped to 3..cooldown, so 20 left and 30 seconds
				// away gives 3, not 0. This is skipped while the buff runs.
				cooldownLeft = Mathf.Clamp(cooldownLeft - (int)deltaTime, 3, cooldown);
			}
		}
	}

	private void elapse () {
		if (cooldownLeft > 0) {
			cooldownLeft --;
		}
	}

	private void recover () {
		activated = false;
		CsGameMgr.buffRatio = 1.0f;

		if (Camera.main.backgroundColor == new Color (0.15f, 0.0f, 0.15f)) {
			Camera.main.backgroundColor = new Color (0.0f, 0.0f, 0.0f);
		}
	}
}
