using UnityEngine;

/// <summary>
/// The popup buttons of the profile screen.
/// </summary>
public partial class ProfilPop
{
	/// <summary>
	/// Add OK makes a profile with the typed name in the slot picked, unless a slot already shows
	/// that name, which opens the "exists" popup instead. Delete OK deletes the slot's profile. Every
	/// other button closes its popup. The screen is then loaded anew, to show the slots.
	/// </summary>
	public void ButtonClick(GameObject obj)
	{
		PopupBox box = ProfilPlayer.main.popupBox;
		box.popAdd.SetActive(false);
		box.popDelete.SetActive(false);
		box.popExist.SetActive(false);
		if (obj == addSpriteOk && ProfilPlayer.main.NameHasBeen(inputLabel.text))
		{
			box.popExist.SetActive(true);
			return;
		}
		box.popup.SetActive(false);
		if (obj == addSpriteOk)
			Save.CreateProfile(ProfilPlayer.playerIndex, inputLabel.text);
		else if (obj == deleteSpriteOk)
			Save.DeleteProfile(ProfilPlayer.playerIndex);
		else
			return;
		Application.LoadLevel("Profil");
	}
}
