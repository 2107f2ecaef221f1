// Stand-ins for the analytics SDK (LANRIDORFlurry) and the ad SDK (GBNHZshow, GBNHZinit): they
// print what would be sent or shown. No ad is shown and nothing leaves the machine.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LANRIDORFlurry : MonoBehaviour {
	public static LANRIDORFlurry Instance {
		get { return FindObjectOfType<LANRIDORFlurry> (); }
	}
	public void pSetEventStr (string eventName) {
		Console.WriteLine ("analytics: " + eventName);
	}
	public void pSetEventKeyVal (string key, string value) {
		Console.WriteLine ("analytics: " + key + " = " + value);
	}
}

public class GBNHZshow {
	public static GBNHZshow Instance = new GBNHZshow ();
	public void Show (string placement) {
		Console.WriteLine ("ad: " + placement);
	}
}

public static class GBNHZinit {
	/// <summary>The numbers configured for the ad SDK by key; "reward0" is the coins of a watched rewarded video.</summary>
	public static Dictionary<string, float> delays = new Dictionary<string, float> ();
	public static float GetDelay (string key) {
		return delays.TryGetValue (key, out float value) ? value : 0;
	}
}
