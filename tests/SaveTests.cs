using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
	public SaveTests()
	{
		Host.Reset();
		PlayerPrefs.Path = Path.GetTempFileName();
		File.Delete(PlayerPrefs.Path);
	}

	[Fact]
	public void FirstRunCreatesSixEmptyProfilesAndAProfileIsSavedAndReadBack()
	{
		Host.SystemLanguage = SystemLanguage.Spanish;
		Save.data = new Data();
		Save.LoadData();
		Host.SystemLanguage = SystemLanguage.English;
		Assert.Equal(6, Save.data.profiles.Length);
		Assert.All(Save.data.profiles, Assert.Null);
		Assert.Equal(-1, Save.data.currentProfile);
		Assert.Equal("es", Save.data.lan);

		Save.CreateProfile(2, "Ann");
		Save.data = new Data();
		Save.LoadData();
		Assert.Equal(2, Save.data.currentProfile);
		Assert.Equal("Ann", Save.data.profiles[2].name);
		Assert.Equal(ScreenID.MainGate, Save.data.profiles[2].currentScreen);
		Assert.Equal(4, Save.data.profiles[2].screens[22].completeCount);
	}
}
