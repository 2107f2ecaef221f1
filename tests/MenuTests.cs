/*
 * Menu tests load the menu scene with Host.Begin after setting any PlayerPrefs the menu's start-up
 * reads. They then type MenuManager method names as button clicks and check the shop's panels,
 * texts, prices and saved progress. The argument of _ChangeNinja and _ChangeLocation acts as a
 * step from the current choice, not as an index.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : HostTest {
	/// <summary>
	/// This is looked up on each use, because every Host.Begin rebuilds the menu with a new
	/// MenuManager.
	/// </summary>
	static MenuManager Menu {
		get { return Object.FindObjectOfType<MenuManager> (); }
	}

	[Fact]
	public void StartOwnsTheFirstFighterAndArenaAndMakesTheShopOnce () {
		PlayerPrefs.SetInt ("money", 300);
		Host.Begin ();
		Assert.Equal (1, PlayerPrefs.GetInt ("openninja0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("openlocation0"));
		Assert.Equal ("Mr. Cannibal", TextOf ("CharacterName"));
		Assert.Equal ("Mr. Cannibal", TextOf ("CharacterName1"));
		for (int i = 1; i < 5; i++) {
			// On a first run, fighters 1 to 4 start at half their caps, using integer division.
			// With maxstamina {6, 5, 8, 7, 9}, fighter 1 gets hp level 5 / 2 = 2 and fighter 3
			// gets 7 / 2 = 3.
			Assert.Equal (Menu.maxstamina[i] / 2, PlayerPrefs.GetInt ("stats_ninja_hp_" + i));
			Assert.Equal (Menu.maxdamage[i] / 2, PlayerPrefs.GetInt ("stats_ninja_damagemultiplier_" + i));
		}
		Assert.Equal ("300", TextOf ("Text_Money"));
		Assert.True (Shown ("Panel_Welcome"));

		PlayerPrefs.SetInt ("stats_ninja_hp_1", 4);
		PlayerPrefs.SetInt ("NotFirstRun", 1);
		// On the second start, NotFirstRun is set, so the edited level 4 is kept and the ninja
		// panel opens instead of the welcome panel. NotFirstRun is then reset to 0.
		Host.Begin ();
		Assert.Equal (4, PlayerPrefs.GetInt ("stats_ninja_hp_1"));
		Assert.False (Shown ("Panel_Welcome"));
		Assert.True (Shown ("Panel_NinjaSelect"));
		Assert.Equal (0, PlayerPrefs.GetInt ("NotFirstRun"));
	}

	[Fact]
	public void ChangeNinjaShowsALockedFightersPriceAndHidesTheArrowsAtTheEnds () {
		Host.Begin ();
		Assert.False (Shown ("BTN_PreviousNinja"));
		Host.Run ("_ChangeNinja 1");
		Assert.Equal (new[] { false, true, false, false, false }, Shown (Menu.Model_Ninja));
		Assert.Equal ("200", TextOf ("Text_NinjaCost"));
		Assert.True (Shown ("BTN_BuyNinja"));
		Assert.False (Shown ("BTN_SelectNinja"));
		Assert.False (Shown ("BTN_BuyHP"));
		Assert.False (Shown ("BTN_BuyBoom"));
		// Stepping 3 from fighter 1 reaches index 4, the last of 5, so the next arrow hides.
		Host.Run ("_ChangeNinja 3");
		Assert.False (Shown ("BTN_NextNinja"));
		Assert.True (Shown ("BTN_PreviousNinja"));
	}

	[Fact]
	public void TryToBuyNinjaChargesOrShowsNoMoney () {
		PlayerPrefs.SetInt ("money", 250);
		Host.Begin ();
		Host.Run ("_ChangeNinja 1");
		Host.Run ("_TryToBuyNinja");
		// Fighter 1 costs 200, so 250 − 200 = 50 remains.
		Assert.Equal (50, PlayerPrefs.GetInt ("money"));
		Assert.Equal (1, PlayerPrefs.GetInt ("openninja1"));
		Assert.True (Shown ("BTN_SelectNinja"));
		Assert.False (Shown ("noMoney"));

		// Stepping 1 again selects fighter 2. With 50 coins left the purchase fails, so money and
		// openninja2 are unchanged.
		Host.Run ("_ChangeNinja 1");
		Host.Run ("_TryToBuyNinja");
		Assert.Equal (50, PlayerPrefs.GetInt ("money"));
		Assert.Equal (0, PlayerPrefs.GetInt ("openninja2"));
		Assert.True (Shown ("noMoney"));
		Host.Run ("CloseNoMoney");
		Assert.False (Shown ("noMoney"));
	}

	[Fact]
	public void TryToBuyUpgradeChargesALevelUntilTheCap () {
		PlayerPrefs.SetInt ("money", 1000);
		Host.Begin ();
		// An argument of true buys an hp level. The first level costs 1000 − 850 = 150, and the
		// next level is priced at 170.
		Host.Run ("_TryToBuyUpgrade true");
		Assert.Equal (1, PlayerPrefs.GetInt ("stats_ninja_hp_0"));
		Assert.Equal (850, PlayerPrefs.GetInt ("money"));
		Assert.Equal ("170", TextOf ("Text_BuyHPCost"));

		// Damage is set to its cap of maxdamage[0] = 5, so the purchase is refused without a
		// charge and without the no-money panel.
		PlayerPrefs.SetInt ("stats_ninja_damagemultiplier_0", Menu.maxdamage[0]);
		Host.Run ("_TryToBuyUpgrade false");
		Assert.Equal (Menu.maxdamage[0], PlayerPrefs.GetInt ("stats_ninja_damagemultiplier_0"));
		Assert.Equal (850, PlayerPrefs.GetInt ("money"));
		Assert.Equal ("MAX", TextOf ("Text_BuyBoomCost"));
		Assert.False (Shown ("noMoney"));
	}

	[Fact]
	public void SelectNinjaSavesTheFighterAndShowsTheNextPanel () {
		Host.Begin ();
		// BuildMenu hides this panel, so it is switched on first.
		Host.Run ("Panel_NinjaSelect on");
		Host.Run ("_ChangeNinja 2");
		Host.Run ("_SelectNinja");
		Assert.Equal (2, PlayerPrefs.GetInt ("ninja_player"));
		Assert.Equal (2, GlobalStack.selectperson);
		Assert.False (Shown ("Panel_NinjaSelect"));
		Assert.True (Shown ("Panel_LocationSelect"));

		Host.Run ("Panel_LocationSelect off");
		Host.Run ("Panel_NinjaSelect on");
		// A choice of 1 makes the league panel follow the ninja selection in place of the location
		// panel.
		Host.Run ("_SetWindowAfterNinjaSelect 1");
		Host.Run ("_SelectNinja");
		Assert.True (Shown ("Panel_LeagueSelect"));
		Assert.False (Shown ("Panel_LocationSelect"));
	}

	[Fact]
	public void ArenasAreShownBoughtAndSelected () {
		PlayerPrefs.SetInt ("money", 2100);
		Host.Begin ();
		Host.Run ("_ChangeLocation 1");
		Assert.Equal (new[] { false, true, false }, Shown (Menu.Model_Location));
		Assert.Equal (new[] { false, true, false }, Shown (Menu.LocationName));
		Assert.Equal ("2000", TextOf ("Text_LocationCost"));
		Assert.False (Shown ("BTN_SelectLocation"));
		Host.Run ("_TryToBuyLocation");
		// Arena 1 costs 2000, so 2100 − 2000 = 100 remains.
		Assert.Equal (100, PlayerPrefs.GetInt ("money"));
		Assert.Equal (1, PlayerPrefs.GetInt ("openlocation1"));
		Assert.True (Shown ("BTN_SelectLocation"));

		// Stepping to arena 2, the last of 3, hides the next arrow. The remaining 100 coins do not
		// buy it.
		Host.Run ("_ChangeLocation 1");
		Host.Run ("_TryToBuyLocation");
		Assert.False (Shown ("BTN_NextLocation"));
		Assert.True (Shown ("noMoney"));
		Assert.Equal (0, PlayerPrefs.GetInt ("openlocation2"));
		Host.Run ("_ChangeLocation -1");
		Host.Run ("_SelectLocation");
		Assert.Equal (1, PlayerPrefs.GetInt ("location"));
		Assert.Equal (1, GlobalStack.selectedlocal);
	}

	[Fact]
	public void GenerateEnemyDrawsAnotherFighterAndBackHidesBoth () {
		PlayerPrefs.SetInt ("ninja_player", 2);
		PlayerPrefs.SetInt ("GameLvlCurrent", 10);
		Host.Begin ();
		// Twenty draws make it unlikely that a draw of the player's own fighter 2 would go
		// unnoticed.
		for (int n = 0; n < 20; n++) {
			Menu.GenerateEnemy ();
			int enemy = GlobalStack.selectenemy;
			Assert.NotEqual (2, enemy);
			Assert.Equal (Enumerable.Range (0, 5).Select (i => i == enemy), Shown (Menu.FightScreen_EnemyNinjas));
			Assert.Same (Menu.flags[enemy], Menu.flagEnemy.sprite);
		}
		Assert.Same (Menu.flags[2], Menu.flagPlayer.sprite);
		Assert.NotEqual ("", TextOf ("EnemyName"));
		Assert.True (Shown ("Model_Ninja2"));
		Host.Run ("Back");
		Assert.DoesNotContain (true, Shown (Menu.FightScreen_EnemyNinjas));
		Assert.False (Shown ("Model_Ninja2"));

		// From game level 10 on, the enemy stays at the game's level.
		Host.Run ("_ChangeEnemyLevel 2");
		Host.Run ("_Fight");
		// With GameLvlCurrent at 10 and an enemy-level step of 2, the enemy gets hp 12.
		Assert.Equal (12, PlayerPrefs.GetInt ("hp_enemy"));
	}

	[Fact]
	public void FightHandsTheEnemyLevelOnAndLoadsTheArena () {
		Host.Begin ();
		// Stepping 2 from arena 0 selects arena 2, which Host builds as build index 3.
		Host.Run ("_ChangeLocation 2");
		Host.Run ("_Fight");
		// With fresh PlayerPrefs the enemy is level 1. That level goes both to PlayerPrefs and to
		// GlobalStack.
		Assert.Equal (1, PlayerPrefs.GetInt ("hp_enemy"));
		Assert.Equal (1, PlayerPrefs.GetInt ("damagemultiplier_enemy"));
		Assert.Equal (1, GlobalStack.enemyhealth);
		Assert.Equal (1, GlobalStack.enemydamage);
		Assert.Equal (1, PlayerPrefs.GetInt ("fightcount"));
		Assert.Equal (3, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void GiveMoneyAndTheRewardedVideoAddCoins () {
		Host.Begin ();
		Host.Run ("GiveMoney");
		// On fresh PlayerPrefs, GiveMoney leaves 25500 coins. The rewarded video then adds 50,
		// giving 25550.
		Assert.Equal ("25500", TextOf ("Text_Money"));
		Host.Run ("GiveHimSomeMoney");
		// The host configures "reward0" as 50.
		Assert.Equal ("25550", TextOf ("Text_Money"));
	}

	[Fact]
	public void UpdateRestoresTimeKeepsProgressOnZAndShowsTheCaps () {
		Host.Begin ();
		// The grey bars show each cap out of 10: maxdamage[0] = 5 gives 0.5 and maxstamina[0] = 6
		// gives 0.6.
		Assert.Equal (Menu.maxdamage[0] / 10f, Menu.Bar_Boom_Gray.fillAmount);
		Assert.Equal (Menu.maxstamina[0] / 10f, Menu.Bar_Hp_Gray.fillAmount);
		Time.timeScale = 0;
		// The click only serves to run a second of frames, during which the menu's Update puts
		// timeScale back to 1.
		Host.Run ("click");
		Assert.Equal (1, Time.timeScale);
		Host.Run ("key Z");
		Assert.True (PlayerPrefs.HasKey ("openninja0"));
	}

	[Fact]
	public void LoadMarketDressesThePreviewFromTheSavedParts () {
		// These are set before Host.Begin because the menu dresses its preview at start. idKit 1
		// selects both the sport kit and the helmet at index 1, and helmet 1 is built without a
		// renderer.
		PlayerPrefs.SetInt ("idHair", 2);
		PlayerPrefs.SetInt ("idArm", 1);
		PlayerPrefs.SetInt ("idKit", 1);
		PlayerPrefs.SetInt ("idColor", 2);
		Host.Begin ();
		MenuManager menu = Menu;
		Assert.Equal (new[] { false, false, true }, Shown (menu.modelsHair));
		Assert.Equal (new[] { false, true, false }, Shown (menu.modelsArm));
		Assert.Equal (new[] { false, true, false }, Shown (menu.modelsSportKit));
		Assert.Equal (new[] { false, true, false }, Shown (menu.modelsHelmet));
		// With idColor 2, the skins' second material and the chosen arm's material both become
		// colorMaterial[2].
		Assert.All (menu.modelsSkin, skin => Assert.Same (menu.colorMaterial[2], skin.materials[1]));
		Assert.Same (menu.colorMaterial[2], menu.modelsArm[1].GetComponent<SkinnedMeshRenderer> ().material);
		Assert.Same (menu.colorSportKitMaterial[2], menu.modelsSportKit[1].GetComponent<SkinnedMeshRenderer> ().material);
	}
}
