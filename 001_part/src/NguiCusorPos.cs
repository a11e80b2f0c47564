using UnityEngine;

[System.Serializable]
public class NguiCusorPos : MonoBehaviour {

	/// <summary>
	/// Only holds a reference set in the inspector; the class has no behaviour of its own.
	/// </summary>
	public GameObject guiCursorPos;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
