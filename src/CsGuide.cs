/*
 * Shows one random guide line in the selected language, sized and placed from the screen size,
 * then slides it along its local x each frame until its z reaches three screen widths, when it is
 * destroyed; its font material swaps every half second.
 */
using UnityEngine;

public class CsGuide : MonoBehaviour {

	private TextMesh tm;
	
	void Start() {
		
		tm = transform.GetComponent<TextMesh>();
		
		tm.text = Language.guides[Language.selected][Random.Range(0 , Language.guides[Language.selected].Length)];

		// Scale follows screen height, so at 640 pixels it is 640/1280*20 = 10 on each axis.
		transform.localScale = new Vector3(Screen.height/1280f, Screen.height/1280f, Screen.height/1280f) * 20.0f;

		transform.position = new Vector3(5000.0f, 0.0390625f*Screen.height, Screen.width * -3.0f);

		darken ();
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Screen.width*-0.005f, 0.0f, 0.0f);
		
		if (transform.position.z >= Screen.width*3) {
			Destroy(gameObject);		
		}
	}
	
	void darken(){
		renderer.material = (Material)Resources.Load ("FONT_3D_HANNA_DISABLED");
		Invoke ("lighten", 0.5f);
	}
	
	void lighten(){
		renderer.material = (Material)Resources.Load ("FONT_3D_HANNA");
		Invoke ("darken", 0.5f);
	}
}
