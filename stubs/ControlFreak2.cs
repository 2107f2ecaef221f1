// Stand-in for the ControlFreak2 touch-input asset: the rig object and key queries the game's
// scripts use. Keys are read from the Unity stand-in's Input.
using UnityEngine;

namespace ControlFreak2 {
	public class InputRig : MonoBehaviour {
	}
	public static class CF2Input {
		public static bool GetKeyDown (KeyCode key) {
			return Input.GetKeyDown (key);
		}
	}
}
