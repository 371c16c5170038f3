/*
 * A timed event popup that keeps CsGameMgr.eventUp true while it is shown. The first Fire1 press
 * outside menus grants one of seven random rewards, and the popup stays three more seconds.
 * Without a press, it disappears after a duration based on luk.
 */
using UnityEngine;

public class CsEvent : MonoBehaviour {

	private float duration;
	private float initial;
	private bool given = false;
	private TextMesh txt;
	// Use this for initialization
	void Start () {
		CsGameMgr.eventUp = true;
		initial = Time.time;
		txt = transform.Find("Event Text").GetComponent<TextMesh>();
		txt.text = "!!! " + Language.eventOccurs[Language.selected] + " !!!";
		// The time to claim grows with luk, clamped to 4 to 50 seconds. For example, luk 20 gives
		// 12 seconds, and luk 3 gives 1.8, which is raised to 4.
		duration = Mathf.Clamp(0.6f*CsGameMgr.luk.getAmount(), 4f, 50f);
		transform.localScale = new Vector3(0, 100*Screen.height/1280f,560*Screen.height/1280f);
		transform.position = new Vector3(5000f, 0.28515625f*Screen.height, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// The given flag makes the reward one-time, even though the object lives on afterwards.
		if (Input.GetButtonDown("Fire1") && !CsGameMgr.menuOpened && !CsGameMgr.menuOpening && !given)
		{
			given = true;
			if (CsGameMgr.sfxOn)
			{
				audio.Play();
			}
			// Integer Range excludes the upper bound, so cases 0 to 6 are equally likely.
			switch (UnityEngine.Random.Range(0,7))
			{
			case 0:
				txt.text = Language.ownedMinerals[Language.selected] + " +10%";
				CsGameMgr.score = CsGameMgr.score * 1.1f;
				break;
			case 1:
				txt.text = Language.minerals[Language.selected] + " +11" + Language.minuteProduction[Language.selected];
				CsGameMgr.score = CsGameMgr.score + CsGameMgr.pps * 60f * 11f;
				break;
			case 2:
				txt.text = Language.randomStats[Language.selected]  + " +3";
				for (int i = 0; i < 3; i++)
				{
					CsGameMgr.statList[UnityEngine.Random.Range(0,CsGameMgr.statList.Length)].increase();
				}
				break;
			case 3:
				txt.text = Language.statPoint[Language.selected] + " +1";
				CsGameMgr.statPoint++;
				break;
			case 4:
				txt.text = Language.exp[Language.selected] + " + 60%P";
				CsGameMgr.exp = CsGameMgr.exp + CsGameMgr.expLeftToNextLevel * 0.6f;
				break;
			case 5:
				txt.text = Language.randomOwnedTools[Language.selected] + " +3";
				for (int i = 0; i < 3; i++)
				{
					// A random tool is raised only if it is owned. Otherwise a tool from the lower
					// half is tried, and failing that, the first tool. The half is truncated, so
					// eight tools give indices 0 to 3.
					Item it = CsGameMgr.itemList[UnityEngine.Random.Range(0,CsGameMgr.itemList.Length)];
					if (it.getAmount() > 0)
					{
					    it.increase();
					}
					else
					{
						it = CsGameMgr.itemList[UnityEngine.Random.Range(0,(int)(CsGameMgr.itemList.Length*0.5f))];
						if (it.getAmount() > 0)
						{
							it.increase();
						}
						else
						{
							CsGameMgr.itemList[0].increase();
						}
					}
				}
				break;
			case 6:
				txt.text = Language.bestTool[Language.selected] + " +1";
				for (int i = 0; i < CsGameMgr.itemList.Length; i++)
				{
					// Scans from the last tool downward, and the highest owned tool gains one. If
					// no tool is owned, nothing changes.
					int owned = CsGameMgr.itemList[CsGameMgr.itemList.Length-1-i].getAmount();
					if (owned != 0)
					{
						CsGameMgr.itemList[CsGameMgr.itemList.Length-1-i].setAmount(owned+1);
						break;
					}
				}
				break;
            }
				// eventDown runs at 2.99 seconds, before destruction at 3.01, so eventUp is
				// cleared in both endings.
				Invoke("eventDown", 2.99f);
				Destroy(gameObject, 3.01f);
			}
		if (!given && Time.time - initial >= duration)
		{
			CsGameMgr.eventUp = false;
			Destroy(gameObject);
		}
	}

	private void eventDown()
	{
		CsGameMgr.eventUp = false;
	}
}
