/*
 * Shows CsGameMgr.completeMessage as text that fades in, holds for 0.8 seconds, fades out and then
 * destroys itself. It drifts along z the whole time.
 */
using UnityEngine;
using System.Collections;

public class CsComplete : MonoBehaviour {

	private TextMesh tm;

	// Use this for initialization
	void Start () {
		// Size scales with screen height against a 1280-pixel reference. A 640-pixel-high screen
		// gets half the scale.
		transform.localScale = new Vector3(Screen.height/1280f, Screen.height/1280f, Screen.height/1280f)*20;
		transform.position = new Vector3(500, -0.390625f * Screen.height, 0.078125f * Screen.height);
		tm = transform.GetComponent<TextMesh>();
		tm.text = CsGameMgr.completeMessage;
		tm.color = new Color(tm.color.r, tm.color.g, tm.color.b, 0);
		StartCoroutine(fade());
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator fade()
	{
		// Twenty steps of 0.05 take alpha from 0 to 1. Each step also moves z by
		// Screen.height/256, which is 5 units at 1280 pixels.
		for (int i = 0; i < 20; i++)
		{
			tm.color = new Color(tm.color.r, tm.color.g, tm.color.b, tm.color.a + 0.05f);
			tm.transform.position = new Vector3(tm.transform.position.x, tm.transform.position.y, tm.transform.position.z - (0.00390625f * Screen.height));
			yield return new WaitForSeconds(0.005f);
		}
		yield return new WaitForSeconds(0.8f);
		for (int i = 0; i < 20; i++)
		{
			tm.color = new Color(tm.color.r, tm.color.g, tm.color.b, tm.color.a - 0.05f);
			tm.transform.position = new Vector3(tm.transform.position.x, tm.transform.position.y, tm.transform.position.z - (0.00390625f * Screen.height));
			yield return new WaitForSeconds(0.005f);
		}
		Destroy(gameObject);
	}
}
