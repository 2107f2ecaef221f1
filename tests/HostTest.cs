using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from wiped PlayerPrefs and normal time, and reads the scene the host built.</summary>
public abstract class HostTest {
	protected HostTest () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
	}
	protected static GameObject Get (string name) {
		return GameObject.all.First (g => g.name == name);
	}
	protected static bool Shown (string name) {
		return Get (name).activeSelf;
	}
	protected static string TextOf (string name) {
		return Get (name).GetComponent<Text> ().text;
	}
	protected static bool[] Shown (GameObject[] set) {
		return set.Select (g => g.activeSelf).ToArray ();
	}
}
