/*
 * Runs the end-of-fight screen. OnEnable finds the scene's ControlFreak2 input rig, hides it and
 * calls scoreadd, which sets scorevalue once either fighter's life is zero or below. Replay and
 * GotoMenu then add that value to the saved "money" before calling UFE.EndGame and loading a
 * scene. ResumeGame shows the rig again and calls UFE.PauseGame(false).
 */
using UnityEngine;
using UnityEngine.UI;
public class GameController : MonoBehaviour {
	public Text scoretext;
	GameObject canvasInput;
	float scorevalue;
	int lvlenemy;
	public void Start () {
	}
	public void ResumeGame(){
		canvasInput.SetActive (true);
		UFE.PauseGame (false);
		canvasInput.GetComponentInChildren<Canvas>().enabled=true;
		LANRIDORFlurry.Instance.pSetEventStr ("Resume game");
    }
	//Начисление очков
	public void Replay(){
		GlobalStack.Saver();
		PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") + (int)scorevalue);
		GlobalStack.fights++;
		PlayerPrefs.SetInt ("fightcount",GlobalStack.fights);
		UFE.EndGame ();
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex);
	}
	public void scoreadd(){
		// Player 1 having less life earns a quarter; a tie takes the full branch. Example: enemy
		// level 3 gives lvlenemy 6 and a base of 160, so 160 on a win and 40 on a loss; a base of
		// 150 gives 37.5, which the modulo cuts to 30.
		if (UFE.GetPlayer1().currentLifePoints <= 0 || UFE.GetPlayer2().currentLifePoints <= 0) {
			lvlenemy = GlobalStack.enemydamage + GlobalStack.enemyhealth;
			if (UFE.GetPlayer1().currentLifePoints < UFE.GetPlayer2().currentLifePoints) {
				scorevalue = 100 + 10 * lvlenemy;
				scorevalue *= 0.25f;
				scorevalue -= scorevalue % 10;
			} else {
				scorevalue = 100 + 10 * lvlenemy;
				scorevalue -= scorevalue % 10;
			}
			scoretext.text = ((int)scorevalue).ToString();
		}
	}

	public void GotoMenu(){
		GameObject.FindGameObjectWithTag ("hide").GetComponent<Image> ().enabled = true;
		GameObject.FindGameObjectWithTag ("hide").GetComponentInChildren<Text> ().enabled = true;


		GlobalStack.Saver ();

		UFE.EndGame ();
		PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") + (int)scorevalue);
		Application.LoadLevel (0);
	}
	private void OnApplicationQuit(){
		GlobalStack.Saver ();
	}
	public void OnEnable () {
		canvasInput = FindObjectOfType<ControlFreak2.InputRig>().gameObject;
		canvasInput.GetComponentInChildren<Canvas> ().enabled = false;
		canvasInput.SetActive (false);
		scoreadd ();

	}
}
