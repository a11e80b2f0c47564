// Plain stand-in for the OBB downloader: the game's data is present on this machine, so myWork
// goes on to the main menu, as the plugin does once its data is there.
using UnityEngine;

public class DownloadObbExample : MonoBehaviour
{
	public void myWork() { Application.LoadLevel("MainMenu"); }
}
