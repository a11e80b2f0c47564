// Plain stand-in for the game's own Java side, reached through AndroidJavaClass: the AdMob banner
// activity only records its calls (see Host.JavaCalls); the video player plays an empty video and,
// as the Java side does when the intro video ends, sends MainGateMovieEndAndroid to the object
// that holds ScreenManager.
namespace UnityEngine
{
	internal static class JavaSide
	{
		internal static void Call(string className, string method)
		{
			if (className.EndsWith(".PlayVideo") && method == "playGameBeginVideo")
				Host.Later(() => Host.Script("ScreenManager")?.gameObject.SendMessage("MainGateMovieEndAndroid", ""));
		}
	}
}
