// Stand-in for the UFE fighting-engine asset: the members the arena's scripts call. The fight
// itself is not rebuilt; the host sets the fighters' life points and drives UFE's clock.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class UFE {
	public class Fighter {
		public float currentLifePoints;
	}
	static Fighter player1 = new Fighter ();
	static Fighter player2 = new Fighter ();
	static float clock;
	static List<KeyValuePair<float, Action>> delayed = new List<KeyValuePair<float, Action>> ();

	public static Fighter GetPlayer1 () {
		return player1;
	}
	public static Fighter GetPlayer2 () {
		return player2;
	}
	public static void DelayLocalAction (Action action, float seconds) {
		delayed.Add (new KeyValuePair<float, Action> (clock + seconds, action));
	}
	public static void PlayMusic (AudioClip music) {
		Console.WriteLine ("UFE: music " + music.name);
	}
	public static void PlaySound (AudioClip sound) {
		Console.WriteLine ("UFE: sound " + sound.name);
	}
	public static void StopSounds () {
		Console.WriteLine ("UFE: sounds stopped");
	}
	public static void PauseGame (bool pause) {
		Time.timeScale = pause ? 0 : 1;
	}
	public static void EndGame () {
		delayed.Clear ();
		Console.WriteLine ("UFE: match ended");
	}
	/// <summary>UFE's fixed update, which the host runs after each frame: the clock moves on, due
	/// delayed actions run, and the active screens get DoFixedUpdate.</summary>
	public static void Advance (float seconds) {
		clock += seconds;
		foreach (var due in delayed.Where (d => d.Key <= clock).ToArray ()) {
			delayed.Remove (due);
			due.Value ();
		}
		foreach (var screen in UnityEngine.Object.FindObjectsOfType<VersusModeAfterBattleScreen> ()) {
			if (screen.gameObject.activeInHierarchy) {
				screen.DoFixedUpdate ();
			}
		}
	}
}

public class VersusModeAfterBattleScreen : MonoBehaviour {
	public virtual void OnShow () {
	}
	public virtual void DoFixedUpdate () {
	}
	public virtual void GoToMainMenu () {
		UFE.EndGame ();
		UnityEngine.SceneManagement.SceneManager.LoadScene (0);
	}
}

public static class UFEScreenExtensions {
	/// <summary>Escape, gone down this frame, plays cancelSound and runs cancelAction.</summary>
	public static void DefaultNavigationSystem (this VersusModeAfterBattleScreen screen, AudioClip moveCursorSound, AudioClip selectSound, AudioClip cancelSound, Action cancelAction) {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			UFE.PlaySound (cancelSound);
			cancelAction ();
		}
	}
}
