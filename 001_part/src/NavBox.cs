using UnityEngine;

[System.Serializable]
public class NavBox : MonoBehaviour
{
	public GameScreen destination;

	/// <summary>
	/// Runs when the component wakes and only logs, so a NavBox without a BoxCollider still
	/// works.
	/// </summary>
	public void Awake()
	{
		if(!GetComponent("BoxCollider"))
			Debug.Log("The NavBox " + gameObject.name + " requires a Box Collider");
	}

	// Use this for initialization
	public void Start ()
	{
	
	}
	
	// Update is called once per frame
	public void Update ()
	{

	}
}
