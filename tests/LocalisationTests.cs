using UnityEngine;
using Xunit;

public class LocalisationTests : Fresh
{
	[Theory]
	[InlineData(SystemLanguage.English, "Begin", "Profiles", "The gate is locked.")]
	[InlineData(SystemLanguage.French, "Commencer", "Profils", "Le portail est fermé à clé.")]
	public void LabelsByIdByProfileConstantAndByKeyAreInTheSystemLanguage(SystemLanguage language, string begin, string profiles, string locked)
	{
		Launch(() => Host.SystemLanguage = language);
		Player.Wait(400);
		Assert.Equal(begin, Text("Begin"));
		Player.Click("Begin");
		Assert.Equal(profiles, Text("ProfilLabel"));
		NewProfile(0, "Ann");
		Player.Click("Slot0/PlayerName");
		Player.Click("Begin");
		Player.Wait(300);
		Dismiss();
		Player.Click("GateLock");
		Assert.Equal(locked, GUIManager.main.UIElement[0].label.text);
		NoErrors();
	}
}
