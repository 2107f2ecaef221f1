/*
 * Keeps this object under the GameObject named Player1 at floor height. Start casts one ray down
 * to find the floor's y, and every frame copies the player's x and z onto that height.
 */
using UnityEngine;

public class PlayerFolow : MonoBehaviour {
	private static PlayerFolow _instance;
	public  static PlayerFolow Instance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<PlayerFolow>();

			}
			return _instance;}
	}
	public GameObject Player;
	public float floor ;
	public MeshRenderer Render;

	void Start () {
		Player = GameObject.Find ("Player1");
		RaycastHit hit; 
		if (Physics.Raycast(transform.position, Vector3.down, out hit)) { 
			floor =  hit.point.y;

		}
		Render = GetComponent<MeshRenderer> ();
	}
	

	void Update () {
		transform.position = new Vector3 (Player.transform.position.x, floor, Player.transform.position.z);
	}
}
