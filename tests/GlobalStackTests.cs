/*
 * Saves a chosen fighter with GlobalStack.Saver, clears it, and checks that Loader restores it and
 * reads the hair choice from idHair.
 */
using UnityEngine;
using Xunit;

public class GlobalStackTests : HostTest {
	[Fact]
	public void LoaderBringsBackTheSavedFighterWithTheSavedHair () {
		GlobalStack.selectperson = 3;
		GlobalStack.Saver ();
		PlayerPrefs.SetInt ("idHair", 2);
		GlobalStack.selectperson = 0;
		GlobalStack.Loader ();
		Assert.Equal (3, GlobalStack.selectperson);
		Assert.Equal (2, GlobalStack.selectHair);
	}
}
