/*
 * A GameScreen subclass that adds three GameElement arrays; its Start only runs the base setup.
 */
using System;
using UnityEngine;

[Serializable]
public class HiddenObjectsScreen : GameScreen
{
	public GameElement[] HiddenObjects;

	public GameElement[] HOT;

	public GameElement[] Others;

	public HiddenObjectsScreen()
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
