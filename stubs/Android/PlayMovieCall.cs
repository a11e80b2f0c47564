// Plain stand-in for the device's video service as the game's C# side prepares it: the call is
// recorded; playback itself goes through the Java side (JavaSide.cs).
public static class PlayMovieCall
{
	public static int Loads;

	public static void LoadMovie(bool b) { Loads++; }
}
