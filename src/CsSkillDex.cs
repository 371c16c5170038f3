/*
 * Dex skill button, shown only with at least 50 dex. When tapped off cooldown, it speeds up game
 * time by a factor taken from dex and tints the background green for a dex-scaled duration. It
 * also adds a dex-scaled cooldown that drops by one each second.
 */
using UnityEngine;

public class CsSkillDex : MonoBehaviour {
	
	public Camera subCam;
	public SpriteRenderer icon;
	public TextMesh txtCooldown;
	
	public static int cooldownLeft;
	private bool activated;

	private float pausedTime;
	private float resumedTime;
	
	private float deltaTime;
	
	public int cooldown = 340;
	
	// Use this for initialization
	void Start () {
		InvokeRepeating ("elapse", 0.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (CsGameMgr.dex.getAmount() < 50) {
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
					
					// The factor is dex*0.05 clamped to 2..4, so 60 dex gives 3 and a cooldown of
					// 340+30 = 370, while 100 dex gives 4 and 380.
					cooldownLeft += cooldown + (int)(10.0f * Mathf.Clamp(CsGameMgr.dex.getAmount()*0.05f , 2.0f, 4.0f));
					activated = true;

					// The duration uses the same product clamped to 2..5 instead, so 100 dex lasts
					// 10*5 = 50 seconds of game time.
					Invoke("recover", 10.0f* Mathf.Clamp(CsGameMgr.dex.getAmount()*0.05f , 2.0f, 5.0f));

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

		if (activated) {
			// timeScale is set every frame while active. Invoke runs on scaled time, so recover
			// and the once-per-second elapse both come sooner in real time.
			Time.timeScale = Mathf.Clamp(CsGameMgr.dex.getAmount()*0.05f , 2.0f, 4.0f);
			if(Camera.main.backgroundColor == new Color(0.0f, 0.0f, 0.0f)){
				Camera.main.backgroundColor = new Color(0.0f, 0.2f, 0.0f);
			}
		}

	}
	
	void OnApplicationPause(bool paused){
		if (paused) {
			pausedTime = Time.realtimeSinceStartup;
		} else {
			resumedTime = Time.realtimeSinceStartup;
			deltaTime = Mathf.Clamp(resumedTime-pausedTime, 0.0f, 43200.0f);
			
			if(!activated){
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
		if (Camera.main.backgroundColor == new Color (0.0f, 0.2f, 0.0f)) {
			Camera.main.backgroundColor = new Color (0.0f, 0.0f, 0.0f);
		}

		activated = false;
	}
}
