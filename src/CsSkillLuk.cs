/*
 * Luk skill button, shown only with at least 50 luk. When tapped off its 4-second cooldown while
 * no event is up, it tints the background yellow for two seconds and may spawn an event cube, with
 * a chance scaled by luk. The icon also stays hidden while an event is up.
 */
using UnityEngine;

public class CsSkillLuk : MonoBehaviour {
	
	public Camera subCam;
	public SpriteRenderer icon;
	public TextMesh txtCooldown;
	
	public static int cooldownLeft;
	
	public GameObject eventCube;

	private float pausedTime;
	private float resumedTime;
	
	private float deltaTime;
	
	public int cooldown = 4;
	
	// Use this for initialization
	void Start () {
		InvokeRepeating ("elapse", 0.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {

		if (CsGameMgr.luk.getAmount() < 50) {
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 10000.0f);
		} else {
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y, 0.0f);
		}
		
		if (Input.GetButtonDown ("Fire1") && cooldownLeft == 0 && ! CsGameMgr.eventUp) {
			
			Touch touch = Input.GetTouch(0);
			
			Ray ray = subCam.ScreenPointToRay (touch.position);
			RaycastHit hitInfo;
			
			if (Physics.Raycast (ray, out hitInfo, 5100.0f)) {
				if (hitInfo.transform == transform) {

					cooldownLeft += cooldown;

					Camera.main.backgroundColor = new Color (0.15f, 0.15f, 0.0f);

					Invoke("recover", 2.0f);

					// Random.Range(0,100) yields 0..99. The chance is 5 plus (luk-50)/30 clamped
					// to 0..5 percent, so 50 luk gives 5%, 110 gives 7%, and 200 or more gives
					// 10%.
					if(Random.Range(0,100) < 5+Mathf.Clamp((CsGameMgr.luk.getAmount() -50)/30 , 0 , 5)){
						Instantiate(eventCube);
					}

				}
			}
		}
		
		if (cooldownLeft > 0 || CsGameMgr.eventUp) {
			icon.enabled = false;
			txtCooldown.text = cooldownLeft.ToString ();
			// When only an event blocks use, the count is 0, so the text is cleared rather than
			// showing 0.
			if(cooldownLeft == 0){
				txtCooldown.text = string.Empty;
			}
			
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
	
	private void recover () {
		if (Camera.main.backgroundColor == new Color (0.15f, 0.15f, 0.0f)) {
			Camera.main.backgroundColor = new Color (0.0f, 0.0f, 0.0f);
		}
	}
}
