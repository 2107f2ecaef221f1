// The example host: it plays Unity's part and no more. It builds the scenes in code as the editor
// would have laid them out (no scene files: objects are placeholders named after the fields they
// fill), loads build index 0, and turns typed lines into the clicks and keys a player would give.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	public static GameObject pauseMenu;
	public static GameObject afterBattle;

	public static void Main () {
		Begin ();
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Run (line);
		}
		Application.Quit ();
	}

	/// <summary>Configures the ad SDK, registers the scenes, loads the menu and runs its first second.</summary>
	public static void Begin () {
		GBNHZinit.delays["reward0"] = 50;
		SceneManager.builders[0] = BuildMenu;
		for (int i = 1; i <= 3; i++) {
			SceneManager.builders[i] = BuildArena;
		}
		SceneManager.LoadScene (0);
		Frames ();
		Console.WriteLine (Screen ());
	}

	/// <summary>One typed line, then one second of frames and the screen.</summary>
	public static void Run (string line) {
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject named = GameObject.all.FirstOrDefault (g => word.Length == 2 && g.name == word[0]);
		bool arena = SceneManager.GetActiveScene ().buildIndex > 0;
		if (word.Length == 1 && word[0] == "click") {
			Input.next.Add (0);
		} else if (word.Length == 2 && word[0] == "key" && Enum.TryParse (word[1], out KeyCode key)) {
			Input.next.Add (key);
		} else if (word.Length == 3 && word[0] == "life" && arena) {
			// UFE's fight: when either fighter is down, the after-battle screen shows.
			UFE.GetPlayer1 ().currentLifePoints = int.Parse (word[1]);
			UFE.GetPlayer2 ().currentLifePoints = int.Parse (word[2]);
			if (UFE.GetPlayer1 ().currentLifePoints <= 0 || UFE.GetPlayer2 ().currentLifePoints <= 0) {
				afterBattle.SetActive (true);
				afterBattle.GetComponent<VersusModeAfterBattleScreen> ().OnShow ();
			}
		} else if (word.Length == 1 && word[0] == "pause" && arena) {
			// The battle's pause button.
			UFE.PauseGame (true);
			pauseMenu.SetActive (true);
		} else if (named != null && (word[1] == "on" || word[1] == "off")) {
			named.SetActive (word[1] == "on");
		} else if (!Call (word)) {
			Console.WriteLine ("nothing here answers to: " + line);
			return;
		}
		Frames ();
		Console.WriteLine (Screen ());
	}

	/// <summary>Calls the public method on the first active component that has it, as a button's click.</summary>
	static bool Call (string[] word) {
		foreach (var b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ()) {
			MethodInfo method = word.Length == 0 ? null : b.GetType ().GetMethod (word[0]);
			if (method != null && method.GetParameters ().Length == word.Length - 1) {
				method.Invoke (b, word.Skip (1).Select (a => Convert.ChangeType (a, method.GetParameters ()[0].ParameterType)).ToArray ());
				return true;
			}
		}
		return false;
	}

	public static void Frames () {
		for (int i = 0; i < 50; i++) {
			Application.RunFrame ();
			UFE.Advance (Time.deltaTime);
		}
	}

	/// <summary>Each active object's name, with its Text's text, or its Image's fill and sprite.</summary>
	static string Screen () {
		return string.Join (" | ", GameObject.all.Where (g => g.activeInHierarchy).Select (g => {
			Text text = g.GetComponent<Text> ();
			Image image = g.GetComponent<Image> ();
			return g.name + (text != null && text.enabled ? ": " + text.text : image != null && image.enabled ? ": " + image.fillAmount.ToString ("0.##") + " " + image.sprite?.name : "");
		}));
	}

	static void BuildMenu () {
		var camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		new GameObject ("Analytics").AddComponent<LANRIDORFlurry> ();
		var menu = new GameObject ("Menu").AddComponent<MenuManager> ();
		foreach (FieldInfo f in typeof (MenuManager).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			var g = f.FieldType == typeof (GameObject) || f.FieldType == typeof (Text) || f.FieldType == typeof (Image) ? new GameObject (f.Name) : null;
			if (g != null) {
				f.SetValue (menu, f.FieldType == typeof (Text) ? g.AddComponent<Text> () : f.FieldType == typeof (Image) ? g.AddComponent<Image> () : g);
			}
		}
		// The shop's buttons, texts and bars lie in the panel they serve.
		foreach (var g in GameObject.all.Where (g => g.name.StartsWith ("BTN_") || g.name.StartsWith ("Text_") || g.name.StartsWith ("Bar_"))) {
			g.transform.parent = g.name.Contains ("Location") ? menu.Panel_LocationSelect.transform : g.name.Contains ("Ninja") || g.name.Contains ("Bar_") || g.name.Contains ("Buy") ? menu.Panel_NinjaSelect.transform : null;
		}
		menu.Model_Ninja = Parts ("Model_Ninja", 5, null);
		menu.FightScreen_MyNinjas = Parts ("FightScreen_MyNinjas", 5, null);
		menu.FightScreen_EnemyNinjas = Parts ("FightScreen_EnemyNinjas", 5, null);
		menu.flags = Named<Sprite> ("flag", 5);
		menu.maxdamage = new[] { 5, 6, 7, 8, 9 };
		menu.maxstamina = new[] { 6, 5, 8, 7, 9 };
		menu.Model_Location = Parts ("Model_Location", 3, menu.Panel_LocationSelect.transform);
		menu.LocationName = Parts ("LocationName", 3, menu.Panel_LocationSelect.transform);
		menu.modelsHair = Parts ("modelsHair", 3, null);
		menu.modelsArm = Parts ("modelsArm", 3, null);
		menu.modelsSportKit = Parts ("modelsSportKit", 3, null);
		menu.modelsHelmet = Parts ("modelsHelmet", 3, null, 1);
		menu.modelsSkin = Parts ("modelsSkin", 2, null).Select (g => g.GetComponent<SkinnedMeshRenderer> ()).ToArray ();
		foreach (var skin in menu.modelsSkin) {
			skin.materials = Named<Material> ("skin", 2);
		}
		menu.colorMaterial = Named<Material> ("colorMaterial", 3);
		menu.colorSportKitMaterial = Named<Material> ("colorSportKitMaterial", 3);
		foreach (var g in menu.FightScreen_EnemyNinjas.Concat (new[] { menu.Panel_NinjaSelect, menu.Panel_LocationSelect, menu.Panel_LeagueSelect, menu.noMoney })) {
			g.SetActive (false);
		}
	}

	/// <summary>Arenas 1 to 3 share one layout. The fighters are dressed as the fight starts.</summary>
	static void BuildArena () {
		Console.WriteLine ("arena " + GlobalStack.selectedlocal + ": fighter " + GlobalStack.selectperson + " (hp " + GlobalStack.currentHPlvl + ", damage " + GlobalStack.currentDamagelvl
			+ ") against fighter " + GlobalStack.selectenemy + " (health " + GlobalStack.enemyhealth + ", damage " + GlobalStack.enemydamage + ")");
		UFE.GetPlayer1 ().currentLifePoints = 100;
		UFE.GetPlayer2 ().currentLifePoints = 100;
		foreach (string name in new[] { "Player1", "Player2" }) {
			var fighter = new GameObject (name);
			PlayerMesh mesh = fighter.AddComponent<PlayerMesh> ();
			mesh.hairs = Parts (name + " hair", 3, fighter.transform);
			mesh.arms = Parts (name + " arm", 3, fighter.transform);
			mesh.tShort = Parts (name + " tShort", 3, fighter.transform);
			mesh.helmet = Parts (name + " helmet", 3, fighter.transform, 1);
			mesh.matShort = Parts (name + " shorts", 1, fighter.transform)[0].GetComponent<SkinnedMeshRenderer> ();
			mesh.matShort.materials = Named<Material> ("shorts", 2);
			mesh.colorSportKit = Named<Material> ("colorSportKit", 3);
			mesh.colorShortAndArms = Named<Material> ("colorShortAndArms", 3);
			foreach (var part in mesh.hairs.Concat (mesh.arms).Concat (mesh.tShort).Concat (mesh.helmet)) {
				part.SetActive (false);
			}
			mesh.StartGenerate (name == "Player2");
		}
		GameObject.Find ("Player1").transform.position = new Vector3 (3, 1, -2);
		new GameObject ("Floor").AddComponent<Collider> ().transform.position = new Vector3 (0, -1, 0);
		var shadow = new GameObject ("Shadow");
		shadow.transform.position = new Vector3 (0, 2, 0);
		shadow.AddComponent<MeshRenderer> ();
		shadow.AddComponent<PlayerFolow> ().floor = 0.5f;
		var rig = new GameObject ("InputRig");
		rig.AddComponent<ControlFreak2.InputRig> ();
		new GameObject ("InputRig Canvas").AddComponent<Canvas> ().transform.parent = rig.transform;
		var overlay = new GameObject ("Loading");
		overlay.tag = "hide";
		overlay.AddComponent<Image> ().enabled = false;
		var loadingText = new GameObject ("Loading Text");
		loadingText.transform.parent = overlay.transform;
		loadingText.AddComponent<Text> ().enabled = false;
		// The after-battle screen lies above the pause menu, so its buttons answer first.
		afterBattle = ScorePanel ("AfterBattleScreen");
		var screen = afterBattle.AddComponent<DefaultVersusModeAfterBattleScreen> ();
		foreach (FieldInfo f in typeof (DefaultVersusModeAfterBattleScreen).GetFields ().Where (f => f.FieldType == typeof (AudioClip))) {
			f.SetValue (screen, new AudioClip { name = f.Name });
		}
		screen.stopPreviousSoundEffectsOnLoad = true;
		pauseMenu = ScorePanel ("PauseMenu");
		new GameObject ("Analytics").AddComponent<LANRIDORFlurry> ();
	}

	/// <summary>A hidden screen with a GameController and its score Text.</summary>
	static GameObject ScorePanel (string name) {
		var panel = new GameObject (name);
		panel.SetActive (false);
		var score = new GameObject (name + " score");
		score.transform.parent = panel.transform;
		panel.AddComponent<GameController> ().scoretext = score.AddComponent<Text> ();
		return panel;
	}

	/// <summary>Placeholders name0, name1 ..., each with a SkinnedMeshRenderer but the one at index bare.</summary>
	static GameObject[] Parts (string name, int count, Transform parent, int bare = -1) {
		return Enumerable.Range (0, count).Select (i => {
			var g = new GameObject (name + i);
			g.transform.parent = parent;
			if (i != bare) {
				g.AddComponent<SkinnedMeshRenderer> ();
			}
			return g;
		}).ToArray ();
	}
	static T[] Named<T> (string name, int count) where T : UnityEngine.Object, new () {
		return Enumerable.Range (0, count).Select (i => new T { name = name + i }).ToArray ();
	}
}
