/*
 * Forces landscape orientation. On each frame with a touch, it casts a ray from the main camera
 * through the first touch point and draws a red debug ray when it hits an object named Planet
 * within 150 units.
 */
using UnityEngine;

public class CsMiniMgr : MonoBehaviour {

	public GameObject sheep;

	Touch touch;
	Vector2 target;

	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	void Update () {

		if (Input.touchCount > 0) {
						touch = Input.GetTouch (0);

						target = new Vector2 (touch.position.x, touch.position.y);

						Ray ray = Camera.main.ScreenPointToRay (target);
						RaycastHit hitInfo;

						if (Physics.Raycast (ray, out hitInfo, 150.0f)) {
								if (hitInfo.transform.name == "Planet") {
										Debug.DrawRay (Camera.main.transform.position, ray.direction * 150.0f, Color.red);
								}
						}
				}
	}
}
