/*
 * Serializable row of the hidden-object list: label, stroke sprite, match count and first element.
 */
using System;

[Serializable]
public class Cell
{
	public exSpriteFont label;

	public exSprite stroke;

	public int count;

	public GameElement firstGameElement;

	public Cell()
	{
	}
}
