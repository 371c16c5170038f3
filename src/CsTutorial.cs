/*
 * Shows the selected language's tutorial pages, one per Fire1 press, then stores "main" as the
 * level to load and opens the loading scene; Start also requests social sign-in.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class CsTutorial : MonoBehaviour
{
	public TextMesh txt;
	int page = 0;
	
	void Start ()
	{
		txt.text = Language.tutorial [Language.selected] [page];
		
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				PlayerPrefs.SetString ("signedIn", "true");
				PlayerPrefs.Save ();
			}
			
		});
	}
	
	void Update ()
	{
		
		if (Input.GetButtonDown ("Fire1")) {
			page++;
			// Length is read per language, so page counts may differ between languages.
			if (page < Language.tutorial [Language.selected].Length) {
				txt.text = Language.tutorial [Language.selected] [page];
			} else {
				CsGameMgr.levelToLoad = "main";
				PlayerPrefs.SetString ("levelToLoad", CsGameMgr.levelToLoad);
				PlayerPrefs.Save ();
				Application.LoadLevel ("loading");
			}
		}
		
	}
}
