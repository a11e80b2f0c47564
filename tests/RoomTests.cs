using System;
using UnityEngine;
using Xunit;

public class RoomTests : Fresh
{
	static bool Page(string name)
	{
		return Profile.pageStatus[Array.IndexOf(Profile.pageGeName, name)];
	}

	[Fact]
	public void AtticGivesTheGloveAndOpensThePuzzleWithAllFragmentsAndFeathers()
	{
		Explore(ScreenID.Attic);
		Player.Click("Attic-Gants");
		Player.Click("Attic-Gants");
		Player.Wait(200);
		Assert.True(Profile.tools.toolsSlots[2]);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "Find a tool");
		Assert.Null(GameObject.Find("NavBox_Puzzle"));

		Profile.fragmentNum = 14;
		Profile.getPlumeNum = 2;
		Save.SaveData();
		Continue();
		Assert.True(Profile.isGoPuzzle);
		Assert.NotNull(GameObject.Find("NavBox_Puzzle"));
		Assert.Equal(0, Profile.screens[(int)ScreenID.Attic].completeCount);
		Continue();
		Assert.NotNull(GameObject.Find("NavBox_Puzzle"));
		Assert.Equal(0, Profile.screens[(int)ScreenID.Attic].completeCount);
		Assert.DoesNotContain(FlurryAndroid.Events, e => e.name == "Complete a screen");
		NoErrors();
	}

	[Fact]
	public void CellarTheHammerBreaksTheBottleAndTheGloveTakesThePage()
	{
		Explore(ScreenID.Cellar, p => { p.tools.toolsSlots[1] = true; p.tools.toolsSlots[2] = true; });
		UseTool("Tool2_Marteau", "Cellar-bouteille");
		Assert.True(Profile.isUseMarteau);
		UseTool("Tool3_Gant", "Cellar-bouteillecasse");
		Assert.True(Page("WSDIARY_1"));
		NoErrors();
	}
}
