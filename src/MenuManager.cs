/*
 * Drives the main menu: browsing, buying and upgrading fighters, browsing and buying arenas,
 * dressing the preview model and starting a fight. Progress lives in PlayerPrefs under keys such
 * as "money", "openninja"+index, "stats_ninja_hp_"+index and "CharName"+index. SelectedNinja and
 * SelectedLocation hold the browsing position that SetNinjaSelectionInterface and
 * SetLocationSelectionInterface redraw from. Start loads the saved state and draws the screens,
 * and the buy and change handlers edit prefs and then redraw. _Fight copies the enemy level into
 * prefs and GlobalStack before loading the arena scene, where GameController reads it back.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class MenuManager : MonoBehaviour {
	public GameObject noMoney;
	#region Cause
	/// <summary>
	/// Indexed by fighter index; entry 0 costs nothing, and Start marks fighter 0 as owned.
	/// </summary>
	private int[] NinjaCosts = new int[]{
		0,
		200,
		230,
		270,
		320
	};
	private int[] LocationCosts = new int[]{
		0,
		2000,
		2500
	};
	/// <summary>
	/// Indexed by the current upgrade level, so the price of the next step is UpgradeCosts[level];
	/// for example, level 3 costs 230.
	/// </summary>
	private int[] UpgradeCosts = new int[]{
		150,
		170,
		200,
		230,
		280,
		330,
		390,
		460,
		500,
		1000000,
	};
	/// <summary>
	/// Player names, looked up by fighter index through RandomName(bool, int).
	/// </summary>
	private string[] namesM = new string[]{
		"Mr. Cannibal",
		"Officer Destruction",
		"Kung-fu Babe",
		"Monster Mr.",
		"Baywatcher"
		};
	private string[] namesME = new string[]{
		"Mr. Cannibal Junior",
		"Brick",
		"Jack",
		"Steve",
		"Marty"
	};

	#endregion
	#region General
	[Header("Персонажи")]
	public GameObject[] persons;
	public GameObject[] modelsHair;
	public GameObject[] modelsArm;
	public GameObject[] modelsSportKit;
	public GameObject[] modelsHelmet;
	public SkinnedMeshRenderer[] modelsSkin;
	public Material[] colorMaterial;
	public Material[] colorSportKitMaterial;
	public GameObject[] customize;
	public GameObject lText;

	public int idSelectedHair;
	public int idHair;
	public GameObject iconMoneyHair;
	public Text btnHairText;

	public int idSelectedArm;
	public int idArm;
	public GameObject iconMoneyArm;
	public Text btnArmText;

	public int idSelectedColor;
	public int idColor;
	public GameObject iconMoneyColor;
	public Text btnColorText;

	public int idSelectedKit;
	public int idKit;
	public GameObject iconMoneyKit;
	public Text btnKitText;

	public int[] hairsInShop;
	public int[] armsInShop;
	public int[] sportkitInShop;
	public int[] colorInShop;
	#endregion
	#region Enemy
	[Header("Враг")]
	public GameObject[] modelsEnemyHair;
	public GameObject[] modelsEnemyArm;
	public SkinnedMeshRenderer[] modelsEnemySkin;
	public GameObject[] modelsEnemySportKit;
	public GameObject[] modelsEnemyHelmet;
	#endregion
	#region Попыталка в прокачку

	[Header("Стоимость и зависимости")]
	public int[] maxdamage;
	public int[] maxstamina;
	public int[] damageCost;
	public int[] staminaCost;

	#endregion
	#region Ненужная магия и счетчик для магазина
	[Header("Счетчики для магазина")]
	private int SelectedNinja  ;
	public int animcountneed;
	private int animcountcurrent;
	#endregion
	#region Новый магазин
	[Header("Кнопки для покупки кастомизации")]
	public GameObject[] btnBuyCustoms;
	public GameObject[] btnSelectCustoms;
	public GameObject[] btnSelectedCustoms;
	public Text[] textCosts;
	#endregion
	#region Панели
	[Header("Экраны")]
	public GameObject Panel_LocationSelect;
	public GameObject Panel_LeagueSelect;
	public GameObject Panel_NinjaSelect;
	public GameObject Panel_Welcome;
	/// <summary>
	/// Panel shown once a fighter is selected; set by _SetWindowAfterNinjaSelect and reset to
	/// location select at the end of Start.
	/// </summary>
	private GameObject NextPanel;
	#endregion
	#region Money
	public Text Text_Money;
	#endregion

	#region NS
	public GameObject[] Model_Ninja;
	public bool[] Model_Ninjagender;
	public bool[] Model_Ninjagenderenemy;
	public GameObject BTN_NextNinja;
	public GameObject BTN_PreviousNinja;
	public GameObject BTN_BuyNinja;
	public GameObject BTN_SelectNinja;
	public Text Text_NinjaCost;

	public Image Bar_Boom;
	public Image Bar_Boom_Gray;
	public Image Bar_HP;
	public Image Bar_Hp_Gray;

	public GameObject BTN_BuyBoom;
	public GameObject BTN_BuyHP;

	public Text Text_BuyBoomCost;
	public Text Text_BuyHPCost;

	private int SelectedLocation;
	public GameObject[] Model_Location;
	public GameObject[] LocationName;
	public GameObject BTN_NextLocation;
	public GameObject BTN_PreviousLocation;
	public GameObject BTN_BuyLocation;
	public GameObject BTN_SelectLocation;
	public Text Text_LocationCost;
	public GameObject BTN_StrongerEnemy;
	public GameObject BTN_WeakerEnemy;
	public Text Text_EnemyLevel;
	/// <summary>
	/// Level handed to the arena as both enemy health and enemy damage; SetCurrentGetEnded derives
	/// it from gameLevelCurrent.
	/// </summary>
	private int enemyninja_level;
	private int enemyninja_model;

	public GameObject[] FightScreen_MyNinjas;
	public GameObject[] FightScreen_EnemyNinjas;

	public int gameLevelCurrent  ;
	public int gameLevelMax ;
	public Text CharacterName;
	public Text CharacterName1;
	public Text EnemyName;
	public Text EnemyFamily;
	public Image flagImage;
	public Sprite[] flags;
	public Image flagPlayer;
	public Image flagEnemy;
	private int Num ;
	private int Num2;
	private float timeToShowAds ;
	#endregion

	private int buyCounter;
	private void Start () {
		Num = 0;
		Num2 = 0;
		GlobalStack.Loader ();
		// Must come before SetNinjaSelectionInterface so that fighter 0 draws with the select
		// button rather than the buy button.
		PlayerPrefs.SetInt("openninja0",1);
		SelectedNinja = PlayerPrefs.GetInt ("ninja_player", 0);
		SetNinjaSelectionInterface ();
		GlobalStack.fights = PlayerPrefs.GetInt ("fightcount");

		//random
		if (PlayerPrefs.HasKey ("CharName"+SelectedNinja) == false) {
			// No saved name yet, so take namesM at the fighter index; SetFightScreen then stores
			// it under "CharName"+index.
			CharacterName1.text = RandomName (false,SelectedNinja);
			CharacterName.text = CharacterName1.text;
		} else {
			CharacterName.text = PlayerPrefs.GetString ("CharName"+SelectedNinja);			
			CharacterName1.text = PlayerPrefs.GetString ("CharName"+SelectedNinja);
		}

		PlayerPrefs.SetInt("openlocation0", 1);
		SelectedLocation = PlayerPrefs.GetInt ("location", 0);
		SetLocationSelectionInterface ();

		// Run once per install: the "GenerateShop" flag stops later launches from resetting the
		// fighters' stats.
		if (PlayerPrefs.GetInt ("GenerateShop") == 0) {
			GenerateShop ();
			PlayerPrefs.SetInt ("GenerateShop", 1);
		} 
		SetFightScreen ();

			money_Update ();
		enemyninja_level = PlayerPrefs.GetInt ("ninja_enemy");

		// A one-shot flag: when it is 1, skip the welcome panel straight to fighter selection,
		// then clear it.
		if (PlayerPrefs.GetInt ("NotFirstRun") == 1) {
			Panel_Welcome.SetActive (false);
			Panel_NinjaSelect.SetActive (true);

			PlayerPrefs.SetInt ("NotFirstRun", 0);
		}


		NextPanel = Panel_LocationSelect;


		gameLevelCurrent = PlayerPrefs.GetInt ("GameLvlCurrent",0);

		// These ids index the model and material arrays in LoadMarket, so they must be read first;
		// a missing key gives 0.
		idHair = PlayerPrefs.GetInt ("idHair");
		idArm = PlayerPrefs.GetInt ("idArm");
		idColor = PlayerPrefs.GetInt ("idColor");
		idKit = PlayerPrefs.GetInt ("idKit");

		SetCurrentGetEnded ();
		LoadMarket ();

		Camera.main.transform.position = new Vector3 (2, 8, -10);
		Camera.main.transform.eulerAngles = new Vector3 (22, 0, 0);
	}

	#region I пытАма сгенерить бота под ннас

	public void GenerateShop(){
		// Starts at 1 because fighter 0 keeps whatever stats were stored before; maxdamage and
		// maxstamina need at least NinjaCosts.Length entries.
		for (int i = 1; i < NinjaCosts.Length; i++) {
			int stam = Mathf.Abs(maxstamina[i] / 2 + i * 2 + UnityEngine.Random.RandomRange(-1,2));
			int damg = Mathf.Abs(maxdamage[i] / 2 + i * 2 + UnityEngine.Random.RandomRange(-1,2));
			// Integer halving: a cap of 7 gives a starting level of 3.
			stam = maxstamina[i] / 2;
			damg = maxdamage [i]/ 2;

			PlayerPrefs.SetInt ("stats_ninja_hp_" + i, stam);
			PlayerPrefs.SetInt ("stats_ninja_damagemultiplier_"+ i, damg );

			// Counts the maxdamage entries in a row that damg exceeds, then goes on from that
			// index with stam against maxstamina. Example: damage thresholds 2, 4, 6 and damg 5
			// give 2; stam 3 against a maxstamina[2] of 6 adds nothing, so beltlevel is 2.
			int level=0;

			for (int j = 0; j < maxdamage.Length; j++) {
				if (damg > maxdamage[j]) {level++;} else {break;}
			}
			// Indexes maxstamina over maxdamage's range, so maxstamina needs at least as many
			// entries.
			for (int j = level; j < maxdamage.Length; j++) {
				if (stam > maxstamina[j]) {level++;} else {break;}
			}
			PlayerPrefs.SetInt ("beltlevel" + i,level);
		}
	}
	public void GiveMoney(){
		// Sets the balance to a fixed amount instead of adding to it.
		PlayerPrefs.SetInt ("money", 25500);
		money_Update ();
	}
	private void Update () {
	// Any left mouse button press brings the time scale back to 1, whatever paused it.
	if(Input.GetMouseButtonDown(0)){
			Time.timeScale=1;
		}
		// Z wipes all progress: a developer's reset, so it works in development builds alone.
		if (Debug.isDebugBuild && Input.GetKeyDown (KeyCode.Z)) {
			PlayerPrefs.DeleteAll ();
		}
		timeToShowAds -= Time.deltaTime;
		// Flags are indexed by fighter index, so there must be one per fighter.
		flagImage.sprite = flags [SelectedNinja];
		money_Update ();
		if (ControlFreak2.CF2Input.GetKeyDown (KeyCode.A)) {
		}
		if (ControlFreak2.CF2Input.GetKeyDown (KeyCode.Z)) {
		}

		// The grey bars show the cap and the coloured bars the current level, both as level/10, so
		// a cap of 10 fills the bar.
		Bar_Boom_Gray.fillAmount = maxdamage [SelectedNinja]/10.0f;
		Bar_Hp_Gray.fillAmount = maxstamina [SelectedNinja]/10.0f;
		// Redrawn every frame, so the arena arrows and buttons follow any change to
		// SelectedLocation or the "openlocation" keys.
		SetLocationSelectionInterface ();
	}
	/// <summary>
	/// Shows the saved parts on the menu's preview, the way PlayerMesh.StartGenerate dresses the
	/// player in the arena.
	/// </summary>
	public void LoadMarket(){
		// Each loop turns on only the part whose index matches the saved id and turns off the
		// rest.
		for (int i = 0; i < modelsHair.Length; i++) {
			modelsHair [i].SetActive (i == idHair);
		}
		for (int i = 0; i < modelsArm.Length; i++) {
			modelsArm [i].SetActive (i == idArm);
		}
		for (int i = 0; i < modelsSportKit.Length; i++) {
			modelsSportKit [i].SetActive (i == idKit);
			// Helmet and kit share idKit and this loop's bound, so modelsHelmet needs at least as
			// many entries as modelsSportKit.
			modelsHelmet [i].SetActive (i == idKit);
		}
		for (int i = 0; i < modelsSkin.Length; i++) {
			// Renderer.materials gives back an array, so slot 1 is replaced in it and the whole
			// array assigned back.
			Material[] changer = modelsSkin [i].materials;
			changer [1] = colorMaterial [idColor];
			modelsSkin [i].materials = changer;
		}
		// The arm, kit and helmet take the colour by the same idColor, so both colour arrays need
		// an entry for it.
		modelsArm [idArm].GetComponent<SkinnedMeshRenderer> ().material = colorMaterial [idColor];
		if (modelsSportKit [idKit].GetComponent<SkinnedMeshRenderer> () != null) {
			modelsSportKit [idKit].GetComponent<SkinnedMeshRenderer> ().material = colorSportKitMaterial [idColor];
		}
		if (modelsHelmet [idKit].GetComponent<SkinnedMeshRenderer> () != null) {
			modelsHelmet [idKit].GetComponent<SkinnedMeshRenderer> ().material = colorSportKitMaterial [idColor];
		}
	}
	/// <summary>
	/// Builds a prefix plus a capital letter plus a number. Next(65, 90) excludes 90, so the
	/// letters run from A to Y, and Range(10, 100) gives 10 to 99, as in "Tin Man K42". Any i
	/// outside 0 to 3 gives an empty string.
	/// </summary>
	private string RandomName(int i){
		string outname = string.Empty;
		System.Random r = new System.Random();
		switch (i) {
		case 0:
			outname = "Аutomaton " + ((char)r.Next (65, 90)) + UnityEngine.Random.Range (10, 100).ToString();
			
			break;
		case 1:
			outname = "Tin Man " + ((char)r.Next (65, 90)) + UnityEngine.Random.Range (10, 100).ToString();
			
			break;
		case 2:
			outname = "Arcee " + ((char)r.Next (65, 90)) + UnityEngine.Random.Range (10, 100).ToString();
			
			break;
		case 3:
			outname = "Pretty " + ((char)r.Next (65, 90)) + UnityEngine.Random.Range (10, 100).ToString();
			
			break;
		}
		return outname;
	}
	/// <summary>
	/// The returned name is namesM[a], so a must lie within namesM's five entries; callers pass a
	/// fighter index.
	/// </summary>
	private string RandomName(bool enemy,int a){
		string outname = string.Empty;


		if (!enemy) {
			outname = namesM[a];
		} else {
			outname = namesME[UnityEngine.Random.Range(0,namesME.Length)];
		}
		outname = namesM[a];
		return outname;
	}


	public void SetNinjaSelectionInterface(){
		// Hiding the arrows at either end is what keeps SelectedNinja in range, since _ChangeNinja
		// does not clamp.
		if(SelectedNinja >= Model_Ninja.Length -1 ){
			BTN_NextNinja.SetActive (false);
		} else {
			BTN_NextNinja.SetActive (true);
		}
		if (SelectedNinja > 0) {
			BTN_PreviousNinja.SetActive (true);
		} else {
			BTN_PreviousNinja.SetActive (false);
		}


		for(int i =0; i<Model_Ninja.Length; i++){
			if (i == SelectedNinja) {
				Model_Ninja [i].SetActive (true);
			} else {
				Model_Ninja [i].SetActive (false);
			}
		}



		// A missing "openninja" key reads as 0, so fighters count as locked until bought; only
		// fighter 0 is opened in Start.
		if (PlayerPrefs.GetInt ("openninja" + SelectedNinja) == 0) {
			BTN_BuyNinja.SetActive (true);
			Text_NinjaCost.text = NinjaCosts [SelectedNinja].ToString ();
			BTN_SelectNinja.SetActive (false);
		}else {
			BTN_BuyNinja.SetActive (false);
			BTN_SelectNinja.SetActive (true);
		}

		// Level 4 fills 40% of the bar. Below the cap the price is UpgradeCosts[level], so caps
		// above 10 would index past the table.
		int stat = PlayerPrefs.GetInt ("stats_ninja_hp_" + SelectedNinja);
		Bar_HP.fillAmount = stat * (0.1f);
		if (stat >= maxstamina [SelectedNinja]) {
			BTN_BuyHP.SetActive (false);
			Text_BuyHPCost.text = "MAX";
		} else {
			Text_BuyHPCost.text = UpgradeCosts [stat].ToString ();

			// Upgrade buttons appear only for owned fighters, even when a level can still be
			// bought.
			if (PlayerPrefs.GetInt ("openninja"+SelectedNinja) == 1) {
				BTN_BuyHP.SetActive (true);
			} else {
				BTN_BuyHP.SetActive (false);
			}
		}
		// Published through GlobalStack for use outside the menu.
		GlobalStack.currentHPlvl = stat;

		stat = PlayerPrefs.GetInt ("stats_ninja_damagemultiplier_" + SelectedNinja);
		Bar_Boom.fillAmount = stat * (0.1f);
		if (stat >= maxdamage[SelectedNinja]) {
			BTN_BuyBoom.SetActive (false);
			Text_BuyBoomCost.text = "MAX";
		} else {
			Text_BuyBoomCost.text = UpgradeCosts [stat].ToString ();
			if (PlayerPrefs.GetInt ("openninja"+SelectedNinja) == 1) {
				BTN_BuyBoom.SetActive (true);
			} else {
				BTN_BuyBoom.SetActive (false);
			}
		}


		GlobalStack.currentDamagelvl = stat;
		Model_Ninja [SelectedNinja].SetActive (true);
	}
	public void _ChangeNinja(int index){
		// Adds the step without bounds; see the arrow rule in SetNinjaSelectionInterface.
		SelectedNinja += index;

		if (PlayerPrefs.HasKey ("CharName" + SelectedNinja) == false) {
			CharacterName1.text = RandomName (false,SelectedNinja);
			CharacterName.text = CharacterName1.text;
		} else {
			CharacterName.text = PlayerPrefs.GetString ("CharName"+SelectedNinja);			
			CharacterName1.text = PlayerPrefs.GetString ("CharName"+SelectedNinja);
		}
		SetNinjaSelectionInterface ();
		LoadMarket ();

	}
	public void _SetWindowAfterNinjaSelect(int index){
		if (index == 0) {
			NextPanel = Panel_LocationSelect;
		} else if (index == 1) {
			NextPanel = Panel_LeagueSelect;
		}

	}
	public void _SelectNinja(){
		
		// Saved under "ninja_player", which Start reads back on the next launch.
		PlayerPrefs.SetInt ("ninja_player", SelectedNinja);
		GlobalStack.selectperson = SelectedNinja;
		Model_Ninja [SelectedNinja].SetActive (false);

		Panel_NinjaSelect.SetActive (false);
		// NextPanel must be set by now; Start sets it to the location panel.
		NextPanel.SetActive (true);

		FindObjectOfType<LANRIDORFlurry> ().pSetEventStr ("Player selected ninja " + SelectedNinja);
		SetFightScreen ();
	}
	public void _TryToBuyNinja(){
		int money = PlayerPrefs.GetInt ("money");
		// Example: with 250 money, fighter 2 at 230 leaves 20. Either way the screen is redrawn,
		// so a bought fighter switches to the select button.
		if (money >= NinjaCosts [SelectedNinja] ){
			money -= NinjaCosts [SelectedNinja];

			PlayerPrefs.SetInt ("money", money);
			PlayerPrefs.SetInt ("openninja" + SelectedNinja, 1);
			LANRIDORFlurry.Instance.pSetEventStr("Player buyed ninja " + SelectedNinja);

			GBNHZshow.Instance.Show ("buymodel");
		} else {
			noMoney.SetActive (true);
		}
		SetNinjaSelectionInterface ();
		money_Update ();
		animcountcurrent++;
		LANRIDORFlurry.Instance.pSetEventKeyVal ("Buy Boxer ", SelectedNinja.ToString ());
	}
	public void _TryToBuyUpgrade(bool HP){
		int money = PlayerPrefs.GetInt ("money");
		int stat = 0;
		if (HP) {
			stat = PlayerPrefs.GetInt ("stats_ninja_hp_" + SelectedNinja);
		} else {
			stat = PlayerPrefs.GetInt ("stats_ninja_damagemultiplier_" + SelectedNinja);
		}

		// Price comes from the current level: damage level 4 costs 280, so 300 money leaves 20 and
		// the level becomes 5. At the cap nothing is charged, and the same balance is written
		// back.
		if (money >= UpgradeCosts [stat] ) {
			if (HP) {
				
				if (stat < maxstamina[SelectedNinja]) {

					money -= UpgradeCosts [stat];
					PlayerPrefs.SetInt ("stats_ninja_hp_" + SelectedNinja, stat + 1);
					FindObjectOfType<LANRIDORFlurry> ().pSetEventStr ("Player upgraded HP on ninja " + SelectedNinja + " to level " + (stat+1));
					Debug.Log (buyCounter);
					GBNHZshow.Instance.Show ("upgrade");
								
				}
			} else {
				if (stat < maxdamage [SelectedNinja]) {
					money -= UpgradeCosts [stat];
					PlayerPrefs.SetInt ("stats_ninja_damagemultiplier_" + SelectedNinja, stat + 1);
					FindObjectOfType<LANRIDORFlurry> ().pSetEventStr ("Player upgraded Damage on ninja " + SelectedNinja + " to level " + (stat+1));

					GBNHZshow.Instance.Show ("upgrade");
				}
			}
			PlayerPrefs.SetInt ("money", money);
		}else{
			noMoney.SetActive (true);
		}
		SetNinjaSelectionInterface ();
		money_Update ();
		animcountcurrent++;
	}
	private void SetLocationSelectionInterface(){
		// Same pattern as the fighter screen: the arrows are hidden at the ends, and LocationName
		// must parallel Model_Location.
		if (SelectedLocation >= Model_Location.Length - 1) {
			BTN_NextLocation.SetActive (false);
		} else {
			BTN_NextLocation.SetActive (true);
		}
		if (SelectedLocation <= 0) {
			BTN_PreviousLocation.SetActive (false);
		} else {
			BTN_PreviousLocation.SetActive (true);
		}

		for (int i = 0; i < Model_Location.Length; i++) {
			if (i == SelectedLocation) {
				Model_Location [i].SetActive (true);
				LocationName [i].SetActive (true);
			} else {
				Model_Location [i].SetActive (false);
				LocationName [i].SetActive (false);
			}
		}
		// A missing "openlocation" key means locked; Start opens location 0.
		if (PlayerPrefs.GetInt ("openlocation" + SelectedLocation) == 0) {
			BTN_BuyLocation.SetActive (true);
			Text_LocationCost.text = LocationCosts [SelectedLocation].ToString ();
			BTN_SelectLocation.SetActive (false);
		} else {
			BTN_BuyLocation.SetActive (false);
			BTN_SelectLocation.SetActive (true);
		}
	}
	public void _ChangeLocation(int index){
		SelectedLocation += index;
		SetLocationSelectionInterface ();
	}
	public void SetCurrentGetEnded () {
		// The enemy runs one level ahead of the player below 10 and matches it from there: 3 gives
		// 4, 9 gives 10, 10 stays 10.
		if (gameLevelCurrent < 10) {
			enemyninja_level = gameLevelCurrent + 1;
		} else {
			enemyninja_level = gameLevelCurrent;
		}
	}
	public void SetFightScreen(){
		
		if (PlayerPrefs.HasKey ("CharName" + SelectedNinja) == false) {
			CharacterName.text = RandomName (false,SelectedNinja);
		} else {
			CharacterName.text = PlayerPrefs.GetString ("CharName"+SelectedNinja);			
		}
		// Writes the name on every call, so later HasKey checks for this fighter find it.
		PlayerPrefs.SetString ("CharName" + SelectedNinja, CharacterName.text);
		// Shows the next fight's number: 0 fights played reads "Fight: 1".
		Text_EnemyLevel.text = "Fight: "+(1+GlobalStack.fights).ToString();
	
	}

	public void GenerateEnemy(){
		for (int j = 0; j < FightScreen_EnemyNinjas.Length; j++) {
			FightScreen_EnemyNinjas[j].SetActive(false);
		}

		int i;
		// Redraws until the pick differs from the player's fighter, so at least two enemy models
		// are needed or the loop cannot end.
		do {
			i = UnityEngine.Random.Range (0, FightScreen_EnemyNinjas.Length);
		} while(i == SelectedNinja);
		GlobalStack.selectenemy = i;
		enemyninja_model = i;


		EnemyName.text = RandomName (true,i);

		FightScreen_EnemyNinjas [i].SetActive (true);
		Model_Ninja [SelectedNinja].SetActive (true);
		PlayerPrefs.SetString ("EnemyName", EnemyName.text);
		flagEnemy.sprite = flags [i];
		flagPlayer.sprite = flags [SelectedNinja];
	}
	public void Back(){
		for (int j = 0; j < FightScreen_EnemyNinjas.Length; j++) {
			FightScreen_EnemyNinjas[j].SetActive(false);
		}
		Model_Ninja [SelectedNinja].SetActive (false);
	}
	public void _ChangeEnemyLevel(int amount){
		enemyninja_level += amount;
		SetFightScreen ();
	}
	public void _SelectLocation(){
		PlayerPrefs.SetInt ("location", SelectedLocation);
		GlobalStack.selectedlocal = SelectedLocation;
		SetFightScreen ();
	}
	public void _Fight(){
		
		// One level sets both health and damage; GameController.scoreadd sums them, so level 4
		// gives lvlenemy 8 and a full reward of 180.
		PlayerPrefs.SetInt ("hp_enemy", enemyninja_level);
		PlayerPrefs.SetInt ("damagemultiplier_enemy", enemyninja_level);
		GlobalStack.enemyhealth = enemyninja_level;
		GlobalStack.enemydamage = enemyninja_level;
		PlayerPrefs.SetInt ("ninja_enemy", enemyninja_model);

		PlayerPrefs.SetInt ("comp_score", 0);
		PlayerPrefs.SetInt ("player_score", 0);
		PlayerPrefs.SetInt ("reward", 0);

		GlobalStack.fights++;
		PlayerPrefs.SetInt ("fightcount",GlobalStack.fights);
		// Scene 0 is the menu, which GotoMenu loads, so location 0 opens scene 1.
		Application.LoadLevel (SelectedLocation + 1);
	}
	public void _TryToBuyLocation(){
		int money = PlayerPrefs.GetInt ("money");
		// Same flow as buying a fighter: deduct and unlock, or show noMoney; then redraw.
		if (money >= LocationCosts [SelectedLocation] ){
			money -= LocationCosts [SelectedLocation];

			PlayerPrefs.SetInt ("money", money);
			PlayerPrefs.SetInt ("openlocation" + SelectedLocation, 1);
			GBNHZshow.Instance.Show ("buyloc");
		} else {
			noMoney.SetActive (true);
		}
		money_Update ();
		SetLocationSelectionInterface ();
	}
	public void money_Update(){
		Text_Money.text = PlayerPrefs.GetInt ("money").ToString();

	}

	public  void  GiveHimSomeMoney(){
		// Adds the amount GBNHZinit.GetDelay returns for "reward0", cut to an int.
		PlayerPrefs.SetInt("money",  PlayerPrefs.GetInt ("money") + (int)GBNHZinit.GetDelay("reward0"));
		LANRIDORFlurry.Instance.pSetEventStr ("Reward");
		money_Update () ;
	}

	public void CloseNoMoney(){
		noMoney.SetActive(false);
	}
	#endregion



}
