/*
 * Checks that a first launch has six empty profile slots and no current profile, and that a
 * created profile comes back after relaunching.
 */
using UnityEngine;
using Xunit;

public class SaveTests : Fresh
{
	[Fact]
	public void FirstRunDataIsEmptyAndAProfileIsReadBackOnTheNextLaunch()
	{
		Launch();
		Assert.Equal(6, Save.data.profiles.Length);
		Assert.All(Save.data.profiles, Assert.Null);
		Assert.Equal(-1, Save.data.currentProfile);

		Save.CreateProfile(2, "Ann");
		// Relaunching reads back what CreateProfile saved.
		Launch();
		Assert.Equal(2, Save.data.currentProfile);
		Assert.Equal("Ann", Save.data.profiles[2].name);
		Assert.Equal(ScreenID.MainGate, Save.data.profiles[2].currentScreen);
		Assert.Equal(4, Save.data.profiles[2].screens[22].completeCount);
	}
}
