/*
 * A GameElement subclass that only runs the base Start and leaves Update and Main empty.
 */
using System;
using UnityEngine;

[Serializable]
public class HiddenObject : GameElement
{
	public HiddenObject()
	{
	}

	public override void Start()
	{
		base.Start();
	}

	public override void Update()
	{
	}

	public override void Main()
	{
	}
}
