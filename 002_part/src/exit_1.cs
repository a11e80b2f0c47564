/*
 * Turns a left click on the collider named "exit" into a scene change: Update raycasts the click
 * and sets clickFlag, and the next OnGUI call swaps girl_pre for girl_back, hides the text box and
 * text, then disables this object.
 */
using UnityEngine;

public class exit_1 : MonoBehaviour {

    public GameObject girl_pre;
    public GameObject girl_back;
    public GameObject textBox;
    public GameObject text;

    public bool clickFlag;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Matches by object name only, so any collider named "exit" triggers it.
                if (hit.collider.name == "exit")
                {
                    Debug.LogError("hit position is :" + hit.point);
                    clickFlag = true;
                }
            }
        }
	}

    void OnGUI()
    {
        if (clickFlag)
        {
            girl_pre.gameObject.SetActive(false);
            girl_back.gameObject.SetActive(true);
            textBox.gameObject.SetActive(false);
            text.gameObject.SetActive(false);
            this.gameObject.SetActive(false);

        }
        // Clearing here lets each click act on a single OnGUI pass.
        clickFlag = false;
    }
}
