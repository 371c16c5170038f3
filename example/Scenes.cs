/*
 * Builds every scene the game can load out of plain objects and components, since nothing is read
 * from scene files. register must run first: it fills the shared sprite and clip fields, registers
 * the named materials and prefabs, and hands each scene builder to the engine by name without
 * running it. A builder runs only when its scene is loaded, and only then reads those fields and
 * loads assets. Menu items are placed in page units through at and button, which map a 720 x 1280
 * pixel layout onto one face of a unit cube.
 */
using UnityEngine;

/// <summary>
/// Builds in code the scenes that the scripts belong to, from just the objects, components and
/// public fields they use, and registers them and the assets with the engine stand-in. Art is
/// blank: materials, sprites and clips are named placeholders.
/// </summary>
public static class Scenes
{
	static Vector3 one = new Vector3 (1, 1, 1);
	/// <summary>
	/// Null until register runs, so a scene built before it would wire empty sprite and clip
	/// references.
	/// </summary>
	static Sprite circle, arrow;
	static AudioClip confirmed, escape, swipe, beep, coin, bgm;

	/// <summary>
	/// Assets are registered before the scenes because main reads the clips and sprites and loads
	/// "Explosion" by name while it builds.
	/// </summary>
	public static void register ()
	{
		// Gives "Planet 1" to "Planet 4", one material for each index from 1 to 4.
		for (int i = 1; i <= 4; i++) {
			Engine.asset ("Planet " + i, new Material { name = "Planet " + i });
		}
		foreach (string font in new string[] { "FONT_3D_HANNA", "FONT_3D_HANNA_DISABLED", "FONT_3D_TICK", "FONT_3D_TICK_DISABLED" }) {
			Engine.asset (font, new Material { name = font });
		}
		circle = new Sprite { name = "circle" };
		arrow = new Sprite { name = "arrow" };
		confirmed = new AudioClip { name = "confirmed" };
		escape = new AudioClip { name = "escape" };
		swipe = new AudioClip { name = "swipe" };
		beep = new AudioClip { name = "beep" };
		coin = new AudioClip { name = "coin" };
		bgm = new AudioClip { name = "bgm" };
		// The explosion object is registered as a loadable asset rather than added to a scene, so
		// main can fetch it through Resources.Load.
		GameObject explosion = new GameObject ("Explosion");
		explosion.AddComponent<ExplosionMat> ();
		Engine.asset ("Explosion", explosion);
		GameObject tapText = prefabText ("Tap Text");
		tapText.AddComponent<CsTap> ();
		Engine.asset ("Tap Text", tapText);
		// The builders are passed, not called; each one runs when its scene name is loaded.
		Engine.addScene ("loading", loading);
		Engine.addScene ("tutorial", tutorial);
		Engine.addScene ("main", main);
		Engine.addScene ("mini", mini);
	}

	static GameObject make (string name, GameObject parent, Vector3 position, Vector3 scale)
	{
		GameObject go = new GameObject (name);
		// A null parent leaves the object at the root of the scene.
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		// Set after parenting so position, rotation and scale are relative to the parent rather
		// than the world.
		go.transform.localPosition = position;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = scale;
		return go;
	}

	// A text faces the cameras that look along its own z axis.
	static TextMesh text (string name, GameObject parent, Vector3 position)
	{
		return text (name, parent, position, 90);
	}

	static TextMesh text (string name, GameObject parent, Vector3 position, float turn)
	{
		GameObject go = make (name, parent, position, one);
		// Turn is about y: 90 turns local z toward world +x, 0 keeps it along +z, and -90 turns it
		// toward -x.
		go.transform.localRotation = Quaternion.Euler (0, turn, 0);
		return go.AddComponent<TextMesh> ();
	}

	static GameObject prefabText (string name)
	{
		GameObject go = prefab (new GameObject (name));
		// Same 90 degree turn as the default text, set on the world rotation because the prefab
		// has no parent.
		go.transform.rotation = Quaternion.Euler (0, 90, 0);
		go.AddComponent<TextMesh> ();
		return go;
	}

	// A point on a menu page or the main screen, from screen pixels, in front of the cube.
	static Vector3 at (float x, float y)
	{
		// x sits just past the cube face at -0.5, so items lie in front of it; 1280 pixels span
		// one unit of y and 720 pixels one unit of z, with pixel x running toward -z. For example
		// at(600, 1040) gives (-0.51, 0.3125, -0.333), and the screen centre (360, 640) gives
		// (-0.51, 0, 0).
		return new Vector3 (-0.51f, (y - 640) / 1280f, -(x - 360) / 720f);
	}

	// A tappable box of w x h pixels.
	static GameObject button (string name, GameObject parent, float x, float y, float w, float h)
	{
		// The unit box collider is scaled to w x h pixels on the page and 0.01 thick; a 200 x 150
		// button becomes 0.278 along z and 0.117 along y.
		GameObject go = make (name, parent, at (x, y), new Vector3 (0.01f, h / 1280f, w / 720f));
		go.AddComponent<BoxCollider> ();
		return go;
	}

	static GameObject prefab (GameObject go)
	{
		Engine.prefab (go);
		return go;
	}

	static Camera camera (string name, Vector3 position, Quaternion rotation)
	{
		GameObject go = make (name, null, position, one);
		go.transform.rotation = rotation;
		Camera cam = go.AddComponent<Camera> ();
		// Every camera built here clears to black.
		cam.backgroundColor = new Color (0, 0, 0);
		return cam;
	}

	static void loading ()
	{
		CsLoader loader = new GameObject ("Loader").AddComponent<CsLoader> ();
		loader.loading_1 = new GameObject ("Loading 1");
		loader.loading_2 = new GameObject ("Loading 2");
		loader.loading_3 = new GameObject ("Loading 3");
	}

	static void tutorial ()
	{
		Camera cam = camera ("Main Camera", new Vector3 (0, 0, -10), Quaternion.identity);
		cam.gameObject.tag = "MainCamera";
		cam.orthographic = true;
		cam.orthographicSize = 640;
		// A turn of 0 keeps the text facing along +z, the way this camera looks from z = -10.
		TextMesh txt = text ("Tutorial", null, new Vector3 (0, 0, 0), 0);
		txt.gameObject.AddComponent<CsTutorial> ().txt = txt;
	}

	static void mini ()
	{
		camera ("Main Camera", new Vector3 (0, 0, -10), Quaternion.identity).gameObject.tag = "MainCamera";
		// A collider of radius 1.5: the unit sphere of radius 0.5 scaled by 3.
		make ("Planet", null, new Vector3 (0, 0, 0), one * 3).AddComponent<SphereCollider> ();
		GameObject sheep = new GameObject ("Sheep");
		sheep.AddComponent<CsSheep> ();
		new GameObject ("Mini").AddComponent<CsMiniMgr> ().sheep = sheep;
	}

	static void main ()
	{
		Camera mainCam = camera ("Main Camera", new Vector3 (715, 690, 0), Quaternion.Euler (45, 270, 0));
		mainCam.gameObject.tag = "MainCamera";
		Camera subCam = camera ("Sub Camera", new Vector3 (200, 0, 0), Quaternion.Euler (0, 90, 0));
		subCam.orthographic = true;
		subCam.orthographicSize = 640;

		GameObject mgrObject = new GameObject ("Game Manager");
		CsGameMgr mgr = mgrObject.AddComponent<CsGameMgr> ();
		mgrObject.AddComponent<AudioSource> ();
		AudioSource music = new GameObject ("BGM").AddComponent<AudioSource> ();
		music.clip = bgm;
		music.playOnAwake = true;
		mgr.bgmPlayer = music;
		mgr.confirmed = confirmed;
		mgr.escape = escape;
		mgr.swipe = swipe;
		mgr.beep = beep;
		mgr.coin = coin;
		mgr.subCam = subCam;

		// Scaled by 200, so its sphere collider has a radius of 100. The same object is later
		// given to the manager as both planet and planetPrefab.
		GameObject planet = make ("Planet", null, new Vector3 (0, 0, 0), one * 200);
		planet.AddComponent<SphereCollider> ();
		mgr.planetRenderer = planet.AddComponent<MeshRenderer> ();
		mgr.planet = planet;
		mgr.planetPrefab = planet;
		mgr.sunlight = new GameObject ("Sunlight");
		mgr.sunlight.AddComponent<Light> ();
		mgr.hpTextPivot = new GameObject ("HP Pivot");
		// The two HP texts are turned opposite ways, so one faces each side of the pivot.
		mgr.txtHpA = text ("HP A", mgr.hpTextPivot, new Vector3 (60, 130, 0), -90);
		mgr.txtHpB = text ("HP B", mgr.hpTextPivot, new Vector3 (-60, 130, 0), 90);
		mgr.hpBar = make ("HP Bar", null, new Vector3 (0, 115, 0), one);
		mgr.hpBar.AddComponent<MeshRenderer> ();

		// The menu: layout -> menuCube -> interactive, a cube with one page on each side face.
		mgr.layout = new GameObject ("Layout");
		mgr.menuCube = make ("Menu Cube", mgr.layout, new Vector3 (0, 0, 0), one);
		mgr.interactive = make ("Interactive", mgr.menuCube, new Vector3 (0, 0, 0), one);
		GameObject[] pages = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Each page is turned a further -90 degrees about y, putting pages 1 to 4 on the four
			// side faces.
			pages [i] = make ("Page " + (i + 1), mgr.interactive, new Vector3 (0, 0, 0), one);
			pages [i].transform.localRotation = Quaternion.Euler (0, -90 * i, 0);
		}
		string[] items = { "pickaxe", "drill", "vehicle", "robot", "cyborg", "satellite", "deathstar", "eater", "essence", "aether" };
		for (int i = 0; i < items.Length; i++) {
			// Pages 1 and 2 take five items each: i / 5 is 0 for pickaxe to robot and 1 for cyborg
			// to aether.
			GameObject cell = make ("Cell " + items [i], pages [i / 5], new Vector3 (0, 0, 0), one);
			// Rows run from 1040 down in steps of 190: 1040, 850, 660, 470, 280. Deathstar (i = 7)
			// lands on page 2 at y = 660.
			float y = 1040 - 190 * (i % 5);
			button (items [i], cell, 600, y, 200, 150);
			GameObject t = make ("Text", cell, new Vector3 (0, 0, 0), one);
			text ("Amount", t, at (150, y + 30));
			text ("Amount Label", t, at (150, y + 60));
			text ("Production", t, at (330, y + 30));
			text ("Production Label", t, at (330, y + 60));
			text ("Price", t, at (330, y - 30));
			text ("Price Label", t, at (150, y - 30));
			make ("buttonOuter", make ("Button", cell, new Vector3 (0, 0, 0), one), at (600, y), one).AddComponent<SpriteRenderer> ();
			cell.AddComponent<CsItemCell> ();
		}
		mgr.txtScoreShop_L = text ("Minerals", pages [0], at (360, 1180));
		mgr.txtAmountLabel = text ("Tools Label", pages [0], at (180, 1130));
		mgr.txtAmount = text ("Tools", pages [0], at (540, 1130));
		mgr.txtScoreShop_R = text ("Minerals", pages [1], at (360, 1180));
		mgr.txtProductionLabel = text ("Production Label", pages [1], at (180, 1130));
		mgr.txtPps = text ("Production", pages [1], at (540, 1130));

		string[] stats = { "str", "dex", "ing", "con", "luk" };
		string[] helps = { "StrHelp", "DexHelp", "IngHelp", "ConHelp", "LukHelp" };
		for (int i = 0; i < stats.Length; i++) {
			GameObject cell = make ("Cell " + stats [i], pages [2], new Vector3 (0, 0, 0), one);
			// Rows run 1125, 940, 755, 570, 385; each row's help button sits at x = 70 beside it.
			float y = 1125 - 185 * i;
			button (stats [i], cell, 620, y, 160, 150);
			GameObject t = make ("Text", cell, new Vector3 (0, 0, 0), one);
			text ("Stat", t, at (250, y + 50));
			text ("Stat Guide", t, at (330, y));
			text ("Value", t, at (450, y + 50));
			text ("Cost", t, at (450, y - 50));
			text ("Cost Label", t, at (250, y - 50));
			make ("frameOuter", make ("Frame", cell, new Vector3 (0, 0, 0), one), at (620, y), one).AddComponent<SpriteRenderer> ();
			cell.AddComponent<CsStatCell> ();
			button (helps [i], pages [2], 70, y, 100, 100);
		}
		mgr.txtScoreStat = text ("Minerals", pages [2], at (200, 1235));
		mgr.txtStatPointShop = text ("Stat Points", pages [2], at (520, 1235));
		button ("Transmute", pages [2], 360, 230, 400, 110);
		mgr.txtTransmute = text ("Transmute Label", pages [2], at (360, 230));

		GameObject settings = pages [3];
		string[] labels = { "Level", "Stat Points", "Minerals", "Generation Time", "Total Time", "Taps", "Total Score" };
		TextMesh[] values = new TextMesh[labels.Length];
		TextMesh[] names = new TextMesh[labels.Length];
		for (int i = 0; i < labels.Length; i++) {
			// Label and value pairs run down from y = 1180 in steps of 60, ending at 820 for Total
			// Score.
			names [i] = text (labels [i] + " Label", settings, at (180, 1180 - 60 * i));
			values [i] = text (labels [i], settings, at (540, 1180 - 60 * i));
		}
		mgr.txtLevelLabel = names [0];
		mgr.txtLevel = values [0];
		mgr.txtSpLabel = names [1];
		mgr.txtStatPoint = values [1];
		mgr.txtScoreLabel = names [2];
		mgr.txtScore = values [2];
		mgr.txtTimeLabelCurrent = names [3];
		mgr.txtPlayedTimeCurrentEtc = values [3];
		mgr.txtTimeLabelTotal = names [4];
		mgr.txtPlayedTimeTotalEtc = values [4];
		mgr.txtTapLabel = names [5];
		mgr.txtTap = values [5];
		mgr.txtTotalLabel = names [6];
		mgr.txtTotalScore = values [6];
		mgr.txtStr = text ("Strength", settings, at (120, 720));
		mgr.txtDex = text ("Dexterity", settings, at (240, 720));
		mgr.txtIng = text ("Intelligence", settings, at (360, 720));
		mgr.txtCon = text ("Focus", settings, at (480, 720));
		mgr.txtLuk = text ("Luck", settings, at (600, 720));
		string[] buttons = { "Play Auth", "Play Achievements", "Play Leaderboard", "Sfx", "Bgm", "Vibration", "Planet Skin", "Help", "Succeed", "Cloud Save", "Cloud Load", "Reset" };
		GameObject[] settingsButtons = new GameObject[buttons.Length];
		for (int i = 0; i < buttons.Length; i++) {
			// Three columns at x 120, 360 and 600 and four rows at y 580, 440, 300 and 160. Bgm (i
			// = 4) lands at (360, 440), under the Bgm label placed there below.
			settingsButtons [i] = button (buttons [i], settings, 120 + 240 * (i % 3), 580 - 140 * (i / 3), 200, 120);
		}
		// The sound, music and vibration toggles likewise get sprite renderers on their buttons,
		// by index 3, 4 and 5.
		mgr.playAuth = settingsButtons [0].AddComponent<SpriteRenderer> ();
		mgr.txtAchievements = text ("Achievements Label", settings, at (360, 580));
		mgr.txtLeaderboards = text ("Leaderboards Label", settings, at (600, 580));
		mgr.sfx = settingsButtons [3].AddComponent<SpriteRenderer> ();
		mgr.txtSfx = text ("Sfx Label", settings, at (120, 440));
		mgr.bgm = settingsButtons [4].AddComponent<SpriteRenderer> ();
		mgr.txtBgm = text ("Bgm Label", settings, at (360, 440));
		mgr.vibration = settingsButtons [5].AddComponent<SpriteRenderer> ();
		mgr.txtVibration = text ("Vibration Label", settings, at (600, 440));
		mgr.txtPlanetSkin = text ("Planet Skin Label", settings, at (120, 320));
		mgr.txtNumber = text ("Planet Skin Number", settings, at (120, 270));
		mgr.txtHelp = text ("Help Label", settings, at (360, 300));
		mgr.txtSucceed = text ("Succeed Label", settings, at (600, 320));
		mgr.txtGeneration = text ("Generation", settings, at (600, 270));
		mgr.txtCloudSave = text ("Cloud Save Label", settings, at (120, 160));
		mgr.txtCloudLoad = text ("Cloud Load Label", settings, at (360, 160));
		mgr.txtReset = text ("Reset Label", settings, at (600, 160));

		// Offset 0.01 further toward -x than the pages, so its arrows and score sit in front of
		// whatever page faces the same way.
		GameObject top = make ("Menu Top", mgr.menuCube, new Vector3 (-0.01f, 0, 0), one);
		mgr.txtScoreTop = text ("Minerals Top", top, at (360, 1262));
		mgr.arrowUp = make ("Arrow Up", top, at (360, 40), one);
		mgr.arrowLeft = make ("Arrow Left", top, at (30, 640), one);
		mgr.arrowRight = make ("Arrow Right", top, at (690, 640), one);

		// The main screen rides one screen above the pages.
		GameObject hud = make ("Main Screen", mgr.menuCube, new Vector3 (0, 1, 0), one);
		mgr.txtScoreLabelMain = text ("Minerals Label", hud, at (180, 1200));
		mgr.txtScoreMain = text ("Minerals", hud, at (540, 1200));
		mgr.txtLevelLabelMain = text ("Level Label", hud, at (180, 1140));
		mgr.txtLevelMain = text ("Level", hud, at (540, 1140));
		mgr.txtSpLabelMain = text ("Stat Points Label", hud, at (180, 1080));
		mgr.txtStatPointMain = text ("Stat Points", hud, at (540, 1080));
		mgr.txtTimeLabelMain = text ("Generation Label", hud, at (180, 1020));
		mgr.txtPlayedTimeCurrentMain = text ("Generation Time", hud, at (540, 1020));
		// A frame 600 x 16 pixels wide; the bar inside it starts with zero length along z.
		GameObject expFrame = make ("Exp Frame", hud, at (360, 960), new Vector3 (1, 16 / 1280f, 600 / 720f));
		mgr.expBar = make ("Exp Bar", expFrame, new Vector3 (0, 0, 0), new Vector3 (1, 1, 0));
		mgr.expBar.AddComponent<SpriteRenderer> ();
		mgr.txtExp = text ("Exp", hud, at (360, 930));
		button ("Provider", hud, 360, 230, 420, 60);
		mgr.txtProvider = text ("Provider Label", hud, at (360, 230));
		// A full width 720 x 160 box along the bottom of the main screen.
		mgr.ctrlCube = button ("Controller", hud, 360, 80, 720, 160);
		mgr.arrowDown = make ("Arrow Down", hud, at (360, 40), one);
		foreach (GameObject a in new GameObject[] { mgr.arrowUp, mgr.arrowDown, mgr.arrowLeft, mgr.arrowRight }) {
			// Arrow Down is created just above, so all four arrows exist before they get the
			// shared arrow sprite.
			a.AddComponent<SpriteRenderer> ().sprite = arrow;
		}

		// Prefabs
		mgr.asteroid = prefab (make ("Asteroid", null, new Vector3 (0, 0, 0), one * 10));
		// Scaled by 10, a trigger sphere of radius 5.
		mgr.asteroid.AddComponent<SphereCollider> ().isTrigger = true;
		mgr.asteroid.AddComponent<Rigidbody> ();
		mgr.asteroid.AddComponent<ConstantForce> ();
		mgr.asteroid.AddComponent<Light> ();
		mgr.asteroid.AddComponent<CsAsteroid> ();
		mgr.levelUpText = prefabText ("Level Up");
		// The prefab carries its fixed text, so every copy says LEVEL UP.
		mgr.levelUpText.GetComponent<TextMesh> ().text = "LEVEL UP";
		mgr.levelUpText.AddComponent<CsLevelUp> ();
		// Its local x runs along world -z, the way it moves.
		mgr.guideText = prefabText ("Guide");
		mgr.guideText.AddComponent<CsGuide> ();
		mgr.eventCube = prefab (new GameObject ("Event"));
		mgr.eventCube.AddComponent<CsEvent> ();
		mgr.eventCube.AddComponent<AudioSource> ().clip = coin;
		// A child of the event prefab, turned 90 degrees like the other texts.
		text ("Event Text", mgr.eventCube, new Vector3 (0, 0, 0));
		mgr.completeText = prefabText ("Complete");
		mgr.completeText.AddComponent<CsComplete> ();
		mgr.statDescription = prefab (new GameObject ("Stat Description"));
		mgr.statDescription.AddComponent<CsStatDescription> ();
		text ("Description", mgr.statDescription, new Vector3 (0, 0, 0));
		// Finds the object register stored under "Explosion"; null if register has not run.
		mgr.planetExplosion = (GameObject)Resources.Load ("Explosion");
		GameObject crashText = prefabText ("Crash");
		crashText.AddComponent<CsCrash> ();

		// The skills, each placed by a slot of its own, created after the manager.
		System.Type[] skills = { typeof(CsSkillStr), typeof(CsSkillDex), typeof(CsSkillInt), typeof(CsSkillCon), typeof(CsSkillLuk) };
		Component[] skill = new Component[skills.Length];
		for (int i = 0; i < skills.Length; i++) {
			// Slots run along y = 330 at x 120, 240, 360, 480 and 600.
			GameObject slot = make (skills [i].Name + " Slot", hud, at (120 + 120 * i, 330), one);
			// Sized like button, a 100 x 100 pixel box 0.01 thick.
			GameObject go = make (skills [i].Name, slot, new Vector3 (0, 0, 0), new Vector3 (0.01f, 100 / 1280f, 100 / 720f));
			go.AddComponent<BoxCollider> ();
			// The component is added by its type name, so the public fields can only be set by
			// reflection below.
			skill [i] = go.AddComponent (skills [i].Name);
			skills [i].GetField ("subCam").SetValue (skill [i], subCam);
			skills [i].GetField ("icon").SetValue (skill [i], go.AddComponent<SpriteRenderer> ());
			// Local x of -1 on an object scaled 0.01 in x puts the text 0.01 in front of the skill
			// box.
			skills [i].GetField ("txtCooldown").SetValue (skill [i], text ("Cooldown", go, new Vector3 (-1, 0, 0)));
		}
		// Index 0 is CsSkillStr and index 4 CsSkillLuk, matching the order of the type array.
		CsSkillStr strength = (CsSkillStr)skill [0];
		strength.explosion = mgr.planetExplosion;
		strength.planet = planet;
		strength.crashText = crashText;
		((CsSkillLuk)skill [4]).eventCube = mgr.eventCube;

		CsCursor cursor = new GameObject ("Cursor").AddComponent<CsCursor> ();
		// Turned -90 about y, the opposite way to the menu texts.
		cursor.transform.rotation = Quaternion.Euler (0, -90, 0);
		cursor.gameObject.AddComponent<SpriteRenderer> ();
		// The cursor works against the sub camera, not the main one.
		cursor.cam = subCam;
		cursor.circle = circle;
		cursor.arrow = arrow;
	}
}
