/*
 * A floating minerals and damage readout, tinted by planet skin, that rises and fades.
 * CsGameMgr.numOfTapTexts counts the live copies.
 */
using UnityEngine;
using System;

public class CsCrash : MonoBehaviour {

	private TextMesh tm;
	private float alpha = 1.2f;

	// Use this for initialization
	void Start () {
		// Each destroy path below decrements this counter again.
		CsGameMgr.numOfTapTexts++;
		tm = transform.GetComponent<TextMesh>();
		switch (CsGameMgr.planetSkin)
		{
		case 1:
			tm.color = new Color(1f,1f,0f); break;
		case 2:
			tm.color = new Color(1f,0.5f,0f); break;
		case 3:
			tm.color = new Color(1f,0f,0f); break;
		case 4:
			tm.color = new Color(0f,1f,1f); break;
		}
		tm.text = Language.minerals[Language.selected] + " +" + CsGameMgr.floatToMoneyString(CsGameMgr.pps*CsGameMgr.str.getAmount(),1) + "\n" + Language.damage[Language.selected] + " +" + (CsGameMgr.str.getAmount()*CsGameMgr.str.getAmount()*0.1f).ToString("N0");
		transform.localScale = new Vector3(Screen.height/1280f, Screen.height/1280f, Screen.height/1280f)*10;
		transform.position = new Vector3(5000f, UnityEngine.Random.Range(144,192)/1280f*Screen.height, UnityEngine.Random.Range(-Screen.width*0.05f,Screen.width*0.05f));
	}
	
	// Update is called once per frame
	void Update () {
		// While ten or more texts are live, copies remove themselves until the count drops below
		// ten.
		if (CsGameMgr.numOfTapTexts >= 10)
		{
			CsGameMgr.numOfTapTexts--;
			Destroy(gameObject);
			return;
		}
		// Alpha starts at 1.2 and falls by 0.02 per frame, so the text is gone after about 60
		// frames.
		alpha = alpha - 0.02f;
		tm.color = new Color(tm.color.r, tm.color.g, tm.color.b, alpha);
		// While alpha is at least 0.9, roughly the first 15 frames, this cancels the upward move
		// below. The text therefore holds still before it rises.
		if (alpha >= 0.9f)
		{
			transform.Translate(0, Screen.height*-0.003f, 0);
		}
		transform.Translate(0, Screen.height*0.003f, 0);
		if (tm.color.a <= 0 || CsGameMgr.menuOpening || CsGameMgr.menuOpened)
		{
			CsGameMgr.numOfTapTexts--;
			Destroy(gameObject);
		}
	}

	void OnApplicationPause(bool paused) {
		if (!paused)
		{
			CsGameMgr.numOfTapTexts--;
			Destroy(gameObject);
		}
	}


}
