/*
 * Level-up text that starts at 1.2 screen widths in z, sized from screen height, and moves along
 * local x each frame until its z drops to -1.2 screen widths. It flashes between two font
 * materials every 0.15 seconds and removes itself when the app resumes.
 */
using UnityEngine;

public class CsLevelUp : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3(Screen.height/1280f, Screen.height/1280f, Screen.height/1280f) * 10.0f;
		
		transform.position = new Vector3(5000.0f, 0.37109375f*Screen.height, Screen.width * 1.2f);
		
		darken ();
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Screen.width*0.009f, 0.0f, 0.0f);
		
		if (transform.position.z <= Screen.width*-1.2f) {
			Destroy(gameObject);		
		}
	}

	void OnApplicationPause(bool paused){
		if (!paused) {
			Destroy (gameObject);
		}
	}

	void darken(){
		renderer.material = (Material)Resources.Load ("FONT_3D_TICK_DISABLED");
		Invoke ("lighten", 0.15f);
	}
	
	void lighten(){
		renderer.material = (Material)Resources.Load ("FONT_3D_TICK");
		Invoke ("darken", 0.15f);
	}
}
