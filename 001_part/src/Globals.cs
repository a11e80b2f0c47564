/// <summary>
/// Shared layout values.
/// </summary>
public static class Globals
{
	// Reference width of the interface, in the units the HUD is placed in.
	public static int screenWidth = 1024;
}
