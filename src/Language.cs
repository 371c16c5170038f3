/*
 * Holds every player-facing string as static arrays read as Language.x[Language.selected]. Each
 * per-language array lists English, Korean, French and Japanese in the order of languageCode. The
 * jagged arrays strGuide, guides and tutorial hold one inner array per language in that same
 * order. Some entries are fragments that callers join around computed numbers, and \n inside a
 * string breaks the line when a TextMesh draws it.
 */
using UnityEngine;

/// <summary>
/// A plain static holder rather than a MonoBehaviour, so nothing has to be placed in a scene before
/// its arrays are read.
/// </summary>
public class Language
{

	

	/// <summary>
	/// Index into every array below. It defaults to 0, English, and must stay within 0–3, since
	/// each per-language array has four entries and any other value throws IndexOutOfRangeException
	/// on the first lookup.
	/// </summary>
	public static int selected;
	/// <summary>
	/// Fixes the index order for all other arrays: a new language needs an entry appended here and
	/// in every array at the same position.
	/// </summary>
	public static string[] languageCode = new string[] { "ENG", "KOR", "FRA", "JPN"};
	
	/// <summary>
	/// CsTap writes this after the experience line, followed by " +" and the damage per tap.
	/// </summary>
	public static string[] damage = new string[] { "Damage", "피해", "Dommage", "ＤＭＧ"};
	public static string[] level = new string[] { "Level", "레벨", "Niveau", "ＬＶ"};
	public static string[] statPoint = new string[] { "Stat Points", "스탯포인트", "Stat Points", "ＳＰ"};
	public static string[] timeCur = new string[] { "Generation", "현재 세대", "Géneration", "今回の世紀"};
	public static string[] ownedMinerals = new string[] { "Minerals", "보유 광물", "Minéraux", "鉱物"};
	public static string[] ownedTools = new string[] { "Tools", "보유 도구", "Outils", "道具"};
	public static string[] pps = new string[] { "Production/sec", "초당 생산", "Production/sec", "１秒当たりの生産"};
	public static string[] provider = new string[] { "Dratevan Road of\nBRIRONIX Presents", "selnovel 중앙동아리\nDratevan Road 제작", "Dratevan Road de\nla BRIRONIX Présente", "ソウル大学のサークル\nDratevan Road 製作"};
	public static string[] owned = new string[] { "Owned", "보유중", "Possédés", "保有"};
	public static string[] production = new string[] { "Production", "생산력", "Production", "生産力"};
	public static string[] price = new string[] { "Price", "가격", "Prix", "価格"};
	/// <summary>
	/// CsStatCell rewrites its label from this every frame while the cell shows str.
	/// </summary>
	public static string[] str = new string[] { "Strength", "힘", "Force", "ストレングス"};
	
	/// <summary>
	/// For each language, two fragments of the Strength preview. CsStatCell writes part [0], then "
	/// +" and minerals per tap, then part [1], then " +" and damage. Part [1] carries its own
	/// leading space in three languages; the Japanese part has none, so it follows the mineral
	/// number directly.
	/// </summary>
	public static string[][] strGuide = new string[][] { 
		new string[] {"Mnrl", " Dmg"},
		new string[] {"광물", " 피해"}, 
		new string[] {"Mnr", " Dmg"},
		new string[] {"鉱物", "ＤＭＧ"}
	};
	
	/// <summary>
	/// Shown by CsStatDescription when statToDescribe is "Str". The 100-point passive matches the
	/// str ≥ 100 branches in CsTap and CsStatCell, which add a share of CsGameMgr.pps to minerals
	/// per tap.
	/// </summary>
	public static string[] strDescription = new string[] {"50(active): Smite the Planet\n100(passive): More Minerals\nwhen tapping",
		"50(액티브): 행성을 강타한다\n100(패시브): 탭할 때 생산에\n비례해 광물을 획득한다", 
		"50(actif): Donner un coup à\nla planète 100(passif): Plus\nde minéraux en tappant",
		"５０（アクティブ）：惑星を強打する\n１００（パッシブ）：タップするとき\n生産に比例した鉱物を獲得する"};
	
	public static string[] dex = new string[] { "Dexerity", "민첩", "Dextérité", "デクスティリティ"};
	/// <summary>
	/// CsStatCell appends " +" and 0.3% per point, so 50 points read as +15.0%.
	/// </summary>
	public static string[] dexGuide = new string[] { "Production", "자동 생산", "Production", "自動生産"};
	public static string[] dexDescription = new string[] {"50(active): Accelerate time\n100(passive): Time accelerated\npermanently!", 
		"50(액티브): 잠시 시간을 가속한다\n100(패시브): 영구적으로 시간을\n가속한다", 
		"50(actif): Accélérer le temps\n100(passif): Le temps accéléré\npermanentement",
		"５０（アクティブ）：少々時間を\n加速する１００（パッシブ）：永久に\n時間を加速する"};
	
	public static string[] ing = new string[] { "Intelligence", "지능", "Intelligence", "インテリジェンス"};
	/// <summary>
	/// Followed by experience per tap from CsStatCell; from 100 points that formula adds a share of
	/// the experience left to the next level.
	/// </summary>
	public static string[] ingGuide = new string[] { "Exp. from taps", "경험치 획득", "L'Exp. en tapant", "経験値獲得"};
	public static string[] ingDescription = new string[] {"50(active): Gain stat points\n100(passive): Gain Exp.\nautomatically", 
		"50(액티브): 스탯 포인트를 얻는다\n100(패시브): 자동으로 경험치를\n획득한다", 
		"50(actif): Gagner des points\n100(passif): Gagner de l'Exp.\nautomatiquement",
		"５０（アクティブ）：ＳＰを得る\n１００（パッシブ）：自動的に\n経験値を獲得する"};
	
	public static string[] con = new string[] { "Focus", "집중", "Focalisation", "フォーカス"};
	/// <summary>
	/// Followed by the tap buff percentage; the doubling from 100 points in CsStatCell is the
	/// passive that conDescription announces.
	/// </summary>
	public static string[] conGuide = new string[] { "Buff when tapping", "탭할 때 버프", "Buff en tapant", "タップにバフ"};
	public static string[] conDescription = new string[] {"50(active): A buff on the buff!\n100(passive): The buff\ngets twice more efficient", 
		"50(액티브): 버프에 버프를!\n100(패시브): 버프의 효율이\n2배가 된다", 
		"50(actif): Un buff sur\nle buff! 100(passif):\nLe buff est deux fois\nplus efficace",
		"５０（アクティブ）：バフにバフを!\n１００（パッシブ）：バフの効率が\n2倍になる"};
	
	public static string[] luk = new string[] { "Luck", "행운", "Chance", "ラック"};
	/// <summary>
	/// Followed by " ×" and a ratio that CsStatCell clamps, reaching its top of 166.7 at 105
	/// points.
	/// </summary>
	public static string[] lukGuide = new string[] { "Bonus chances", "보너스 확률", "Bonus chances", "ボーナスの確率"};
	public static string[] lukDescription = new string[] {"50(active): A bonus?!\n100(passive): Greater chances\nof bonuses", 
		"50(액티브): 보너스 발생?!\n100(패시브): 보너스의 확률이\n크게 증가한다", 
		"50(actif): Un bonus?!\n100(passif): Plus de chances\ndes bonus",
		"５０（アクティブ）：ボーナス発生?!\n１００（パッシブ）：ボーナスの\n確率が大幅に増加する"};
	
	/// <summary>
	/// The whole cost label is one string: the run of spaces separates the requirement note from
	/// the cost word on a single TextMesh line, so the spacing in each language is part of the
	/// layout.
	/// </summary>
	public static string[] spRequired = new string[] { "(SP Required)           Cost", "(SP 요구)                  비용", "(Un point nécessaire)       Coût", "（ＳＰ 要求）                費用"};
	public static string[] transmute = new string[] { "Buy a Level", "레벨 구입", "Acheter un Niveau", "ＬＶ 購入"};
	public static string[] succeed = new string[] { "Ascend to\nthe Next", "다음 세대로\n계승",  "S'éléver à\nla Prochaine","次の世紀に\n継承"};
	public static string[] achievements = new string[] { "Achievements", "업적", "Réussites", "実績"};
	public static string[] leaderboards = new string[] { "Leaderboards", "리더보드", "Classements", "リーダーボード"};
	public static string[] bgm = new string[] { "BGM", "배경음", "Musique", "ＢＧＭ"};
	public static string[] sfx = new string[] { "SFX", "효과음", "Bruitages", "ＳＦＸ"};
	public static string[] vibration = new string[] { "Vibration", "진동" , "Vibration", "振動"};
	public static string[] planetSkin = new string[] { "Planet Skin", "행성 변경", "Planète Skin", "惑星のスキン"};
	public static string[] reset = new string[] { "(Long Click)\nReset", "(길게 눌러)\n초기화",  "(Clic Long)\nReset", "（長く押して）\n初期化"};
	public static string[] help = new string[] { "Help", "도움", "Aide", "アドバイス"};
	public static string[] save = new string[] { "Local\n&Cloud\nSave", "서버와\n기기에\n저장",  "Enregistrer\nen local &\ndans le Cloud", "サーバと\nデバイスに\n保存"};
	public static string[] load = new string[] { "(Long Click)\nLoad from\nthe Cloud", "(길게 눌러)\n서버에서\n불러오기",  "(Clic Long)\nCharger du\nCloud", "（長く押して）\nサーバーで\nロード"};
	public static string[] language = new string[] { "Language", "언어", "Language", "言語"};
	/// <summary>
	/// CsTap builds its three lines from minerals, exp and damage, each followed by " +" and a
	/// number.
	/// </summary>
	public static string[] minerals = new string[] { "Minerals", "광물", "Minéraux", "鉱物"};
	public static string[] exp = new string[] { "Exp.", "경험치", "Exp.", "経験値"};
	public static string[] eventOccurs = new string[] { "BONUS", "보너스", "BONUS", "ボーナス"};
	public static string[] minuteProduction = new string[] { "Minutes", "분 생산량", "Minutes", "分分の生産量"};
	public static string[] randomStats = new string[] { "Random Attributes", "임의 스탯", "Attributs Aléatoires", "任意のステータス"};
	public static string[] randomOwnedTools = new string[] { "Random Owned Tools", "임의 보유 도구", "Outils Possés Aléatoires", "任意の保有した道具"};
	public static string[] bestTool = new string[] { "The Best Tool", "최상위 도구", "L'Outil le Meilleur", "最上位の道具"};
	public static string[] timeTotal = new string[] { "Total", "총 시간", "Total", "総時間"};
	public static string[] taps = new string[] { "Taps", "탭 횟수", "Touches", "タップ"};
	public static string[] totalScore = new string[] { "Total Score", "총 점수", "Score Total", "総点数"};
	public static string[] generation = new string[] { "Gen", "세대", "Gén", "世紀"};
	public static string[] saved = new string[] { "Game Saved", "게임 저장", "Jeu Enregistré", "セーブ完了"};
	public static string[] loaded = new string[] { "Game Loaded", "게임 불러옴", "Jeu Chargé", "ロード完了"};
	


	
	/// <summary>
	/// Sixteen tips; guidesKR, guidesFR and guidesJP each hold sixteen in the same order, so one
	/// index picks the same tip in every language.
	/// </summary>
	public static string[] guidesEN = new string[] { 
		"Sign in with your Google Play account for the achievements and leaderboards.",
		"If you tap a lot, you'd better invest in Strength and Focus.",
		"If you don't tap a lot, you'd better invest in Dexerity.",
		"Send us your questions and suggestions via the page of Dratevan Road.", 
		"Minerals are produced even when the app is minimized.", 
		"You can turn on and off the background music, sound effects, and the vibration.",
		"You can change the Planet's skin.",
		"Don't forget to rate and review at Play Store.",
		"When your level is over 200, you can ascend.",		
		"There is a ascension prestige.",
		"Some of the attributes are preserved if you ascend.",
		"If you ascend, both the price and the production of every item increases.",
		"Each time a attribute reaches 50 or 100, something special happens.",
		"Each time a attribute reaches 50 or 100, something special happens.",
		"You can save and load the game with different devices.",
		"Keep the app up to date. Thank you." };
	public static string[] guidesKR = new string[] { 
		"Google Play 계정을 연동하여 업적과 리더보드를 이용할 수 있습니다.",
		"탭을 많이 하신다면 힘과 집중 스탯을 올려 보세요.", 
		"탭을 많이 하지 않으신다면 민첩 스탯을 올려 보세요.",
		"문의 및 건의사항은 Dratevan Road 페이스북 페이지로 보내 주세요.", 
		"앱이 최소화되어 있을 때에도 광물은 증가합니다.", 
		"옵션에서 배경음, 효과음, 진동을 켜고 끌 수 있습니다.",
		"옵션에서 행성의 모습을 바꿀 수 있습니다.",
		"Play 스토어에 별점과 리뷰를 남겨 주세요.",
		"레벨이 200 이상일 때 계승을 할 수 있습니다.",
		"계승을 할 경우 혜택이 있습니다.",
		"계승을 할 때 스탯의 일부는 보존됩니다.",
		"계승을 하면 아이템의 가격이 오르는 대신 생산 또한 증가합니다.",
		"스탯이 50 또는 100에 도달하면 특별한 효과가 생깁니다.",
		"스탯이 50 또는 100에 도달하면 특별한 효과가 생깁니다.",
		"기기가 달라도 게임을 저장하고 불러올 수 있습니다.",
		"최신 버전을 유지해 주세요. 감사합니다." };
	public static string[] guidesFR = new string[] { 
		"Connectez-vous à votre compte Google Play et utilisez les réussites et les classements.",
		"Si vous tapez beaucoup, repartissez les points dans la force ou la focalisation.", 
		"Si vous tapez peu, repartissez les points dans la dextérité.",
		"Envoyez vos suggestions et vos questions à la page d'Dratevan Road.", 
		"Les minéraux augmentent même si l'application est réduite.", 
		"Vous pouvez activer/désactiver les sons.",
		"Vous pouvez changer l'apparence de la planète.",
		"Laisssez votre avis sur le Play Store.",
		"Vous pouvez vous éléver si votre niveau est 200 ou plus.",	
		"Il y a un prestige si vous vous élevez.",
		"Quelques unes des attributs restent quand vous vous élevez.",
		"Quand vous vous élevez, les productions des outils augementent mais les prix aussi.",
		"Si un attribut atteint 50 ou 100, un effet special apparaît.",
		"Si un attribut atteint 50 ou 100, un effet special apparaît.",
		"Vous pouvez enregistrer/charger le jeu avec les divers appareils.",
		"Gardez l'application à jour. Merci." };
	public static string[] guidesJP = new string[] { 
		"Google Playのアカウントを連動して実績とリーダーボードを利用することができます。",
		"タップをよくするなら、ストレングスとフォーカス!", 
		"タップをたくさんしなければ、デックステリティ!",
		"お問合せおよび建議事項はAppey Roadのフェイスブックページで送ってください。", 
		"アプリが最小化されている時も鉱物は増加します。", 
		"オプションでBGM、SFX、振動をつけたり消したりができます。",
		"オプションで惑星の姿を変えることができます。",
		"Playストアに星印とレビューを残してください。",
		"レベルが200以上の時継承ができます。",	
		"継承をした場合、恩恵があります。",
		"継承をする時ステータスの一部は保存されます。",
		"継承をすればアイテムの価格が上がる代わりに、生産も増加します。",
		"ステータスの一つが50または100に到達すれば、特別な効果が生じます。",
		"ステータスの一つが50または100に到達すれば、特別な効果が生じます。",
		"機器が違ってもゲームを保存して読み込むことができます。",
		"最新バージョンを維持してください。ありがとうございます。" };
	
	
	/// <summary>
	/// Read as guides[Language.selected][i]; the inner order follows languageCode, so a new
	/// language's list is appended here at its index.
	/// </summary>
	public static string[][] guides = new string[][] { guidesEN, guidesKR, guidesFR, guidesJP };
	
	
	
	/// <summary>
	/// Fifteen pages, grouped by blank lines into basics, attributes and ascension, account, and
	/// controls. CsTutorial shows page 0 at Start, and the tap on the last page loads the game, so
	/// the first and last pages both tell the player to tap.
	/// </summary>
	public static string[] tutorialEN = new string[] { 
		"Planet Cracker\n(tap to continue)", 
		"Tap the Planet\nto gain Minerals.", 
		"Buy tools\nwith Minerals.",
		"Tools make\nMinerals.",

		"Every attribute has\ndifferent powers.",
		"Each time it reaches\n50 or 100, a special\neffect appears.",
		"If your level is\n200 or more\nyou can ascend.",
		"When you ascend,\nattributes are\npartially conserved,",
		"and the items get\nmore expensive\nand more productive.",
		
		
		"Sign in to your\nGoogle Play account.",
		"Challenge yourself\nwith leaderboards\nand achievements.",
		"You can save the progress\nin the account",
		"You can load\nfrom the account\non another device.",

		"Controls:\ntaps and swipes.",
		"(tap the screen)\nLet's start the game." };
	
	/// <summary>
	/// Fifteen pages, page i matching tutorialEN[i]; tutorialFR and tutorialJP follow the same
	/// order.
	/// </summary>
	public static string[] tutorialKR = new string[] { 
		"플래닛 크래커입니다.\n(탭 하여 넘기기)", 
		"행성을 눌러\n광물을 획득합니다.", 
		"광물을 이용해\n도구를 구입합니다.", 
		"도구는 광물을\n생산합니다.", 
		
		"스탯은 다양한\n효과가 있습니다.",
		"스탯이 50 또는\n100일 때 특별한\n효과가 생깁니다.", 
		"레벨이 200이 되면\n계승을 할 수\n있습니다.", 
		"계승을 하면 스탯의\n일부가 유지되며,", 
		"아이템의 성능과\n가격이 증가합니다.", 
		
		"Google Play 계정을\n연동하고", 
		"업적과 리더보드에\n도전하세요.", 
		"계정에 게임을\n저장할 수 있습니다.", 
		"서로 다른 기기에서\n한 계정에 저장한 것을\n불러올 수 있습니다.",

		"탭과 스와이프로\n조작합니다.",
		"(화면을 탭 하여)\n게임을 시작합니다." };
	
	public static string[] tutorialFR = new string[] { 
		"Planète Casseur\n(effleurez pour continuer)", 
		"Tapez la planète pour\ngagner des minéraux.", 
		"Achetez des outils\navec les minéraux.", 
		"Les outils produisent\ndes minéraux.", 
		
		"Chacun attribut\na un effet divers.",
		"Si un attribut\natteint 50 ou 100\nun effet special\napparaît.",
		"Si votre niveau est\n200 ou plus vous\npouvez vous élever.",
		"Quelques unes des\nattributs restent,",
		"et les productions\ncomme les prix\naugmentent.",
	
		
		"Connectez-vous\nà votre compte\nGoogle Play", 
		"pour relever le défi\naux réussites\net aux classements.", 
		"Vous pouvez\nenregistrer\nvotre progression\ndans le compte.", 
		"Vous pouvez charger\ndans un compte avec\nun autre appareil.", 

		"Contrôles:\ntouches et balayer.",
		"(effleurez l'écran)\nCommençons le jeu." };
	
	public static string[] tutorialJP = new string[] { 
		"プラネットクラッカー\n（タップして継続）", 
		"惑星を押して\n鉱物を獲得します。", 
		"鉱物を利用して\n道具を購入します。", 
		"道具は、鉱物を\n生産します。", 
		
		"ステータスは様々な\n効果を持ちます。",
		"ステータスが５０または\n１００にこれを時に\n特別な効果が生じます。", 
		"ＬＶが２００になると\n継承ができます。", 
		"継承をすればスタットの\n一部が維持され、", 
		"アイテムの性能と\n価格が増加します。", 

		"Google Playの\nアカウントを\n連動して", 
		"実績とリーダーボードに\n挑戦してください。", 
		"アカウントにゲームを\n保存することができます。", 
		"お互いに他の機器から\n一つのアカウントに\n保存したものを\n読み込むことができます。",
				
		"タブとスワイプで\n操作します。",
		"（画面をタップして）\nゲームを開始します。" };
	
	
	
	/// <summary>
	/// CsTutorial reads tutorial[Language.selected].Length, so a page can be added to one language
	/// without touching code; it is shown on the tap after the page before it.
	/// </summary>
	public static string[][] tutorial = new string[][] { tutorialEN, tutorialKR, tutorialFR, tutorialJP };
	
	
}
