/*
 * Dresses a fighter in the arena from saved ids: the player reads "idHair", "idArm", "idKit" and
 * "idColor", and a bot reads the same keys with "Enemy" appended. The kit id picks both shirt and
 * helmet, and the colour id picks one material for the shorts and arms and another for the kit.
 * StartGenerate only turns parts on, so the other parts must start inactive.
 */
using UnityEngine;

public class PlayerMesh : MonoBehaviour {
	public GameObject[] hairs;
	public GameObject[] arms;
	public GameObject[] tShort;
	public GameObject[] helmet;
	public SkinnedMeshRenderer matShort;
	public Material[] colorSportKit;
	public Material[] colorShortAndArms;
	public void StartGenerate(bool isbot){
		if(!isbot){
			hairs [PlayerPrefs.GetInt ("idHair")].SetActive (true);
			arms [PlayerPrefs.GetInt ("idArm")].SetActive (true);
			tShort [PlayerPrefs.GetInt ("idKit")].SetActive (true);
			helmet [PlayerPrefs.GetInt ("idKit")].SetActive (true);

			// Renderer.materials gives back an array, so slot 1 is changed in it and the array
			// assigned back; the arms then take that same material.
			Material[] changer = matShort.materials;

			changer[1]= colorShortAndArms [PlayerPrefs.GetInt ("idColor")];

			matShort.materials = changer;

			arms [PlayerPrefs.GetInt ("idArm")].GetComponent<SkinnedMeshRenderer> ().material = changer [1];

			// Kit parts without a SkinnedMeshRenderer keep their own material; a missing key reads
			// as 0, the first entry.
			if (helmet [PlayerPrefs.GetInt ("idKit")].GetComponent<SkinnedMeshRenderer> () != null) {
				helmet [PlayerPrefs.GetInt ("idKit")].GetComponent<SkinnedMeshRenderer> ().material = colorSportKit [PlayerPrefs.GetInt ("idColor")];
			}
			if(tShort [PlayerPrefs.GetInt ("idKit")].GetComponent<SkinnedMeshRenderer> () != null){
				tShort [PlayerPrefs.GetInt ("idKit")].GetComponent<SkinnedMeshRenderer> ().material = colorSportKit [PlayerPrefs.GetInt ("idColor")];
			}
		}else{
			hairs [PlayerPrefs.GetInt ("idHairEnemy")].SetActive (true);
			arms [PlayerPrefs.GetInt ("idArmEnemy")].SetActive (true);
			tShort [PlayerPrefs.GetInt ("idKitEnemy")].SetActive (true);
			helmet [PlayerPrefs.GetInt ("idKitEnemy")].SetActive (true);

			Material[] changer = matShort.materials;

			changer[1]= colorShortAndArms [PlayerPrefs.GetInt ("idColorEnemy")];

			matShort.materials = changer;

			arms [PlayerPrefs.GetInt ("idArmEnemy")].GetComponent<SkinnedMeshRenderer> ().material = changer [1];

			if (helmet [PlayerPrefs.GetInt ("idKitEnemy")].GetComponent<SkinnedMeshRenderer> () != null) {
				helmet [PlayerPrefs.GetInt ("idKitEnemy")].GetComponent<SkinnedMeshRenderer> ().material = colorSportKit [PlayerPrefs.GetInt ("idColorEnemy")];
			}
			if(tShort [PlayerPrefs.GetInt ("idKitEnemy")].GetComponent<SkinnedMeshRenderer> () != null){
				tShort [PlayerPrefs.GetInt ("idKitEnemy")].GetComponent<SkinnedMeshRenderer> ().material = colorSportKit [PlayerPrefs.GetInt ("idColorEnemy")];
			}
		}
	}
}
