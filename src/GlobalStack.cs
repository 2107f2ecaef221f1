/*
 * Static fields carry menu choices and fight settings between scenes. Saver writes only
 * selectperson to PlayerPrefs, and Loader reads it back along with the saved hair id.
 */
using UnityEngine;

public static class GlobalStack {
	public static int selectHair;
	public static int selectperson;
	public static int selectenemy;
    public static int selectenemycustom;
    public static int currentHPlvl;
	public static int currentDamagelvl;
	public static bool persongender;
	public static bool enemygender;
	public static int enemydamage;
	public static int enemyhealth;
	public static int selectedlocal;
	public static int fights;
	public static void Saver(){
		PlayerPrefs.SetInt ("selectperson", selectperson);
	}
	public static void Loader(){
		selectperson = PlayerPrefs.GetInt ("selectperson");
		selectHair = PlayerPrefs.GetInt ("idHair");
	}
}
