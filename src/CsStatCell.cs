/*
 * Keeps one stat cell current. Start binds the TextMesh children under Text and picks the shared
 * CsGameMgr Stat from the first child's name. Each frame, Update pulses the outer frame and
 * rewrites the label, effect preview, amount and price in the selected language. It also greys the
 * cost when no point can be bought. The Strength and Intelligence previews restate the formulas
 * CsTap applies to a tap, so the two must change together.
 */
using UnityEngine;

public class CsStatCell : MonoBehaviour
{


	private TextMesh statLabel, statGuide, value, cost, costLabel;
	private Transform frameOuter;
	private Stat stat;
	private string statName = string.Empty;
	
	/// <summary>
	/// Running product of the factors applied to frameOuter, so it tracks the frame's size relative
	/// to its starting scale.
	/// </summary>
	private float frameScale = 1;
	private bool shrinking = true;
	
	void Start ()
	{
		statLabel = transform.Find ("Text/Stat").GetComponent<TextMesh> ();
		statGuide = transform.Find ("Text/Stat Guide").GetComponent<TextMesh> ();
		value = transform.Find ("Text/Value").GetComponent<TextMesh> ();
		cost = transform.Find ("Text/Cost").GetComponent<TextMesh> ();
		costLabel = transform.Find ("Text/Cost Label").GetComponent<TextMesh> ();
		
		// The first child's name must be one of the five lowercase keys below; any other name
		// leaves stat null, and Update dereferences it every frame.
		statName = transform.GetChild (0).name;
		switch (statName) {
		case "str": 
			stat = CsGameMgr.str;
			break;
		case "dex": 
			stat = CsGameMgr.dex;
			break;
		case "ing": 
			stat = CsGameMgr.ing;
			break;
		case "con": 
			stat = CsGameMgr.con;
			break;
		case "luk": 
			stat = CsGameMgr.luk;
			break;
		}
		
		frameOuter = transform.Find ("Frame/frameOuter");
	}
	
	void Update ()
	{
		
		//frame selection effect
		if (shrinking) {
			// Shrinking 1% a frame reaches 0.75 after 29 frames on the first pass (0.99^29 ≈
			// 0.747) and about 39 frames on later passes from 1.1; growing 2% a frame takes about
			// 20 frames to pass 1.1, so the pulse is timed in frames, not seconds.
			frameOuter.transform.localScale *= 0.990f;
			frameScale *= 0.990f;
			if (frameScale <= 0.75f) {
				shrinking = false;
			}
		} else {
			frameOuter.transform.localScale *= 1.020f;
			frameScale *= 1.020f;
			if (frameScale >= 1.1f) {
				shrinking = true;
			}
		}
		
		
		switch (statName) {
		case "str":
			statLabel.text = Language.str [Language.selected];
			// Minerals per tap match CsTap without the Focus factor: at 20 Strength 1 + 400 * 0.25
			// = 101. From 100 it adds pps / (1 + conBonusScale) * 0.15, dividing the buff out
			// again.
			statGuide.text = Language.strGuide [Language.selected] [0] + " +" + CsGameMgr.floatToMoneyString ((CsGameMgr.str.getAmount () >= 100) ? (1f + Mathf.Pow (CsGameMgr.str.getAmount (), 2) * 0.25f + CsGameMgr.pps / (1f + CsGameMgr.conBonusScale) * 0.15f) : (1f + Mathf.Pow (CsGameMgr.str.getAmount (), 2) * 0.25f), 0) + Language.strGuide [Language.selected] [1] + " +" + (CsGameMgr.str.getAmount () * 0.1f + 1).ToString ("N0");
			break;
		case "dex":
			statLabel.text = Language.dex [Language.selected];
			// Shows 0.3% per point, e.g. 50 points read as +15.0%.
			statGuide.text = Language.dexGuide [Language.selected] + " +" + (0.3f * CsGameMgr.dex.getAmount ()).ToString ("N1") + "%";
			break;
		case "ing":
			statLabel.text = Language.ing [Language.selected];
			// Experience per tap before CsTap's Focus multiplier is 10 + 29 per point, so 10
			// points give 300; from 100 points it adds 0.045% of the experience left to the next
			// level.
			statGuide.text = Language.ingGuide [Language.selected] + " +" + ((CsGameMgr.ing.getAmount () < 100) ? (10 + 29 * CsGameMgr.ing.getAmount ()) : (CsGameMgr.expLeftToNextLevel * 0.00045f + (10 + 29 * CsGameMgr.ing.getAmount ()))).ToString ("N1");
			break;
		case "con":
			statLabel.text = Language.con [Language.selected];
			// 0.3% per point, doubled from 100 points: 99 points show 29.7%, 100 show 60.0%.
			statGuide.text = Language.conGuide [Language.selected] + " +" + (0.3f * CsGameMgr.con.getAmount () * ((CsGameMgr.con.getAmount () >= 100) ? 2 : 1)).ToString ("N1") + "%";
			break;
		case "luk":
			statLabel.text = Language.luk [Language.selected];
			// The numerator clamps to 50–100 and the denominator to 60–480: 0 points give
			// 50/480×100 = 10.4, 100 give 100/80×100 = 125.0, and from 105 on it stays at
			// 100/60×100 = 166.7.
			statGuide.text = Language.lukGuide [Language.selected] + " ×" + (Mathf.Clamp (50 + 0.5f * CsGameMgr.luk.getAmount (), 50, 100) / Mathf.Clamp (480 - 4 * CsGameMgr.luk.getAmount (), 60, 480) * 100).ToString ("N1");
			break;
		}
		
		value.text = stat.getAmount ().ToString ("N0");
		cost.text = stat.getPrice ().ToString ("N0");
		
		//coloring the number when disabled
		costLabel.text = Language.spRequired [Language.selected];
		// As in Stat.add, a point needs a stat point and the price in minerals; the material is
		// reloaded from Resources every frame.
		if (stat.getPrice () > CsGameMgr.score || CsGameMgr.statPoint < 1) {
			cost.renderer.material = (Material)Resources.Load ("FONT_3D_TICK_DISABLED");
		} else {
			cost.renderer.material = (Material)Resources.Load ("FONT_3D_TICK");
		}
		
	}
}
