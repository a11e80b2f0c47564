/*
 * Checks that a first launch on a French system shows French labels and messages and saves the
 * language.
 */
using UnityEngine;
using Xunit;

public class LocalisationTests : Fresh
{
	[Fact]
	public void LabelsByIdByProfileConstantAndByKeyAreInTheSystemLanguageWhichIsSaved()
	{
		Launch(() => Host.SystemLanguage = SystemLanguage.French);
		Assert.Equal("fr", Save.data.lan);
		Player.Wait(400);
		Assert.Equal("Commencer", Text("Begin"));
		Player.Click("Begin");
		Assert.Equal("Profils", Text("ProfilLabel"));
		NewProfile(0, "Ann");
		Player.Click("Slot0/PlayerName");
		Player.Click("Begin");
		Player.Wait(300);
		Dismiss();
		Player.Click("GateLock");
		Assert.Equal("Le portail est fermé à clé.", GUIManager.main.UIElement[0].label.text);

		// Relaunched without setup, the saved fr is kept.
		Launch();
		Assert.Equal("fr", Save.data.lan);
		NoErrors();
	}
}
