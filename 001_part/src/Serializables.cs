/*
 * Declares serializable shared types: a list class that only inherits UnityScript's Array, plus
 * enums for fades, element states, game modes, mouse phases, eight directions, screens and UI
 * slots.
 */
using UnityEngine;
using UnityScript.Lang;


[System.Serializable]
public class XMLNodeList : Array
{
 /// <summary>
 /// The class adds no members of its own; this empty constructor gives it an explicit parameterless
 /// constructor.
 /// </summary>
 public XMLNodeList()
 {
 }
}

[System.Serializable]
public enum FadeSate
{
 FadeIn, FadeOut
}

[System.Serializable]
public enum FadeType
{
 In, Out
}

[System.Serializable]
public enum GameElementStateID
{
 Idle, Open, Close , Empty , Hidden , CanTake , Taken , CanUse , Used , Go , Found , Inactive
}

[System.Serializable]
public enum GameMode
{
 None, Map, HiddenObjects, Hot, Exploration, Complete
}

[System.Serializable]
public enum MouseState
{
 None, Down, Pressed, Up
}

[System.Serializable]
public enum Orientation
{
 /// <summary>
 /// The eight directions run clockwise, starting from top.
 /// </summary>
 moveTop, moveTopRight, moveRight, moveDownRight, moveDown, moveDownLeft, moveLeft, moveTopLeft
}

[System.Serializable]
public enum ScreenID
{
 /// <summary>
 /// Unity serializes enum fields by their integer value, so inserting or reordering names here
 /// changes saved data.
 /// </summary>
 MainGate, MainMap, Attic, Boothstand, Cellar, Dresser, ElectricMeter, Entrance, Flowers, Garden, GardeningHouse, GlassRoof, GreenHouse, InsideHut, Kidroom, Kitchen, Library, Livingroom, Mainroom, Patio, Pavilion, Playground, Pond, Sandbox, Sink, Stairs, Statue, SwimmingPool, Swing, Table, Trapdoor, Vestibule, Wardrobe, Watering, Well, Wheelbarrow, Workbench, Bottom, Puzzle, Credits
}

[System.Serializable]
public enum UIID
{
 TopText, Tip
}
