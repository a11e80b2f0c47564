/*
 * A Slot subclass that adds one GameObject reference, sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class xSlot : Slot
{
	public GameObject sprite;

	public xSlot()
	{
	}
}
