using UnityEngine;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from wiped PlayerPrefs and normal time.</summary>
public abstract class HostTest {
	protected HostTest () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
	}
}
