using UnityEngine;

public class GirlAndText : MonoBehaviour {

    public GameObject girl;
    public GameObject textBox;
    public GameObject text;
    public bool flag = true;

    public static bool exitFlag;

    // Use this for initialization
    void Start () {
        exitFlag = true;
	}
	
	// Update is called once per frame
	void Update () {
        // Shows the dialogue once the entrance animation has stopped; flag keeps this to one time.
        if(!girl.animation.isPlaying&&flag)
        {
            textBox.gameObject.SetActive(true);
            text.gameObject.SetActive(true);
            flag = false;
        }
	}
}
