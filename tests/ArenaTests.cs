/*
 * Arena tests drive a real fight flow through Host: Arena() starts at the menu and types _Fight,
 * and each further Host.Run line is followed by one second of frames. The tests then read the
 * rebuilt scene by object name through HostTest's helpers and check PlayerPrefs, the active build
 * index and the output the stubs print.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ArenaTests : HostTest {
	/// <summary>From the menu into arena 0 (build index 1), against an enemy of level 1.</summary>
	static void Arena () {
		Host.Begin ();
		Host.Run ("_Fight");
	}

	[Fact]
	public void PauseHidesTheInputRigUntilResumeGame () {
		Arena ();
		GameObject rig = Get ("InputRig");
		Canvas canvas = Get ("InputRig Canvas").GetComponent<Canvas> ();
		Host.Run ("pause");
		Assert.False (rig.activeSelf);
		Assert.False (canvas.enabled);
		Assert.Equal (0, Time.timeScale);
		Host.Run ("ResumeGame");
		Assert.True (rig.activeSelf);
		Assert.True (canvas.enabled);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TheResultPaysAWinAndAQuarterForALoss () {
		Arena ();
		// These stats are set after the arena is built, so they change only the payout that the
		// after-battle screen computes. A win then shows 150, while the default stats in the
		// Replay test below pay 120.
		GlobalStack.enemydamage = 3;
		GlobalStack.enemyhealth = 2;
		Host.Run ("pause");
		// Pausing leaves this screen's score empty, so only the after-battle screen writes a
		// result.
		Assert.Equal ("", TextOf ("PauseMenu score"));
		Host.Run ("ResumeGame");
		// Player 2 at 0 counts as a win. Host then shows afterBattle and calls OnShow before the
		// frames run.
		Host.Run ("life 50 0");
		Assert.Equal ("150", TextOf ("AfterBattleScreen score"));
		// Replay reloads the arena, and BuildArena gives Host.afterBattle a new screen. Because
		// the scene load cleared GameObject.all, TextOf now finds the new score Text.
		Host.Run ("Replay");
		Host.Run ("life 0 50");
		Assert.Equal ("30", TextOf ("AfterBattleScreen score"));
	}

	[Fact]
	public void ReplayAddsTheCoinsCountsTheFightAndReloadsTheArena () {
		Arena ();
		GameObject player = Get ("Player1");
		Host.Run ("life 50 0");
		Host.Run ("Replay");
		// PlayerPrefs start empty for each test, so 120 is the whole payout for the win. The fight
		// count is 2: one from _Fight and one from Replay.
		Assert.Equal (120, PlayerPrefs.GetInt ("money"));
		Assert.Equal (2, PlayerPrefs.GetInt ("fightcount"));
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
		// The scene load dropped every object, so Get finds the Player1 that the reload built.
		Assert.NotSame (player, Get ("Player1"));
	}

	[Fact]
	public void GotoMenuShowsTheOverlayAddsTheCoinsAndLoadsTheMenu () {
		Arena ();
		Host.Run ("life 0 50");
		// Both references are taken before GotoMenu, because once the menu scene loads, Get can no
		// longer find the arena's objects. They start disabled in BuildArena.
		Image overlay = Get ("Loading").GetComponent<Image> ();
		Text overlayText = Get ("Loading Text").GetComponent<Text> ();
		Host.Run ("GotoMenu");
		Assert.True (overlay.enabled);
		Assert.True (overlayText.enabled);
		Assert.Equal (30, PlayerPrefs.GetInt ("money"));
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		Assert.Equal ("30", TextOf ("Text_Money"));
	}

	[Fact]
	public void TheAfterBattleScreenStopsSoundsAtOnceAndPlaysMusicAfterTheDelay () {
		Arena ();
		// Each Run moves UFE's clock by 50 × 0.02 = 1 s. After the "life" line the clock is near 1
		// s, which is short of the 1.5 s delay, so no music plays. After "click" it is near 2 s,
		// so the music has played.
		Host.afterBattle.GetComponent<DefaultVersusModeAfterBattleScreen> ().delayBeforePlayingMusic = 1.5f;
		var output = new StringWriter ();
		// Output is redirected so the test can read the lines the UFE and ad stubs print.
		Console.SetOut (output);
		Host.Run ("life 0 50");
		Assert.Matches ("(?s)UFE: sounds stopped.*ad: battle", output.ToString ());
		Assert.DoesNotContain ("UFE: music", output.ToString ());
		// The click itself is unimportant; any accepted line runs another second of frames.
		Host.Run ("click");
		Assert.Contains ("UFE: music music", output.ToString ());
		Assert.Contains ("UFE: sound onLoadSound", output.ToString ());
		// Escape reaches DefaultNavigationSystem, which plays cancelSound and runs the cancel
		// action. The build index check shows that this action leads back to the menu.
		Host.Run ("key Escape");
		Assert.Contains ("UFE: sound cancelSound", output.ToString ());
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void PlayerMeshDressesThePlayerAndTheBotFromTheirOwnKeys () {
		// These must be set before Arena(), because BuildArena dresses both fighters through
		// StartGenerate as it builds them. The player reads idHair, idArm, idKit and idColor,
		// while the bot reads idHairEnemy and idColorEnemy.
		PlayerPrefs.SetInt ("idHair", 1);
		PlayerPrefs.SetInt ("idArm", 2);
		PlayerPrefs.SetInt ("idKit", 1);
		PlayerPrefs.SetInt ("idColor", 2);
		PlayerPrefs.SetInt ("idHairEnemy", 2);
		PlayerPrefs.SetInt ("idColorEnemy", 1);
		Arena ();
		PlayerMesh player = Get ("Player1").GetComponent<PlayerMesh> ();
		Assert.Equal (new[] { false, true, false }, Shown (player.hairs));
		Assert.Equal (new[] { false, false, true }, Shown (player.arms));
		Assert.Equal (new[] { false, true, false }, Shown (player.tShort));
		// helmet1 has no SkinnedMeshRenderer: shown, not recoloured.
		Assert.Equal (new[] { false, true, false }, Shown (player.helmet));
		Assert.Same (player.colorShortAndArms[2], player.matShort.materials[1]);
		Assert.Same (player.colorShortAndArms[2], player.arms[2].GetComponent<SkinnedMeshRenderer> ().material);
		Assert.Same (player.colorSportKit[2], player.tShort[1].GetComponent<SkinnedMeshRenderer> ().material);

		PlayerMesh bot = Get ("Player2").GetComponent<PlayerMesh> ();
		Assert.Equal (new[] { false, false, true }, Shown (bot.hairs));
		// No helmet key is set for the bot, so the expected helmet is index 0.
		Assert.Equal (new[] { true, false, false }, Shown (bot.helmet));
		Assert.Same (bot.colorShortAndArms[1], bot.matShort.materials[1]);
		Assert.Same (bot.colorSportKit[1], bot.helmet[0].GetComponent<SkinnedMeshRenderer> ().material);
	}

	[Fact]
	public void PlayerFolowKeepsTheShadowUnderPlayer1OnTheFloor () {
		Arena ();
		float floor = Get ("Floor").transform.position.y;
		// BuildArena sets floor to 0.5 and places Floor at y -1. The assertion therefore expects
		// the script to have taken the floor's height in place of the preset value.
		Assert.Equal (floor, Get ("Shadow").GetComponent<PlayerFolow> ().floor);
		Vector3 shadow = Get ("Shadow").transform.position;
		Vector3 player = Get ("Player1").transform.position;
		// BuildArena moves Player1 to (3, 1, -2), so the shadow must sit at (3, -1, -2).
		Assert.Equal ((player.x, floor, player.z), (shadow.x, shadow.y, shadow.z));
	}
}
