/*
 * Runs the main scene of an idle mining game. Start restores progress from PlayerPrefs and starts
 * repeating timers. Those timers add score from owned items every tenth of a second, decay the tap
 * combo, autosave, cloud-save and report Google Play Games leaderboards and achievements. Each
 * Update turns experience into levels and stat points, replaces the planet once its HP reaches
 * zero, classifies touches, and recomputes production per second before refreshing every text.
 * Most game state sits in public static fields shared by all methods, and loadPrefs and savePrefs
 * must keep using the same keys. ascend starts a new generation, folding this run's score, time
 * and level into running totals.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GooglePlayGames;

public class CsGameMgr : MonoBehaviour {
  /// <summary>
  /// Total count of owned items across itemList, recomputed each Update and reported to the tools
  /// leaderboard and tool-count achievements.
  /// </summary>
  private int amount;
  /// <summary>
  /// Number of times the provider object was tapped; persisted and checked for the visit
  /// achievements.
  /// </summary>
  private int visit;
  /// <summary>
  /// Failed sign-in attempts counted while online. Start skips automatic sign-in once this reaches
  /// 3, a successful sign-in resets it to 0, and the Reset action writes it back so it survives a
  /// wipe.
  /// </summary>
  private int nope;
  private bool bgmOn = true;
  /// <summary>
  /// Planets destroyed so far; persisted and reported to the destruction leaderboard.
  /// </summary>
  public static int destruction;
  /// <summary>
  /// One-based index into planetMat. Both the destruction path and the Planet Skin button wrap it
  /// from planetMat.Length back to 1.
  /// </summary>
  public static int planetSkin = 1;
  /// <summary>
  /// Sum of the levels reached in earlier generations, increased by ascend; the level leaderboard
  /// reports level plus this value.
  /// </summary>
  public static int accumulatedLevel;
  /// <summary>
  /// Value the planet HP is restored to after a destruction, or when the saved HP reads as 0.
  /// </summary>
  public static int planetHpMax = 10000;
  public static int planetHpCur = 10000;
  /// <summary>
  /// True while the menu is up. It selects which touch handling Update runs, and moveMenu reads it
  /// to choose a direction.
  /// </summary>
  public static bool menuOpened = false;
  /// <summary>
  /// True only while moveMenu is sliding the menu; taps on the controller and the planet, and the
  /// Escape close, are ignored meanwhile.
  /// </summary>
  public static bool menuOpening = false;
  public static bool vibrationOn = true;
  public static bool sfxOn = true;
  /// <summary>
  /// While true, neither the per-frame luck roll nor generateEvent spawns another event cube.
  /// </summary>
  public static bool eventUp = false;
  public static string version = "1.4.3";
  /// <summary>
  /// Persisted under "levelToLoad". Help sets it to "tutorial" and Reset writes "main" before the
  /// "loading" scene is loaded.
  /// </summary>
  public static string levelToLoad = "tutorial";
  public static Stat str = new Stat();
  public static Stat dex = new Stat();
  public static Stat ing = new Stat();
  public static Stat con = new Stat();
  public static Stat luk = new Stat();
  /// <summary>
  /// Holds the same five Stat instances as the fields above, so ascend's loop over it changes str,
  /// dex, ing, con and luk themselves.
  /// </summary>
  public static Stat[] statList = new Stat[]{str, dex, ing, con, luk};
  public static Item pickaxe = new Item (120, 1);
  public static Item drill = new Item (700, 7);
  public static Item vehicle = new Item (3900, 17);
  public static Item robot = new Item (110500, 204);
  public static Item cyborg = new Item (2112000, 2761);
  public static Item satellite = new Item (39970000, 35951);
  public static Item deathstar = new Item (2900000000, 2000442);
  public static Item eater = new Item (192666620000, 76666664);
  public static Item essence = new Item (44591163990000, 5499208841);
  public static Item aether = new Item (11029726700000000, 1654872699097);
  /// <summary>
  /// The same ten Item instances in a fixed order. Update sums production and counts over it, and
  /// ascend zeroes every entry.
  /// </summary>
  public static Item[] itemList = new Item[]{pickaxe, drill, vehicle, robot, cyborg, satellite, deathstar, eater, essence, aether};
  /// <summary>
  /// Multiplier on the con combo bonus; this class only initialises it to 1.
  /// </summary>
  public static float buffRatio = 1;
  /// <summary>
  /// Sum of forfeittedTime and the current section, recomputed in setText and reported in
  /// milliseconds.
  /// </summary>
  private float playedTimeTotal;
  /// <summary>
  /// Realtime stamp taken on pause; OnApplicationPause subtracts it from the resume stamp to get
  /// the time away.
  /// </summary>
  private float pausedTime;
  private float resumedTime;
  private float deltaTime;
  private bool signedIn;
  /// <summary>
  /// Filled in Start from Resources assets "Planet 1" to "Planet 4", so the length of 4 fixes how
  /// many skins exist.
  /// </summary>
  private Material[] planetMat = new Material[4];

  /* 텍스트 & 스프라이트 */
  public TextMesh txtScoreMain;
  public TextMesh txtLevelMain;
  public TextMesh txtStatPointMain;
  public TextMesh txtPlayedTimeCurrentMain;
  public TextMesh txtScore;
  public TextMesh txtScoreTop;
  public TextMesh txtScoreShop_L;
  public TextMesh txtScoreShop_R;
  public TextMesh txtScoreStat;
  public TextMesh txtStatPoint;
  public TextMesh txtLevel;
  public TextMesh txtStatPointShop;
  public TextMesh txtStr;
  public TextMesh txtDex;
  public TextMesh txtIng;
  public TextMesh txtCon;
  public TextMesh txtLuk;
  public TextMesh txtPps;
  public TextMesh txtAmount;
  public TextMesh txtExp;
  public TextMesh txtPlayedTimeCurrentEtc;
  public TextMesh txtPlayedTimeTotalEtc;
  public TextMesh txtTap;
  public TextMesh txtTotalScore;
  public TextMesh txtGeneration;
  public TextMesh txtNumber;
  public TextMesh txtLevelLabel;
  public TextMesh txtSpLabel;
  public TextMesh txtLevelLabelMain;
  public TextMesh txtSpLabelMain;
  public TextMesh txtTimeLabelMain;
  public TextMesh txtScoreLabelMain;
  public TextMesh txtProvider;
  public TextMesh txtAmountLabel;
  public TextMesh txtProductionLabel;
  public TextMesh txtScoreLabel;
  public TextMesh txtSucceed;
  public TextMesh txtTransmute;
  public TextMesh txtAchievements;
  public TextMesh txtLeaderboards;
  public TextMesh txtBgm;
  public TextMesh txtSfx;
  public TextMesh txtVibration;
  public TextMesh txtPlanetSkin;
  public TextMesh txtReset;
  public TextMesh txtHelp;
  public TextMesh txtCloudSave;
  public TextMesh txtCloudLoad;
  public TextMesh txtTimeLabelTotal;
  public TextMesh txtTimeLabelCurrent;
  public TextMesh txtTapLabel;
  public TextMesh txtTotalLabel;
  public SpriteRenderer playAuth;
  public SpriteRenderer sfx;
  public SpriteRenderer bgm;
  public SpriteRenderer vibration;
  public TextMesh txtHpA;
  public TextMesh txtHpB;
  private float txtScoreScale;

  /* 게임오브젝트 */
  public Camera subCam;
  public GameObject layout;
  public GameObject interactive;
  public GameObject menuCube;
  public GameObject ctrlCube;
  public GameObject planetPrefab;
  public GameObject planet;
  public MeshRenderer planetRenderer;
  public GameObject asteroid;
  public GameObject sunlight;
  public GameObject expBar;
  public GameObject arrowUp;
  public GameObject arrowDown;
  public GameObject arrowRight;
  public GameObject arrowLeft;
  public GameObject levelUpText;
  public GameObject guideText;
  public GameObject eventCube;
  public GameObject completeText;
  public GameObject statDescription;
  public GameObject hpTextPivot;
  public GameObject hpBar;
  public GameObject planetExplosion;

  /* 사운드 */
  public AudioSource bgmPlayer;
  public AudioClip confirmed;
  public AudioClip escape;
  public AudioClip swipe;
  public AudioClip beep;
  public AudioClip coin;

  /* 기타 */
  public static float exp;
  /// <summary>
  /// Rebuilt every frame from level in Update, and read by Transmute and the ing bonus formulas.
  /// </summary>
  public static float expLeftToNextLevel;
  public static int statPoint;
  public static int numOfTapTexts;
  public static int numOfExplosions;
  public static int tap;
  public static int level;
  public static float score;
  public static float pps;
  /// <summary>
  /// Extra production fraction from the tap combo, recomputed each Update from con, stack and
  /// buffRatio.
  /// </summary>
  public static float conBonusScale;
  /// <summary>
  /// Part of the total-minerals figure (score + consumedScore + forfeittedScore). ascend moves it
  /// into forfeittedScore and clears it.
  /// </summary>
  public static float consumedScore;
  /// <summary>
  /// Score banked by earlier generations; it drives ascend's starting score and the forfeited
  /// achievements.
  /// </summary>
  public static float forfeittedScore;
  public static string completeMessage;
  public static string statToDescribe;
  /// <summary>
  /// Count of full resets, incremented by the Reset action and kept across the wipe.
  /// </summary>
  public static int reset;
  /// <summary>
  /// Current generation's play time, recomputed in setText as playedTimeThisSectionSoFar plus
  /// seconds since initialTime; savePrefs stores this value.
  /// </summary>
  public static float playedTimeThisSection;
  /// <summary>
  /// Play time carried in from the saved session plus offline time added on resume.
  /// </summary>
  public static float playedTimeThisSectionSoFar;
  /// <summary>
  /// Play time of all earlier generations, grown by ascend.
  /// </summary>
  public static float forfeittedTime;
  /// <summary>
  /// Time.time at which the current counting started; loadPrefs and ascend set it.
  /// </summary>
  public static float initialTime;
  public static int generation;
  /// <summary>
  /// Positions tracked by getTouchType between phases of touch zero: where the touch began, the
  /// previous sample, the latest sample and the point of the last direction reversal.
  /// </summary>
  private Vector2 iniPos;
  private Vector2 oldPos;
  private Vector2 curPos;
  private Vector2 breakpoint;
  /// <summary>
  /// Tap combo from 0 to 10. Each planet tap adds one and decreaseConBonus removes one every half
  /// second.
  /// </summary>
  private int stack;
  /// <summary>
  /// Set when a move reverses direction and cleared with cancelled after an ended touch that is
  /// neither swipe nor tap.
  /// </summary>
  private bool stopped;
  private bool cancelled;
  private string scoreString;
  /// <summary>
  /// False until the first Update has scaled the layout to the screen.
  /// </summary>
  private bool initialized;
  /// <summary>
  /// Set when a press lands on ctrlCube. The next recognised swipe then opens or rotates the menu,
  /// and that swipe clears it.
  /// </summary>
  public static bool controllerTouched = false;
  /// <summary>
  /// Time.time when touch zero began, or when the last LONG was reported; the hold timer counts
  /// from here.
  /// </summary>
  private float startTime;
  /// <summary>
  /// getTouchType returns these values cast to int, so Update compares against casts of the same
  /// members.
  /// </summary>
  enum touchType {TAP, SWIPE_UP, SWIPE_DOWN, SWIPE_LEFT, SWIPE_RIGHT, NULL, LONG};

  void Start() {
    // Loads the skin materials before loadPrefs, which indexes planetMat with the saved skin.
    for (int i = 0; i < planetMat.Length; i++) {
      planetMat[i] = (Material) Resources.Load("Planet " + (i + 1));
    }

    // Restores all saved state first, because the timers and Update below read it.
    loadPrefs();

    Screen.sleepTimeout = SleepTimeout.NeverSleep;

    // Makes Google Play Games the Social.Active implementation, so the Social calls below and the
    // cast in Play Auth go through it.
    PlayGamesPlatform.Activate();

    // Automatic sign-in is tried only while a network is reachable and fewer than 3 failures are
    // recorded, and it is delayed half a second.
    if ((Application.internetReachability != NetworkReachability.NotReachable) && (nope < 3)) {
      Invoke("googlePlaySignIn", 0.5f);
    }

    // setPps adds pps times 0.1 every 0.1 s, so score grows by pps per second of scaled time.
    InvokeRepeating("setPps", 0.1f, 0.1f);
    InvokeRepeating("savePrefs", 60, 60);
    InvokeRepeating("cloudSave", 450, 450);
    InvokeRepeating("submitGooglePlayDataFrequent", 1, 1);
    InvokeRepeating("submitGooglePlayDataInfrequent", 4, 4);
    InvokeRepeating("putGuideText", 100, 300);
    InvokeRepeating("setHighIngBonus", 2, 2);
    InvokeRepeating("decreaseConBonus", 0.5f, 0.5f);
    // First event delay is 480 − 4·luk seconds, clamped to 60–480; luk 30 gives 360 s and any luk
    // of 105 or more gives 60 s. generateEvent then reschedules itself.
    Invoke("generateEvent", Mathf.Clamp(480 - 4 * luk.getAmount(), 60, 480));
    menuOpened = false;
  }

  void Update() {
    // Runs once, scaling the layout to a 720:1280 shape from the screen height; a 1280-pixel-high
    // screen gives scale (720, 1280, 720) and places it at y −1280.
    if (!initialized) {
      subCam.orthographicSize = Screen.height * 0.5f;
      layout.transform.localScale = new Vector3(Screen.height * 720 / 1280f, Screen.height, Screen.height * 720 / 1280f);
      layout.transform.position = new Vector3(5000, -Screen.height, 0);
      initialized = true;
    }

    // With dex of 100 or more, the bonus is dex·0.0005 clamped to 0.05–0.1: dex 100 gives
    // timeScale 1.05 and dex 200 or more gives 1.1. Invoke timers and WaitForSeconds run on this
    // scaled time too.
    if (dex.getAmount() >= 100) {
      Time.timeScale = 1 + Mathf.Clamp(dex.getAmount() * 0.0005f, 0.05f, 0.1f);
    } else {
      Time.timeScale = 1;
    }

    // Per-frame event roll once luk is at least 100. The int clamp makes (luk − 50)/2 an integer
    // division, so luk 100 passes 26 of 1,200,000 values and luk 500 or more passes 226.
    if ((luk.getAmount() >= 100) && !eventUp && UnityEngine.Random.Range(0, 1200000) <= ((Mathf.Clamp(luk.getAmount(), 100, 500) - 50) / 2)) {
      playSound(beep);
      Instantiate(eventCube);
    }

    // Example: con 50 with a full stack of 10 gives 0.0003·50·10 = 0.15; con 100 with stack 10
    // gives 0.3, doubled below to 0.6.
    conBonusScale = 0.0003f * con.getAmount() * stack * buffRatio;

    if (con.getAmount() >= 100) {
      conBonusScale *= 2;
    }

    if (score < 0) {
      score = 0;
    }

    // The planet is destroyed at zero HP. Children are detached so they outlive it and the HP
    // displays are hidden. A level and 2 stat points are granted, a clone with the next skin and
    // full HP is spawned at y 200, and putPlanet lowers it.
    if (planetHpCur <= 0) {
      planetHpCur = 0;
      destruction++;

      planet.transform.DetachChildren();
      txtHpA.transform.renderer.enabled = false;
      txtHpB.transform.renderer.enabled = false;
      hpBar.transform.renderer.enabled = false;

      // Destroy takes effect at the end of the frame, so the same object can still be cloned a few
      // lines below.
      Destroy(planet);
      level++;
      Instantiate(levelUpText);
      statPoint += 2;
      planet = Instantiate(planet, new Vector3(0, 200, 0), new Quaternion()) as GameObject;

      planetSkin++;

      if (planetSkin > planetMat.Length) {
        planetSkin = 1;
      }

      PlayerPrefs.SetInt("planetSkin", planetSkin);
      planetRenderer = planet.transform.GetComponent<MeshRenderer>();
      planetRenderer.material = planetMat[planetSkin - 1];
      planetHpCur = planetHpMax;

      savePrefs();

      Instantiate(planetExplosion);
      StartCoroutine("putPlanet");
    }

    // Rotation speeds are in degrees per second, using smoothDeltaTime to even out frame spikes.
    planet.transform.Rotate(0, -15 * Time.smoothDeltaTime, 0);
    hpTextPivot.transform.Rotate(0, -15 * Time.smoothDeltaTime, 0);
    hpBar.transform.Rotate(0, 70 * Time.smoothDeltaTime, 0);
    sunlight.transform.Rotate(0, 0.5f * Time.smoothDeltaTime, 0);

    // Threshold starts at 80 and each level multiplies it by 1.08 then adds 20, so level 1 needs
    // 106.4 and level 2 needs 134.912. It is rebuilt every frame by a loop of level iterations.
    expLeftToNextLevel = 80;

    for (int i = 0; i < level; i++) {
      expLeftToNextLevel = expLeftToNextLevel * 1.08f + 20;
    }

    // Caps the threshold at 1e13 if it grows that large or the float becomes invalid.
    if ((expLeftToNextLevel <= 0) || (expLeftToNextLevel >= 10000000000000)) {
      expLeftToNextLevel = 10000000000000;
    }

    // At most one level per frame; extra experience carries over and can level again on later
    // frames.
    if (exp >= expLeftToNextLevel) {
      exp -= expLeftToNextLevel;
      level++;
      Instantiate(levelUpText);
      statPoint += 2;
    }

    if (exp <= 0) {
      exp = 0;
    }

    // The bar eases toward exp/threshold, growing by at most 0.008 and shrinking by at most 0.03
    // per frame. That lets it drain quickly after a level-up and fill slowly.
    float ratio = exp / expLeftToNextLevel;
    Vector3 localScale = expBar.transform.localScale;

    if (localScale.z < ratio) {
      if ((ratio - localScale.z) > 0.008f) {
        localScale.z += 0.008f;
      } else {
        localScale.z = ratio;
      }

    } else if (localScale.z > ratio) {
      if ((localScale.z - ratio) > 0.03f) {
        localScale.z -= 0.03f;
      } else {
        localScale.z = ratio;
      }
    }

    expBar.transform.localScale = localScale;
    // Shifts the bar by half its missing length so it grows from one end instead of from its
    // centre.
    expBar.transform.localPosition = new Vector3(expBar.transform.localPosition.x, expBar.transform.localPosition.y, 0.5f * (1 - localScale.z));
    txtExp.text = exp.ToString("N0") + " / " + expLeftToNextLevel.ToString("N0");

    // On a press, a ray from the menu camera's view of touch zero checks two objects. ctrlCube
    // arms the controller swipe, and "Provider" opens the link and counts a visit. Both are
    // ignored while the menu is open or moving.
    if (Input.GetButtonDown("Fire1")) {
      Touch touch = Input.GetTouch(0);
      Ray ray = subCam.ScreenPointToRay(touch.position); // 마우스 좌표에서 Ray 발사
      RaycastHit hit;

      if (Physics.Raycast(ray, out hit, 5100)) {
        if (hit.transform.gameObject == ctrlCube && !menuOpening && !menuOpened) {
          controllerTouched = true;
        }

        if (hit.transform.name == "Provider" && !menuOpening && !menuOpened) {
          playSound(confirmed);
          Application.OpenURL("https://www.facebook.com/ExampleStudio");
          visit++;
        }
      }
    }

    // Touch zero alone drives the menu and controller gestures, but every touch that ends can tap
    // the planet.
    for (int i = 0; i < Input.touchCount; ++i) {
      Touch touch = Input.GetTouch(i);

      if (menuOpened && i == 0) {
        Touch touchZero = Input.GetTouch(0);

        // getTouchType keeps state across frames, so it must see touch zero every frame to track
        // the gesture.
        switch (getTouchType(touchZero)) {
          case (int)touchType.TAP:
            Ray ray1 = subCam.ScreenPointToRay(touchZero.position); // 마우스 좌표에서 Ray 발사
            RaycastHit hit1;

            // Menu buttons are told apart by the name of the GameObject the ray hits, so renaming
            // a scene object breaks its button.
            if (Physics.Raycast(ray1, out hit1, 5100)) {
              switch (hit1.transform.gameObject.name) {
                case "pickaxe":
                  if (pickaxe.buy()) {
                    playSound(confirmed);
                  }

                  break;
                case "drill":
                  if (drill.buy()) {
                    playSound(confirmed);
                  }

                  break;
                case "vehicle":
                  if (vehicle.buy()) {
                    playSound(confirmed);
                  }

                  break;
                case "robot":
                  if (robot.buy()) {
                    playSound(confirmed);
                  }

                  break;
                case "cyborg":
                  if (cyborg.buy()) {
                    playSound(confirmed);
                  }

                  break;
                case "satellite":
                  if (satellite.buy()) {
                    playSound(confirmed);
                  }

                  break;
                case "deathstar":
                  if (deathstar.buy()) {
                    playSound(confirmed);
                  }

                  break;
                case "eater":
                  if (eater.buy()) {
                    playSound(confirmed);
                  }

                  break;
                case "essence":
                  if (essence.buy()) {
                    playSound(confirmed);
                  }

                  break;
                case "aether":
                  if (aether.buy()) {
                    playSound(confirmed);
                  }

                  break;
                case "str":
                  if (str.add()) {
                    playSound(confirmed);
                  }

                  break;
                case "dex":
                  if (dex.add()) {
                    playSound(confirmed);
                  }

                  break;
                case "ing":
                  if (ing.add()) {
                    playSound(confirmed);
                  }

                  break;
                case "con":
                  if (con.add()) {
                    playSound(confirmed);
                  }

                  break;
                case "luk":
                  if (luk.add()) {
                    playSound(confirmed);
                  }

                  break;
                case "StrHelp":
                  playSound(confirmed);
                  statToDescribe = "Str";
                  Instantiate(statDescription);
                  break;
                case "DexHelp":
                  playSound(confirmed);
                  statToDescribe = "Dex";
                  Instantiate(statDescription);
                  break;
                case "IngHelp":
                  playSound(confirmed);
                  statToDescribe = "Ing";
                  Instantiate(statDescription);
                  break;
                case "ConHelp":
                  playSound(confirmed);
                  statToDescribe = "Con";
                  Instantiate(statDescription);
                  break;
                case "LukHelp":
                  playSound(confirmed);
                  statToDescribe = "Luk";
                  Instantiate(statDescription);
                  break;
                case "Transmute":
                  // Transmute costs 2000·pps + 10,000,000 and adds one full level's experience,
                  // which Update turns into a level on the next frame. With pps 5000 it costs
                  // 20,000,000.
                  if (score >= (2000 * pps + 10000000)) {
                    playSound(confirmed);
                    score -= 2000 * pps + 10000000;
                    exp += expLeftToNextLevel;
                  }

                  break;
                case "Play Auth":
                  playSound(confirmed);

                  // The same button signs in when signed out and signs out when signed in. Signing
                  // out also dims the icon and stores "false".
                  if (!signedIn) {
                    googlePlaySignIn();
                  } else {
                    signedIn = false;
                    playAuth.color = new Color(playAuth.color.r, playAuth.color.g, playAuth.color.b, 0.5f);
                    PlayerPrefs.SetString("signedIn", "false");
                    PlayerPrefs.Save();
                    ((PlayGamesPlatform) Social.Active).SignOut();
                  }

                  break;
                case "Play Achievements":
                  playSound(confirmed);

                  if (!signedIn) {
                    googlePlaySignIn();
                  }

                  // Authenticate completes through its callback later, so the UI is opened whether
                  // or not this sign-in attempt has finished.
                  Social.ShowAchievementsUI();
                  break;
                case "Play Leaderboard":
                  playSound(confirmed);

                  if (!signedIn) {
                    googlePlaySignIn();
                  }

                  Social.ShowLeaderboardUI();
                  break;
                case "Sfx":
                  playSound(confirmed);
                  // Each setting toggle flips its flag, sets the icon alpha to 1 or 0.5, and saves
                  // "true" or "false" under the key loadPrefs checks.
                  sfxOn = !sfxOn;

                  if (sfxOn) {
                    sfx.color = new Color(sfx.color.r, sfx.color.g, sfx.color.b, 1);
                    PlayerPrefs.SetString("sfxOn", "true");
                    PlayerPrefs.Save();
                  } else {
                    sfx.color = new Color(sfx.color.r, sfx.color.g, sfx.color.b, 0.5f);
                    PlayerPrefs.SetString("sfxOn", "false");
                    PlayerPrefs.Save();
                  }

                  break;
                case "Bgm":
                  playSound(confirmed);
                  bgmOn = !bgmOn;

                  if (bgmOn) {
                    bgmPlayer.Play();
                    bgm.color = new Color(bgm.color.r, bgm.color.g, bgm.color.b, 1);
                    PlayerPrefs.SetString("bgmOn", "true");
                    PlayerPrefs.Save();
                  } else {
                    bgmPlayer.Stop();
                    bgm.color = new Color(bgm.color.r, bgm.color.g, bgm.color.b, 0.5f);
                    PlayerPrefs.SetString("bgmOn", "false");
                    PlayerPrefs.Save();
                  }

                  break;
                case "Vibration":
                  playSound(confirmed);
                  vibrationOn = !vibrationOn;

                  if (vibrationOn) {
                    vibration.color = new Color(vibration.color.r, vibration.color.g, vibration.color.b, 1);
                    PlayerPrefs.SetString("vibrationOn", "true");
                    PlayerPrefs.Save();
                  } else {
                    vibration.color = new Color(vibration.color.r, vibration.color.g, vibration.color.b, 0.5f);
                    PlayerPrefs.SetString("vibrationOn", "false");
                    PlayerPrefs.Save();
                  }

                  break;
                case "Planet Skin":
                  playSound(confirmed);
                  // Cycles the skin from 1 to 4 and back to 1, storing it at once so it survives
                  // even without a full save.
                  planetSkin++;

                  if (planetSkin > planetMat.Length) {
                    planetSkin = 1;
                  }

                  PlayerPrefs.SetInt("planetSkin", planetSkin);
                  PlayerPrefs.Save();
                  planetRenderer.material = planetMat[planetSkin - 1];
                  break;
                case "Help":
                  playSound(confirmed);
                  levelToLoad = "tutorial";
                  PlayerPrefs.SetString("levelToLoad", levelToLoad);
                  Application.LoadLevel("loading");
                  break;
                case "Cloud Save":
                  playSound(confirmed);

                  if (!signedIn) {
                    googlePlaySignIn();
                  }

                  // cloudSave and savePrefs each call complete, so this button spawns the saved
                  // message twice.
                  cloudSave();
                  savePrefs();
                  Social.ReportProgress("ACHIEVEMENT_CLOUD_SAVE", 100, success => { });
                  break;
                case "Succeed":
                  // Starting a new generation requires level 200 or more; the button text is
                  // dimmed below that in setText.
                  if (level >= 200) {
                    playSound(confirmed);
                    ascend();
                  }

                  break;
              }
            } else {
              // Tapping empty space toggles the menu. moveMenu runs up to its first yield before
              // the flag flips, so it sees the old menuOpened and moves the right way.
              playSound(confirmed);
              StartCoroutine(moveMenu());
              menuOpened = !menuOpened;
            }

            break;
          // A LONG comes after holding touch zero still for 1.5 s, which keeps Reset and Cloud
          // Load from firing on a plain tap.
          case (int)touchType.LONG:
            Ray ray2 = subCam.ScreenPointToRay(touchZero.position); // 마우스 좌표에서 Ray 발사
            RaycastHit hit2;

            if (Physics.Raycast(ray2, out hit2, 5100)) {
              switch (hit2.transform.gameObject.name) {
                case "Reset":
                  playSound(confirmed);
                  // DeleteAll wipes every key. levelToLoad, the reset count and the sign-in
                  // failure count are written back so they survive the reset.
                  PlayerPrefs.DeleteAll();
                  PlayerPrefs.SetString("levelToLoad", "main");
                  // The reset counter is bumped only after DeleteAll, so the saved count includes
                  // this reset.
                  reset++;
                  PlayerPrefs.SetInt("reset", reset);
                  PlayerPrefs.SetInt("nope", nope);
                  PlayerPrefs.Save();
                  Application.LoadLevel("loading");
                  break;
                case "Cloud Load":
                  playSound(confirmed);

                  if (!signedIn) {
                    googlePlaySignIn();
                  }

                  CloudManager cloudManager = new CloudManager();
                  // Loads cloud state, then shows the loaded message whether or not the load
                  // returned anything.
                  cloudManager.loadState();
                  complete(Language.loaded[Language.selected]);
                  break;
              }
            }
            break;
          // With the menu open, swipe down toggles it closed; swipe left and right turn the menu
          // by +90 or −90 degrees.
          case (int)touchType.SWIPE_DOWN:
            playSound(swipe);
            StartCoroutine(moveMenu());
            menuOpened = !menuOpened;
            break;
          case (int)touchType.SWIPE_LEFT:
            playSound(swipe);
            StartCoroutine(rotateMenu(1));
            break;
          case (int)touchType.SWIPE_RIGHT:
            playSound(swipe);
            StartCoroutine(rotateMenu(-1));
            break;
        }
      } else if (controllerTouched && i == 0) {
        Touch touchZero = Input.GetTouch(0);

        switch (getTouchType(touchZero)) {
          case (int)touchType.SWIPE_UP:
            playSound(swipe);
            StartCoroutine(moveMenu());
            menuOpened = !menuOpened;
            controllerTouched = false;
            break;
          case (int)touchType.SWIPE_LEFT:
            playSound(swipe);
            StartCoroutine(rotateMenu(1));
            controllerTouched = false;
            break;
          case (int)touchType.SWIPE_RIGHT:
            playSound(swipe);
            StartCoroutine(rotateMenu(-1));
            controllerTouched = false;
            break;
        }
      }

      // Planet taps use the main camera and a 2000-unit ray, separate from the menu camera. They
      // register on release and only while the menu is closed.
      if ((touch.phase == TouchPhase.Ended) && !menuOpened) {
        Ray ray = Camera.main.ScreenPointToRay(touch.position); // 마우스 좌표에서 Ray 발사
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 2000)) { // Ray가 부딪친 대상이 있으면
          if (hit.transform.gameObject.name.StartsWith("Planet") && !menuOpened && !menuOpening) {
            dropAsteroid(hit.point);

            if (stack < 10) {
              stack++;
            }

            Social.ReportProgress("ACHIEVEMENT_FIRST_ASTEROID", 100, success => { });
          }
        }
      }
    }

    // Back button: with the menu closed it saves and quits; with the menu open and not moving, it
    // slides the menu shut.
    if (Input.GetKeyDown(KeyCode.Escape)) {
      playSound(escape);

      if (!menuOpened) {
        savePrefs();
        Application.Quit();
      }

      if (menuOpened && !menuOpening) {
        StartCoroutine(moveMenu());
        menuOpened = !menuOpened;
      }
    }

    // The arrows are hidden while the menu moves. Otherwise the sideways arrows show, and the up
    // or down arrow shows depending on whether the menu is open.
    if (menuOpening) {
      arrowUp.renderer.enabled = false;
      arrowDown.renderer.enabled = false;
      arrowRight.renderer.enabled = false;
      arrowLeft.renderer.enabled = false;
    } else {
      arrowRight.renderer.enabled = true;
      arrowLeft.renderer.enabled = true;

      if (menuOpened) {
        arrowUp.renderer.enabled = true;
        arrowDown.renderer.enabled = false;
      } else {
        arrowUp.renderer.enabled = false;
        arrowDown.renderer.enabled = true;
      }
    }

    float productionSum = 0;

    for (int i = 0; i < itemList.Length; i++) {
      productionSum += itemList[i].getProduction() * itemList[i].getAmount();
    }

    // Example: items producing 10 per second in total, dex 100 and conBonusScale 0.6 give
    // 10·1.3·1.6 = 20.8 per second.
    pps = productionSum * (1 + 0.003f * dex.getAmount()) * (1 + conBonusScale); // 초당 score 증가량

    // The same accumulator is reused to count owned items, stored as an int in amount.
    productionSum = 0;

    for (int i = 0; i < itemList.Length; i++) {
      productionSum += itemList[i].getAmount();
    }

    amount = (int)productionSum;
    setText();
  }

  void OnApplicationPause(bool paused) {
    if (paused) {
      // Saves on pause so that progress survives if the process is ended in the background.
      pausedTime = Time.realtimeSinceStartup;
      savePrefs();
    } else {
      resumedTime = Time.realtimeSinceStartup;
      // Offline time is capped at 12 hours and boosted like timeScale when dex is at least 100.
      // One hour away with dex 200 counts as 3960 s.
      deltaTime = Mathf.Clamp(resumedTime - pausedTime, 0, 43200); // 최대 12시간

      if (dex.getAmount() >= 100) {
        deltaTime *= 1 + Mathf.Clamp(dex.getAmount() * 0.0005f, 0.05f, 0.1f);
      }

      playedTimeThisSectionSoFar += deltaTime;
      conBonusScale = 0;
      // Uses the pps from the last Update, which was computed before the combo bonus was zeroed
      // above.
      score += pps * deltaTime;

      if (ing.getAmount() >= 100) {
        // The same formula setHighIngBonus adds every 2 s, scaled by deltaTime·0.5 so the offline
        // rate per second matches.
        exp += (ing.getAmount() * 42.39f + 0.0001917f * expLeftToNextLevel) * deltaTime * 0.5f;
      }

      planet.transform.Rotate(new Vector3(0, -10 * deltaTime, 0));
      sunlight.transform.Rotate(0, 0.05f * deltaTime, 0);

      // The away achievements are nested, so 3000 s reports both.
      if (deltaTime >= 300) {
        Social.ReportProgress("ACHIEVEMENT_AWAY_300", 100, success => { });

        if (deltaTime >= 3000) {
          Social.ReportProgress("ACHIEVEMENT_AWAY_3000", 100, success => { });
        }
      }

      // Reports at once so offline gains reach the leaderboards without waiting for the 4 s timer.
      submitGooglePlayDataInfrequent();
    }
  }

  private void loadPrefs() {
    // Rotate adds the saved angle to the scene's starting rotation instead of setting it outright.
    sunlight.transform.Rotate(0, PlayerPrefs.GetFloat("sunlightRotation"), 0);
    planet.transform.Rotate(0, PlayerPrefs.GetFloat("planetRotation"), 0);
    // Missing keys read as 0 or an empty string, so a first run starts with zero score and zero
    // counts.
    score = PlayerPrefs.GetFloat("score");
    // The saved section time becomes the base, and initialTime restarts from now so setText keeps
    // counting on top of it.
    playedTimeThisSectionSoFar = PlayerPrefs.GetFloat("playedTimeThisSection");
    initialTime = Time.time;
    forfeittedTime = PlayerPrefs.GetFloat("forfeittedTime");
    consumedScore = PlayerPrefs.GetFloat("consumedScore");
    forfeittedScore = PlayerPrefs.GetFloat("forfeittedScore");
    exp = PlayerPrefs.GetFloat("exp");
    Language.selected = PlayerPrefs.GetInt("language");
    nope = PlayerPrefs.GetInt("nope");
    level = PlayerPrefs.GetInt("level");

    // Level, skin and HP treat a stored 0 as missing; a planet saved at 0 HP therefore comes back
    // at full HP.
    if (level == 0) {
      level = 1;
    }

    reset = PlayerPrefs.GetInt("reset");
    visit = PlayerPrefs.GetInt("visit");
    statPoint = PlayerPrefs.GetInt("statPoint");
    planetSkin = PlayerPrefs.GetInt("planetSkin");

    if (planetSkin == 0) {
      planetSkin = 1;
    }

    // Needs planetMat filled first; the skin index is one-based.
    planetRenderer.material = planetMat[planetSkin - 1];
    pickaxe.setAmount(PlayerPrefs.GetInt("pickaxeAmount"));
    drill.setAmount(PlayerPrefs.GetInt("drillAmount"));
    vehicle.setAmount(PlayerPrefs.GetInt("vehicleAmount"));
    robot.setAmount(PlayerPrefs.GetInt("robotAmount"));
    cyborg.setAmount(PlayerPrefs.GetInt("cyborgAmount"));
    satellite.setAmount(PlayerPrefs.GetInt("satelliteAmount"));
    deathstar.setAmount(PlayerPrefs.GetInt("deathstarAmount"));
    eater.setAmount(PlayerPrefs.GetInt("eaterAmount"));
    essence.setAmount(PlayerPrefs.GetInt("essenceAmount"));
    aether.setAmount(PlayerPrefs.GetInt("aetherAmount"));
    str.setAmount(PlayerPrefs.GetInt("str"));
    dex.setAmount(PlayerPrefs.GetInt("dex"));
    ing.setAmount(PlayerPrefs.GetInt("ing"));
    con.setAmount(PlayerPrefs.GetInt("con"));
    luk.setAmount(PlayerPrefs.GetInt("luk"));
    tap = PlayerPrefs.GetInt("tap");
    generation = PlayerPrefs.GetInt("generation");
    accumulatedLevel = PlayerPrefs.GetInt("accumulatedLevel");
    CsSkillStr.cooldownLeft = PlayerPrefs.GetInt("strCd");
    CsSkillDex.cooldownLeft = PlayerPrefs.GetInt("dexCd");
    CsSkillInt.cooldownLeft = PlayerPrefs.GetInt("ingCd");
    CsSkillCon.cooldownLeft = PlayerPrefs.GetInt("conCd");
    CsSkillLuk.cooldownLeft = PlayerPrefs.GetInt("lukCd");
    planetHpCur = PlayerPrefs.GetInt("hpCur");

    if (planetHpCur == 0) {
      planetHpCur = planetHpMax;
    }

    destruction = PlayerPrefs.GetInt("destruction");
    // sfxOn is forced on and turned off only by an explicit "false"; bgm and vibration likewise
    // stay on unless "false" is stored.
    sfxOn = true;

    if (PlayerPrefs.GetString("sfxOn") == "false") {
      sfx.color = new Color(sfx.color.r, sfx.color.g, sfx.color.b, 0.5f);
      sfxOn = false;
    }

    if (PlayerPrefs.GetString("bgmOn") == "false") {
      bgm.color = new Color(bgm.color.r, bgm.color.g, bgm.color.b, 0.5f);
      bgmOn = false;
      bgmPlayer.Stop();
    }

    if (PlayerPrefs.GetString("vibrationOn") == "false") {
      vibration.color = new Color(vibration.color.r, vibration.color.g, vibration.color.b, 0.5f);
      vibrationOn = false;
    }

    levelToLoad = PlayerPrefs.GetString("levelToLoad");
  }

  private void savePrefs() {
    // Shows the saved message on every call, including the 60 s autosave, Escape, pause and
    // ascend.
    complete(Language.saved[Language.selected]);
    PlayerPrefs.SetString("version", version);
    PlayerPrefs.SetFloat("sunlightRotation", sunlight.transform.eulerAngles.y);
    PlayerPrefs.SetFloat("planetRotation", planet.transform.eulerAngles.y);
    PlayerPrefs.SetFloat("score", score);
    // Stored under the key that loadPrefs reads back into playedTimeThisSectionSoFar, so session
    // time carries across launches.
    PlayerPrefs.SetFloat("playedTimeThisSection", playedTimeThisSection);
    PlayerPrefs.SetFloat("forfeittedTime", forfeittedTime);
    PlayerPrefs.SetFloat("consumedScore", consumedScore);
    PlayerPrefs.SetFloat("forfeittedScore", forfeittedScore);
    PlayerPrefs.SetFloat("exp", exp);
    PlayerPrefs.SetInt("nope", nope);
    PlayerPrefs.SetInt("language", Language.selected);
    PlayerPrefs.SetInt("level", level);
    PlayerPrefs.SetInt("reset", reset);
    PlayerPrefs.SetInt("visit", visit);
    PlayerPrefs.SetInt("statPoint", statPoint);
    PlayerPrefs.SetInt("pickaxeAmount", pickaxe.getAmount());
    PlayerPrefs.SetInt("drillAmount", drill.getAmount());
    PlayerPrefs.SetInt("vehicleAmount", vehicle.getAmount());
    PlayerPrefs.SetInt("robotAmount", robot.getAmount());
    PlayerPrefs.SetInt("cyborgAmount", cyborg.getAmount());
    PlayerPrefs.SetInt("satelliteAmount", satellite.getAmount());
    PlayerPrefs.SetInt("deathstarAmount", deathstar.getAmount());
    PlayerPrefs.SetInt("eaterAmount", eater.getAmount());
    PlayerPrefs.SetInt("essenceAmount", essence.getAmount());
    PlayerPrefs.SetInt("aetherAmount", aether.getAmount());
    PlayerPrefs.SetInt("str", str.getAmount());
    PlayerPrefs.SetInt("dex", dex.getAmount());
    PlayerPrefs.SetInt("ing", ing.getAmount());
    PlayerPrefs.SetInt("con", con.getAmount());
    PlayerPrefs.SetInt("luk", luk.getAmount());
    PlayerPrefs.SetInt("tap", tap);
    PlayerPrefs.SetInt("generation", generation);
    PlayerPrefs.SetInt("accumulatedLevel", accumulatedLevel);
    PlayerPrefs.SetInt("strCd", CsSkillStr.cooldownLeft);
    PlayerPrefs.SetInt("dexCd", CsSkillDex.cooldownLeft);
    PlayerPrefs.SetInt("ingCd", CsSkillInt.cooldownLeft);
    PlayerPrefs.SetInt("conCd", CsSkillCon.cooldownLeft);
    PlayerPrefs.SetInt("lukCd", CsSkillLuk.cooldownLeft);
    PlayerPrefs.SetInt("hpCur", planetHpCur);
    PlayerPrefs.SetInt("hpMax", planetHpMax);
    PlayerPrefs.SetInt("destruction", destruction);
    PlayerPrefs.SetString("levelToLoad", levelToLoad);
    // Flushes to disk so that values written by an earlier quit, wipe or pause are kept.
    PlayerPrefs.Save();
  }

  private void setPps() {
    // Called every 0.1 s by InvokeRepeating, so the 0.1 factor turns pps into a per-tick gain.
    score += pps * 0.1f;
  }

  /// <summary>
  /// Classifies touch zero one phase at a time, keeping positions and the hold timer in fields
  /// between frames. Most calls return NULL; a result appears only on Stationary (LONG) or Ended.
  /// </summary>
  private int getTouchType(Touch touch) {
    switch (touch.phase) {
      case TouchPhase.Began:
        startTime = Time.time;
        oldPos = touch.position;
        curPos = touch.position;
        iniPos = touch.position;
        break;
      case TouchPhase.Moved:
        curPos = touch.position;

        // A move that heads back against the overall direction on either axis records the turning
        // point and sets stopped.
        if (((curPos.x - oldPos.x) * (curPos.x - iniPos.x) < 0) || ((curPos.y - oldPos.y) * (curPos.y - iniPos.y) < 0)) {
          breakpoint = oldPos;
          stopped = true;
        }

        oldPos = curPos;
        break;
      case TouchPhase.Stationary:
        if ((Time.time - startTime) >= 1.5f) {
          startTime = Time.time; // 해 LONG을 계속 반환 안 시키기 위해
          return (int)touchType.LONG;
        }
        break;
      case TouchPhase.Ended:
        // With a 1080-pixel-wide screen, a release more than 162 px from the start is a swipe
        // along its larger axis. Touch y grows upward, so a negative y change is SWIPE_DOWN.
        if (!cancelled && (Vector2.Distance(curPos, iniPos) > Screen.width * 0.15f)) {
          if (Mathf.Abs(curPos.x - iniPos.x) > Mathf.Abs(curPos.y - iniPos.y)) { // 가로
            if ((curPos.x - iniPos.x) > 0) {
              return (int)touchType.SWIPE_RIGHT;
            } else {
              return (int)touchType.SWIPE_LEFT;
            }
          } else if (Mathf.Abs(curPos.x - iniPos.x) < Mathf.Abs(curPos.y - iniPos.y)) { // 세로
            if ((curPos.y - iniPos.y) < 0) {
              return (int)touchType.SWIPE_DOWN;
            } else {
              return (int)touchType.SWIPE_UP;
            }
          }
        }

        // A release within 20% of the width (216 px at 1080) that was not a swipe is a TAP. That
        // includes an exact diagonal past 162 px, which neither axis branch takes.
        if (Vector2.Distance(curPos, iniPos) <= Screen.width * 0.2f) {
          return (int)touchType.TAP;
        } else {
          stopped = false;
          cancelled = false; // 3번 이상 Swipe가 될 수 있도록 초기화
        }

        break;
    }

    return (int)touchType.NULL;
  }

  /// <summary>
  /// Uses this object's own AudioSource, so a new clip cuts off the one that is playing.
  /// </summary>
  public void playSound(AudioClip clip) {
    if (sfxOn) {
      audio.clip = clip;
      audio.Play();
    }
  }

  private void dropAsteroid(Vector3 target) {
    // Scales the hit point away from the world origin (×7 on x and z, ×4 on y) to spawn the
    // asteroid outside the planet.
    Vector3 curVec = new Vector3(target.x * 7, target.y * 4, target.z * 7);
    Instantiate(asteroid, curVec, UnityEngine.Random.rotation);
  }

  IEnumerator moveMenu() {
    menuOpening = true;
    // The steps add up to 100, so the menu moves exactly one layout height (100·scale.y·0.01) in
    // 19 easing steps about 0.01 s apart.
    float[] step = new float[] {33, 22, 14, 10, 7, 5, 3, 2, 1, 1, 0.5f, 0.5f, 0.3f, 0.2f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f};

    // Reads menuOpened before the caller flips it: closed slides up, open slides down.
    if (!menuOpened) {
      for (int i = 0; i < step.Length; i++) {
        menuCube.transform.Translate(0, step[i] * layout.transform.localScale.y * 0.01f, 0);
        yield return new WaitForSeconds(0.01f);
      }

      menuOpening = false;
      StopCoroutine(moveMenu());
    } else {
      for (int i = 0; i < step.Length; i++) {
        menuCube.transform.Translate(0, step[i] * layout.transform.localScale.y * -0.01f, 0);
        yield return new WaitForSeconds(0.01f);
      }

      menuOpening = false;
      StopCoroutine(moveMenu());
    }
  }

  IEnumerator rotateMenu(float direction) {
    int dir = 1;

    if (direction < 0) {
      dir = -1;
    }

    // Steps add up to 90, so each call turns the menu a quarter turn. Only the sign of direction
    // matters, and overlapping calls add their turns.
    int[] step = new int[] {30, 20, 13, 9, 6, 4, 3, 2, 1, 1, 1};

    for (int i = 0; i < step.Length; i++) {
      interactive.transform.Rotate(0, step[i] * dir, 0);
      yield return new WaitForSeconds(0.01f);
    }

    StopCoroutine(rotateMenu(direction));
  }

  private void decreaseConBonus() {
    // Every 0.5 s the combo loses one stack, so a full 10 fades in 5 s unless the Con skill is
    // active.
    if (((stack > 0) && !CsSkillCon.activated)) {
      stack--;
    }
  }

  private void googlePlaySignIn() {
    // Authentication is asynchronous; the outcome is handled in this callback, not when the method
    // returns.
    Social.localUser.Authenticate((bool success) => {
      if (success) {
        nope = 0;
        signedIn = true;
        PlayerPrefs.SetString("signedIn", "true");
        PlayerPrefs.Save();
        playAuth.color = new Color(playAuth.color.r, playAuth.color.g, playAuth.color.b, 1);
      } else if (Application.internetReachability != NetworkReachability.NotReachable) {
        nope++;
      }
    });
  }

  private void submitGooglePlayDataFrequent() {
    if (!signedIn) {
      return;
    }

    // Every second while signed in, play times go out in milliseconds; 90.5 s reports 90500.
    Social.ReportScore((long)(playedTimeTotal * 1000), "LEADERBOARD_PLAYED_TIME_TOTAL", success => { });
    Social.ReportScore((long)(playedTimeThisSection * 1000), "LEADERBOARD_PLAYED_TIME_CURRENT", success => { });
  }

  private void submitGooglePlayDataInfrequent() {
    if (!signedIn) {
      return;
    }

    // Runs every 4 s and on resume while signed in. The thresholds are nested, so reaching a
    // higher tier also reports every lower one, and each call reports unlocked achievements again
    // at 100.
    Social.ReportScore(tap, "LEADERBOARD_TAPS", success => { });
    Social.ReportScore(amount, "LEADERBOARD_TOOLS", success => { });
    // Total minerals cover current, consumed and forfeited score, matching the total shown in
    // setText.
    Social.ReportScore((long)(score + consumedScore + forfeittedScore), "LEADERBOARD_TOTAL_MINERALS", success => { });
    Social.ReportScore(level + accumulatedLevel, "LEADERBOARD_LEVEL", success => { });
    Social.ReportScore(generation, "LEADERBOARD_GENERATION", success => { });
    Social.ReportScore(destruction, "LEADERBOARD_DESTRUCTION", success => { });

    if (visit >= 1) {
      Social.ReportProgress("ACHIEVEMENT_VISIT_1", 100, success => { });

      if (visit >= 10) {
        Social.ReportProgress("ACHIEVEMENT_VISIT_10", 100, success => { });
      }
    }

    if (str.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_STR_20", 100, success => { });

      if (str.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_STR_50", 100, success => { });

        if (str.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_STR_100", 100, success => { });

          if (str.getAmount() >= 300) {
            Social.ReportProgress("ACHIEVEMENT_STR_300", 100, success => { });
          }
        }
      }
    }

    if (dex.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_DEX_20", 100, success => { });

      if (dex.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_DEX_50", 100, success => { });

        if (dex.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_DEX_100", 100, success => { });

          if (dex.getAmount() >= 300) {
            Social.ReportProgress("ACHIEVEMENT_DEX_300", 100, success => { });
          }
        }
      }
    }

    if (ing.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_ING_20", 100, success => { });

      if (ing.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_ING_50", 100, success => { });

        if (ing.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_ING_100", 100, success => { });

          if (ing.getAmount() >= 300) {
            Social.ReportProgress("ACHIEVEMENT_ING_300", 100, success => { });
          }
        }
      }
    }

    if (con.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_CON_20", 100, success => { });

      if (con.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_CON_50", 100, success => { });

        if (con.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_CON_100", 100, success => { });

          if (con.getAmount() >= 300) {
            Social.ReportProgress("ACHIEVEMENT_CON_300", 100, success => { });
          }
        }
      }
    }

    if (luk.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_LUK_20", 100, success => { });

      if (luk.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_LUK_50", 100, success => { });

        if (luk.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_LUK_100", 100, success => { });

          if (luk.getAmount() >= 300) {
            Social.ReportProgress("ACHIEVEMENT_LUK_300", 100, success => { });
          }
        }
      }
    }

    // Needs all five stats at 88 or more at once.
    if ((str.getAmount() >= 88) && (dex.getAmount() >= 88) && (ing.getAmount() >= 88) && (con.getAmount() >= 88) && (luk.getAmount() >= 88)) {
      Social.ReportProgress("ACHIEVEMENT_ALL_STATS_88", 100, success => { });
    }

    if (pickaxe.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_PICKAXE_20", 100, success => { });

      if (pickaxe.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_PICKAXE_50", 100, success => { });

        if (pickaxe.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_PICKAXE_100", 100, success => { });
        }
      }
    }

    if (drill.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_DRILL_20", 100, success => { });

      if (drill.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_DRILL_50", 100, success => { });

        if (drill.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_DRILL_100", 100, success => { });
        }
      }
    }

    if (vehicle.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_VEHICLE_20", 100, success => { });

      if (vehicle.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_VEHICLE_50", 100, success => { });

        if (vehicle.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_VEHICLE_100", 100, success => { });
        }
      }
    }

    if (robot.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_ROBOT_20", 100, success => { });

      if (robot.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_ROBOT_50", 100, success => { });

        if (robot.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_ROBOT_100", 100, success => { });
        }
      }
    }

    if (cyborg.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_CYBORG_20", 100, success => { });

      if (cyborg.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_CYBORG_50", 100, success => { });

        if (cyborg.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_CYBORG_100", 100, success => { });
        }
      }
    }

    if (satellite.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_SATELLITE_20", 100, success => { });

      if (satellite.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_SATELLITE_50", 100, success => { });

        if (satellite.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_SATELLITE_100", 100, success => { });
        }
      }
    }

    if (deathstar.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_DEATHSTAR_20", 100, success => { });

      if (deathstar.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_DEATHSTAR_50", 100, success => { });

        if (deathstar.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_DEATHSTAR_100", 100, success => { });
        }
      }
    }

    if (eater.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_EATER_20", 100, success => { });

      if (eater.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_EATER_50", 100, success => { });

        if (eater.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_EATER_100", 100, success => { });
        }
      }
    }

    if (essence.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_ESSENCE_20", 100, success => { });

      if (essence.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_ESSENCE_50", 100, success => { });

        if (essence.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_ESSENCE_100", 100, success => { });
        }
      }
    }

    if (aether.getAmount() >= 20) {
      Social.ReportProgress("ACHIEVEMENT_AETHER_20", 100, success => { });

      if (aether.getAmount() >= 50) {
        Social.ReportProgress("ACHIEVEMENT_AETHER_50", 100, success => { });

        if (aether.getAmount() >= 100) {
          Social.ReportProgress("ACHIEVEMENT_AETHER_100", 100, success => { });
        }
      }
    }

    if (amount >= 10) {
      Social.ReportProgress("ACHIEVEMENT_TOOLS_10", 100, success => { });

      if (amount >= 100) {
        Social.ReportProgress("ACHIEVEMENT_TOOLS_100", 100, success => { });

        if (amount >= 1000) {
          Social.ReportProgress("ACHIEVEMENT_TOOLS_1000", 100, success => { });
        }
      }
    }

    if (tap >= 100) {
      Social.ReportProgress("ACHIEVEMENT_TAP_100", 100, success => { });

      if (tap >= 1000) {
        Social.ReportProgress("ACHIEVEMENT_TAP_1000", 100, success => { });

        if (tap >= 10000) {
          Social.ReportProgress("ACHIEVEMENT_TAP_10000", 100, success => { });

          if (tap >= 100000) {
            Social.ReportProgress("ACHIEVEMENT_TAP_100000", 100, success => { });
          }
        }
      }
    }

    if (playedTimeTotal >= 3600) {
      Social.ReportProgress("ACHIEVEMENT_PLAYED_1_HOUR", 100, success => { });

      if (playedTimeTotal >= 86400) {
        Social.ReportProgress("ACHIEVEMENT_PLAYED_1_DAY", 100, success => { });

        if (playedTimeTotal >= 604800) {
          Social.ReportProgress("ACHIEVEMENT_PLAYED_1_WEEK", 100, success => { });
        }
      }
    }

    if (level >= 20) {
      Social.ReportProgress("ACHIEVEMENT_LEVEL_20", 100, success => { });

      if (level >= 50) {
        Social.ReportProgress("ACHIEVEMENT_LEVEL_50", 100, success => { });

        if (level >= 100) {
          Social.ReportProgress("ACHIEVEMENT_LEVEL_100", 100, success => { });

          if (level >= 300) {
            Social.ReportProgress("ACHIEVEMENT_LEVEL_300", 100, success => { });
          }
        }
      }
    }

    if ((forfeittedScore + score + consumedScore) >= 100000) {
      Social.ReportProgress("ACHIEVEMENT_TOTAL_MINERALS_1E5", 100, success => { });

      if ((forfeittedScore + score + consumedScore) >= 1000000000) {
        Social.ReportProgress("ACHIEVEMENT_TOTAL_MINERALS_1E9", 100, success => { });

        if ((forfeittedScore + score + consumedScore) >= 10000000000000) {
          Social.ReportProgress("ACHIEVEMENT_TOTAL_MINERALS_1E13", 100, success => { });
        }
      }
    }

    if (forfeittedScore >= 1000000000) {
      Social.ReportProgress("ACHIEVEMENT_FORFEITTED_1E9", 100, success => { });

      if (forfeittedScore >= 10000000000000) {
        Social.ReportProgress("ACHIEVEMENT_FORFEITTED_1E13", 100, success => { });
      }
    }

    if (reset >= 1) {
      Social.ReportProgress("ACHIEVEMENT_RESET", 100, success => { });
    }

    if (generation >= 1) {
      Social.ReportProgress("ACHIEVEMENT_GENERATION_1", 100, success => { });

      if (generation >= 5) {
        Social.ReportProgress("ACHIEVEMENT_GENERATION_5", 100, success => { });
      }
    }
  }

  private string timeToString(float time) {
    // Formats seconds as hours, minutes and seconds, each at least two digits. 3725 s gives "01:
    // 02: 05", and hours do not wrap past 24.
    return ((int)(time / 3600f)).ToString("D2") + ": " + ((int)(time / 60f) % 60).ToString("D2") + ": " + ((int)time % 60).ToString("D2");
  }

  private void putGuideText() {
    // Called first after 100 s, then every 300 s.
    Instantiate(guideText);
  }

  private void setHighIngBonus() {
    if (ing.getAmount() >= 100) {
      // Every 2 s with ing at 100 or more. Example: ing 100 and a threshold of 1000 add 4239 +
      // 0.19 ≈ 4239.19 experience.
      exp += ing.getAmount() * 42.39f + 0.0001917f * expLeftToNextLevel;
    }
  }

  private void generateEvent() {
    // Range(0, 100) yields 0–99, so luk 0 passes 51 of 100 values and any luk of 98 or more always
    // passes.
    if ((UnityEngine.Random.Range(0, 100) <= Mathf.Clamp(50 + 0.5f * luk.getAmount(), 50, 100)) && !eventUp) {
      playSound(beep);
      Instantiate(eventCube);
    }

    // Reschedules itself with a delay recomputed from the current luk, so luck gained in play
    // shortens later waits.
    Invoke("generateEvent", Mathf.Clamp(480 - 4 * luk.getAmount(), 60, 480));
  }

  private void setText() {
    // Called every Update, so changing Language.selected relabels everything on the next frame.
    txtLevelLabel.text = Language.level[Language.selected];
    txtSpLabel.text = Language.statPoint[Language.selected];

    txtLevelLabelMain.text = Language.level[Language.selected];
    txtSpLabelMain.text = Language.statPoint[Language.selected];
    txtTimeLabelMain.text = Language.timeCur[Language.selected];
    txtScoreLabelMain.text = Language.minerals[Language.selected];

    txtProvider.text = Language.provider[Language.selected];

    txtAmountLabel.text = Language.ownedTools[Language.selected];
    txtProductionLabel.text = Language.production[Language.selected];
    txtScoreLabel.text  = Language.minerals[Language.selected];
    txtSucceed.text = Language.succeed[Language.selected];
    txtTransmute.text = Language.transmute[Language.selected] + "\n(" + floatToMoneyString((2000 * pps + 10000000), 0) + ")";

    // The Transmute label is dimmed while score is below the same cost the button checks.
    if (score < (2000 * pps + 10000000)) {
      txtTransmute.renderer.material = (Material) Resources.Load("FONT_3D_HANNA_DISABLED");
    } else {
      txtTransmute.renderer.material = (Material) Resources.Load("FONT_3D_HANNA");
    }

    txtAchievements.text = Language.achievements[Language.selected];
    txtLeaderboards.text = Language.leaderboards[Language.selected];
    txtBgm.text = Language.bgm[Language.selected];
    txtSfx.text = Language.sfx[Language.selected];
    txtVibration.text = Language.vibration[Language.selected];
    txtPlanetSkin.text = Language.planetSkin[Language.selected];
    txtReset.text = Language.reset[Language.selected];
    txtHelp.text = Language.help[Language.selected];
    txtCloudSave.text = Language.save[Language.selected];
    txtCloudLoad.text = Language.load[Language.selected];
    txtTimeLabelTotal.text = Language.timeTotal[Language.selected];
    txtTimeLabelCurrent.text = Language.timeCur[Language.selected];
    txtTapLabel.text = Language.taps[Language.selected];
    txtTotalLabel.text = Language.totalScore[Language.selected];
    txtHpA.text = planetHpCur.ToString("N0") + "/" + planetHpMax.ToString("N0");
    txtHpB.text = planetHpCur.ToString("N0") + "/" + planetHpMax.ToString("N0");

    // Shows the number of the next generation, one past the current count.
    txtGeneration.text = Language.generation[Language.selected] + "\n#" + (generation + 1);

    if (level < 200) {
      txtGeneration.renderer.material = (Material) Resources.Load("FONT_3D_HANNA_DISABLED");
    } else {
      txtGeneration.renderer.material = (Material) Resources.Load("FONT_3D_HANNA");
    }

    txtNumber.text = planetSkin.ToString();
    txtStr.text = str.getAmount().ToString("N0");
    txtDex.text = dex.getAmount().ToString("N0");
    txtIng.text = ing.getAmount().ToString("N0");
    txtCon.text = con.getAmount().ToString("N0");
    txtLuk.text = luk.getAmount().ToString("N0");
    txtAmount.text = amount.ToString("N0");

    txtStatPoint.text = statPoint.ToString("N0");
    txtLevel.text = level.ToString("N0");
    txtLevelMain.text = level.ToString("N0");
    txtStatPointShop.text = statPoint.ToString("N0");
    txtStatPointMain.text = statPoint.ToString("N0");

    txtPps.text = floatToMoneyString(pps, 1);
    scoreString = floatToMoneyString(score, 1);
    txtScore.text = scoreString;
    txtScoreTop.text = scoreString;
    txtScoreShop_L.text = scoreString;
    txtScoreShop_R.text = scoreString;
    txtScoreStat.text = scoreString;
    txtScoreMain.text = scoreString;

    // Play time comes from the saved base plus seconds since initialTime. This is scaled
    // Time.time, so the dex speed-up advances it as well.
    playedTimeThisSection = playedTimeThisSectionSoFar + Time.time - initialTime;
    playedTimeTotal = forfeittedTime + playedTimeThisSection;
    txtPlayedTimeCurrentMain.text = timeToString(playedTimeThisSection);
    txtPlayedTimeCurrentEtc.text = timeToString(playedTimeThisSection);
    txtPlayedTimeTotalEtc.text = timeToString(playedTimeTotal);
    txtTap.text = tap.ToString("N0");
    txtTotalScore.text = floatToMoneyString(score + consumedScore + forfeittedScore, 1);
  }

  /// <summary>
  /// Values below 1,000,000 print in full. Higher values switch to the next suffix at each factor
  /// of 1000, printing the value in units one tier below the threshold passed. So 3,400,000 with
  /// digit 1 gives "3,400.0k" and 2.5e9 gives "2,500.0M". Separators follow the current culture.
  /// </summary>
  public static string floatToMoneyString(float f, int digit) {
    string result;

    if (f >= 1000000) { // Mega
      result = (f * 0.001f).ToString("N" + digit) + "k";

      if (f >= 1000000000) { // Giga
        result = (f * 0.000001f).ToString("N" + digit) + "M";
      }

      if (f >= 1000000000000) { // Tera
        result = (f * 0.000000001f).ToString("N" + digit) + "G";
      }

      if (f >= 1000000000000000) { // Peta
        result = (f * 0.000000000001f).ToString("N" + digit) + "T";
      }

      if (f >= 1000000000000000000) { // Exa
        result = (f * 0.000000000000001f).ToString("N" + digit) + "P";
      }

      if (f >= 1e+21f) { // Zetta
        result = (f * 0.000000000000000001f).ToString("N" + digit) + "E";
      }

      if (f >= 1e+24f) { // Yotta
        result = (f * 0.000000000000000000001f).ToString("N" + digit) + "Z";
      }

      if (f >= 1e+27f) { // ≥ 1e+27
        result = (f * 0.000000000000000000000001f).ToString("N" + digit) + "Y";
      }
    } else {
      result = f.ToString("N" + digit);
    }

    return result;
  }

  private void cloudSave() {
    // Runs every 450 s and from the Cloud Save button. Sign-in is started but not awaited before
    // saveState runs.
    complete(Language.saved[Language.selected]);

    if (!signedIn) {
      googlePlaySignIn();
    }

    CloudManager cloudManager = new CloudManager();
    cloudManager.saveState();
  }

  private void ascend() {
    generation++;
    forfeittedTime += playedTimeThisSection;
    playedTimeThisSectionSoFar = 0;
    playedTimeThisSection = 0;
    initialTime = Time.time;
    // Everything earned this generation, spent and unspent, is banked into forfeittedScore.
    forfeittedScore += score + consumedScore;
    // Starting score is the largest n with n(n+1)/2 ≤ forfeittedScore/1e9, capped at 2000. 1e9
    // banked gives 1, 3e9 gives 2, and the cap is hit at 2.001e15.
    score = Mathf.Clamp((int)((Mathf.Sqrt(1 + 8 * (forfeittedScore / 1000000000)) - 1) * 0.5f), 0, 2000);
    consumedScore = 0;
    exp = 0;
    accumulatedLevel += level;
    level = 1;
    // Stat points and each stat keep 30% rounded down, so 17 becomes 5; all items go to zero.
    statPoint = (int)(statPoint * 0.3f);

    for (int i = 0; i < statList.Length; i++) {
      statList[i].setAmount((int)(statList[i].getAmount() * 0.3f));
    }

    for (int i = 0; i < itemList.Length; i++) {
      itemList[i].setAmount(0);
    }

    savePrefs();
    // Saves before loading so the new generation is what the next scene restores.
    Application.LoadLevel("loading");
  }

  private void complete(string s) {
    // The message is stored before the text object is spawned.
    completeMessage = s;
    Instantiate(completeText);
  }

  /* 행성이 내려오도록 하기 */
  IEnumerator putPlanet() {
    // Waits for the explosion, then lowers the planet by 200 units in 14 easing steps, bringing a
    // clone spawned at y 200 down to y 0.
    yield return new WaitForSeconds(2);
    int[] terms = new int[] {66, 44, 30, 20, 13, 9, 6, 4, 2, 2, 1, 1, 1, 1};

    for (int i = 0; i < terms.Length; i++) {
      Vector3 pos = planet.transform.position;
      planet.transform.position = new Vector3(pos.x, pos.y - terms[i], pos.z);
      yield return new WaitForSeconds(0.02f);
    }

    yield return new WaitForSeconds(0.5f);
    hpBar.transform.renderer.enabled = true;
    yield return new WaitForSeconds(0.3f);
    txtHpA.transform.renderer.enabled = true;
    txtHpB.transform.renderer.enabled = true;
    // Renaming removes the "(Clone)" suffix so the planet is named "Planet" again, and the HP
    // display is shown again only after the descent.
    planet.name = "Planet";
  }
}
