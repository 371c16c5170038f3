/*
 * Shows the description popup for CsGameMgr.statToDescribe. It sizes and places itself against a
 * 1280-pixel-high reference screen, fills in the text for the selected language, and steps one
 * 185-pixel row lower per stat in the order Str, Dex, Ing, Con, Luk. It removes itself after five
 * seconds or on the first Fire1 or Escape press.
 */
using UnityEngine;

public class CsStatDescription : MonoBehaviour
{
	
	private TextMesh description;
	
	void Start ()
	{
		transform.localScale = new Vector3 (0, 175 * Screen.height / 1280.0f, 600 * Screen.height / 1280.0f);
		transform.position = new Vector3 (800, 485.0f / 1280 * Screen.height, 0);
		description = transform.Find ("Description").GetComponent<TextMesh> ();
		// Index 3 is JPN in Language.languageCode; that text is drawn at 80% size.
		if (Language.selected == 3) {
			description.transform.localScale *= 0.8f;
		}
		switch (CsGameMgr.statToDescribe) {
		// Keys here are capitalised, unlike the lowercase child names CsStatCell matches; an
		// unmatched key leaves the text and position unchanged.
		case "Str":
			description.text = Language.strDescription [Language.selected];
			this.transform.Translate (0, -185.0f / 1280 * Screen.height * 0, 0);
			break;
		case "Dex":
			description.text = Language.dexDescription [Language.selected];
			this.transform.Translate (0, -185.0f / 1280 * Screen.height * 1, 0);
			break;
		case "Ing":
			description.text = Language.ingDescription [Language.selected];
			this.transform.Translate (0, -185.0f / 1280 * Screen.height * 2, 0);
			break;
		case "Con":
			description.text = Language.conDescription [Language.selected];
			this.transform.Translate (0, -185.0f / 1280 * Screen.height * 3, 0);
			break;
		case "Luk":
			description.text = Language.lukDescription [Language.selected];
			this.transform.Translate (0, -185.0f / 1280 * Screen.height * 4, 0);
			break;
		}
	
		Destroy (this.gameObject, 5.0f);
	}
	
	void Update ()
	{
		if (Input.GetButtonDown ("Fire1") || Input.GetKeyDown (KeyCode.Escape)) {
			Destroy (this.gameObject);
		}
	}
}
