/*
 * Drives one shop row. Start finds its text meshes and button under fixed child paths, then binds
 * the row to one shared CsGameMgr item chosen by the name of its first child. Update then
 * refreshes the owned amount, production and price with localized labels every frame, spins the
 * button, and shows the price with the disabled font while it is above the current score.
 */
using UnityEngine;

public class CsItemCell : MonoBehaviour {

	private TextMesh amount;
	private TextMesh amountLabel;
	
	private TextMesh production;
	private TextMesh productionLabel;
	
	private TextMesh price;
	private TextMesh priceLabel;
	
	private string itemName = string.Empty;

	private Transform buttonOuter;
	private Item item;

	// Use this for initialization
	void Start () {
		amount = transform.Find ("Text/Amount").GetComponent<TextMesh> ();
		amountLabel = transform.Find ("Text/Amount Label").GetComponent<TextMesh> ();

		production = transform.Find ("Text/Production").GetComponent<TextMesh> ();
		productionLabel = transform.Find ("Text/Production Label").GetComponent<TextMesh> ();

		price = transform.Find ("Text/Price").GetComponent<TextMesh> ();
		priceLabel = transform.Find ("Text/Price Label").GetComponent<TextMesh> ();
		
		buttonOuter = transform.Find ("Button/buttonOuter");

		// The child name must equal one of the lowercase keys below for an item to be bound; any
		// other name matches no case.
		itemName = transform.GetChild(0).name;

		switch(itemName){
		case "pickaxe":
			item=CsGameMgr.pickaxe;
			break;
		case "drill":
			item=CsGameMgr.drill;
			break;
		case "vehicle":
			item=CsGameMgr.vehicle;
			break;
		case "robot":
			item=CsGameMgr.robot;
			break;
		case "cyborg":
			item=CsGameMgr.cyborg;
			break;
		case "satellite":
			item=CsGameMgr.satellite;
			break;
		case "deathstar":
			item=CsGameMgr.deathstar;
			break;
		case "eater":
			item=CsGameMgr.eater;
			break;
		case "essence":
			item=CsGameMgr.essence;
			break;
		case "aether":
			item=CsGameMgr.aether;
			break;
		}
		
	}

	// Update is called once per frame
	void Update () {
		// smoothDeltaTime keeps the turn near 10 degrees per second whatever the frame rate.
		buttonOuter.Rotate (0.0f, 0.0f, -Time.smoothDeltaTime*10.0f);
		// N0 gives group separators and no decimals, e.g. 12345 shows as 12,345 under an English
		// culture.
		amount.text = item.getAmount().ToString("N0");
		amountLabel.text = Language.owned[Language.selected];

		production.text = CsGameMgr.floatToMoneyString(item.getProduction(), 0);
		productionLabel.text = Language.production[Language.selected];

		price.text = CsGameMgr.floatToMoneyString(item.getPrice(), 0);
		priceLabel.text = Language.price[Language.selected];

		// At a price of 500, a score of 499 picks the disabled font and a score of 500 the normal
		// one.
		if (item.getPrice() > CsGameMgr.score) {
			price.renderer.material = (Material)Resources.Load ("FONT_3D_TICK_DISABLED");
		} else {
			price.renderer.material = (Material)Resources.Load ("FONT_3D_TICK");
		}
	}
}
