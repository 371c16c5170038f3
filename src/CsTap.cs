/*
 * Spawns one floating text for a tap. Start counts it in CsGameMgr.numOfTapTexts, tints it by
 * planet skin, computes the tap's minerals, experience and damage, and places it at a random
 * height and depth. Update fades and raises it, then removes it once it has faded, when a menu
 * opens, or when ten texts exist. Every removal path decrements the shared count.
 */
using UnityEngine;

public class CsTap : MonoBehaviour
{
	
	TextMesh tm;
	float alpha = 1.20f;
	float exp, mineral;
	
	void Start ()
	{
		CsGameMgr.numOfTapTexts++;
		tm = transform.GetComponent<TextMesh> ();
		switch (CsGameMgr.planetSkin) {
		case 1:
			tm.color = new Color (1, 1, 0);
			break;
		case 2:
			tm.color = new Color (1, 0.5f, 0);
			break;
		case 3:
			tm.color = new Color (1, 0, 0);
			break;
		case 4:
			tm.color = new Color (0, 1, 1);
			break;
		}
		
		// With 10 Intelligence and conBonusScale 0.5, experience is (10 + 290) × 1.5 = 450; the
		// level-based bonus from 100 points is added after the Focus multiplier.
		exp = (10 + 29 * CsGameMgr.ing.getAmount ()) * (1f + CsGameMgr.conBonusScale);
		if (CsGameMgr.ing.getAmount () >= 100) {
			exp += CsGameMgr.expLeftToNextLevel * 0.00045f;
		}
		
		mineral = (1 + Mathf.Pow (CsGameMgr.str.getAmount (), 2) * 0.25f) * (1f + CsGameMgr.conBonusScale);
		if (CsGameMgr.str.getAmount () >= 100) {
			// Like the experience bonus, this production share is added outside the Focus
			// multiplier.
			mineral += CsGameMgr.pps * 0.15f;
		}
		
		tm.text = Language.minerals [Language.selected] + " +" + CsGameMgr.floatToMoneyString (mineral, 1) + "\n" + Language.exp [Language.selected] + " +" + exp.ToString ("N0") + "\n" + Language.damage [Language.selected] + " +" + (CsGameMgr.str.getAmount () * 0.1f + 1).ToString ("N0");
		
		transform.localScale = new Vector3 (Screen.height / 1280.0f, Screen.height / 1280.0f, Screen.height / 1280.0f) * 10;
		transform.position = new Vector3 (5000, UnityEngine.Random.Range (144, 192) / 1280.0f * Screen.height, UnityEngine.Random.Range (-Screen.width * 0.05f, Screen.width * 0.05f));
		
	}
	
	void Update ()
	{
		// The tenth Start raises the count to 10. The first text whose Update then runs decrements
		// and destroys itself, so one text goes per frame until fewer than ten remain.
		if (CsGameMgr.numOfTapTexts >= 10) {
			CsGameMgr.numOfTapTexts--;
			Destroy (gameObject);
			return;
		}
		
		// Alpha starts at 1.2, so the text stays fully opaque about 10 frames before fading; it is
		// gone after 61 frames.
		alpha -= 0.02f;
		tm.color = new Color (tm.color.r, tm.color.g, tm.color.b, alpha);
		// While alpha is at least 0.9, for about the first 15 frames, the two translations cancel
		// and the text holds still; after that it rises 0.3% of screen height per frame.
		if (alpha >= 0.9f) {
			transform.Translate (0, Screen.height * -0.003f, 0);
		}
		transform.Translate (0, Screen.height * 0.003f, 0);
		
		// Color does not clamp alpha, so it is gone once it reaches 0 or below; menus also clear
		// all tap texts at once.
		if (tm.color.a <= 0 || CsGameMgr.menuOpening || CsGameMgr.menuOpened) {
			CsGameMgr.numOfTapTexts--;
			Destroy (gameObject);
		}
	
	}
	
	void OnApplicationPause (bool paused)
	{
		// A false flag means the app has resumed, so texts from before the pause are dropped.
		if (!paused) {
			CsGameMgr.numOfTapTexts--;
			Destroy (gameObject);
		}
	}
}
