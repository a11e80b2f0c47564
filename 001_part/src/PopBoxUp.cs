/*
 * Gives hover feedback for a set of UI elements through trigger contacts: while a collider stays
 * inside, its GameObject name picks the effect, which can make the menu label opaque, swap No or
 * Yes to the pressed sprite, or show the exit or return highlight. Any trigger exit resets all
 * five at once, and each reference is checked first so unassigned fields are skipped.
 */
using UnityEngine;
using System;


[System.Serializable]
public class PopBoxUp : MonoBehaviour
{
	public UILabel menuLabel;
	public UISprite noSprite;
	public UISprite yesSprite;
	public UISprite exitHighlight;
	public UISprite returnHighlight;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.name == "MenuSprite")
		{
			Color color = menuLabel.color;
			color.a = 1;
			menuLabel.color = color;
		}
		else if (other.gameObject.name == "NoSprite")
		{
			noSprite.spriteName = "Profil_Bouton_Enfonce";
		}
		else if (other.gameObject.name == "YesSprite")
		{
			yesSprite.spriteName = "Profil_Bouton_Enfonce";
		}
		else if (other.gameObject.name == "ExitSprite")
		{
			exitHighlight.gameObject.SetActive(true);
		}
		else if (other.gameObject.name == "ReturnSprite")
		{
			returnHighlight.gameObject.SetActive(true);
		}
	}
	public virtual void OnTriggerExit()
	{
		if (menuLabel)
		{
			Color color = menuLabel.color;
			color.a = 0.5f;
			menuLabel.color = color;
		}
		if (noSprite)
		{
			noSprite.spriteName = "Profil_Bouton";
		}
		if (yesSprite)
		{
			yesSprite.spriteName = "Profil_Bouton";
		}
		
		if (exitHighlight)
		{
			exitHighlight.gameObject.SetActive(false);
		}
		if (returnHighlight)
		{
			returnHighlight.gameObject.SetActive(false);
		}
	}
}
