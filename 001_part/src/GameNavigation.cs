/*
 * Holds a navigation hotspot's target screen and an editor-only orientation; no runtime behaviour.
 */
using UnityEngine;

[System.Serializable]
public class GameNavigation : MonoBehaviour {
	
	public ScreenID targetScreen;
	public Orientation orientation; //editor
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
}
