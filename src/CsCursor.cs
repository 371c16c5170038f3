/*
 * Draws a cursor for the first touch. A circle appears near where the finger lands and becomes an
 * arrow along the main drag axis once the drag is long enough. On release the cursor hides and
 * leaves a half-second copy of its last sprite.
 */
using UnityEngine;

public class CsCursor : MonoBehaviour {

	public Camera cam;
	public Sprite circle;
	public Sprite arrow;
	private SpriteRenderer sr;
	private Vector2 iniPos = new Vector2();
	private Vector2 curPos = new Vector2();

	void Start () {
		transform.localScale = new Vector3(Screen.height/1280f, Screen.height/1280f, Screen.height/1280f)*125;
		sr = gameObject.GetComponent<SpriteRenderer>();
		transform.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 0)
			return;
		Touch touch = Input.GetTouch(0);
		switch (touch.phase)
		{
		case TouchPhase.Began:
			transform.renderer.enabled = true;
			iniPos = touch.position;
			transform.position = cam.ScreenToWorldPoint (iniPos);
			// Adds an x offset of 100 at a 1280-pixel screen height, scaled with Screen.height.
			transform.position = new Vector3(transform.position.x +100*Screen.height/1280f, transform.position.y, transform.position.z);
			sr.sprite = circle;
			break;
		case TouchPhase.Moved:
			curPos = touch.position;
			// The threshold is 15% of screen width. At 1080 pixels wide, a drag longer than 162
			// pixels shows the arrow. A drag of (+200, +50) is mostly horizontal and rightward, so
			// it gives a z rotation of 270.
			if (Vector2.Distance(curPos, iniPos) > Screen.width*0.15f)
			{
				sr.sprite = arrow;
				if (Mathf.Abs(curPos.x - iniPos.x) > Mathf.Abs(curPos.y - iniPos.y))
				{
					if (curPos.x - iniPos.x > 0)
					{
						transform.rotation = Quaternion.Euler(0, -90, 270);
					}
					else
					{
						transform.rotation = Quaternion.Euler(0, -90, 90);
					}
				}
				else
				{
					if (curPos.y - iniPos.y < 0)
					{
						transform.rotation = Quaternion.Euler(0, -90, 180);
					}
					else
					{
						transform.rotation = Quaternion.Euler(0, -90, 0);
					}
				}
			}
			else
			{
				sr.sprite = circle;
			}
			break;
		case TouchPhase.Ended:
			transform.renderer.enabled = false;

			// The clone copies the sprite, position, rotation and scale, so it holds the final
			// look for 0.5 seconds.
			GameObject clone = new GameObject();
			SpriteRenderer cloneRenderer = clone.AddComponent("SpriteRenderer") as SpriteRenderer;
			cloneRenderer.sprite = sr.sprite;
			
			clone.transform.position = transform.position;
			clone.transform.rotation = transform.rotation;
			clone.transform.localScale = transform.localScale;
			Destroy(clone, 0.5f);
			break;
		}
	}
}
