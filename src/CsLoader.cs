/*
 * Loading screen that picks the game language from the system language and stores it in
 * PlayerPrefs. It then takes a saved level name if one exists and loads that level after a random
 * wait of half a second to a second, while three loader graphics spin at different speeds and
 * directions.
 */
using UnityEngine;
using System.Collections;

//actually also manages getting the language

public class CsLoader : MonoBehaviour {

	public GameObject loading_1;
	public GameObject loading_2;
	public GameObject loading_3;

	void Start () {
		// Korean, French and Japanese map to indices 1 to 3 of the Language tables, and any other
		// system language uses index 0.
		switch(Application.systemLanguage){
		case SystemLanguage.Korean:
			Language.selected = 1;
			break;
		case SystemLanguage.French:
			Language.selected = 2;
			break;
		case SystemLanguage.Japanese:
			Language.selected = 3;
			break;
		default:
			Language.selected = 0;
			break;
		}

		PlayerPrefs.SetInt ("language", Language.selected);
		PlayerPrefs.Save ();

		//get scene to load
		if (PlayerPrefs.GetString ("levelToLoad") != string.Empty) {
			CsGameMgr.levelToLoad = PlayerPrefs.GetString ("levelToLoad");
		}

		StartCoroutine (loadLevel ());

		loading_1.transform.Rotate(0.0f, 0.0f, Random.rotation.z);
		loading_2.transform.Rotate(0.0f, 0.0f, Random.rotation.z);
		loading_3.transform.Rotate(0.0f, 0.0f, Random.rotation.z);
	}

	void Update () {
		loading_1.transform.Rotate(0.0f, 0.0f, Time.smoothDeltaTime * -120.0f);
		loading_2.transform.Rotate(0.0f, 0.0f, Time.smoothDeltaTime * 400.0f);
		loading_3.transform.Rotate(0.0f, 0.0f, Time.smoothDeltaTime * -500.0f);
	}

	IEnumerator loadLevel(){
		
		yield return new WaitForSeconds (Random.Range (0.5f, 1.0f));

		Application.LoadLevel (CsGameMgr.levelToLoad);
	}
}
