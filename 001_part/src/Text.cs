using UnityEngine;
using System.Collections;
[System.Serializable]

public class Text : MonoBehaviour
{
	public float letterPause = 0.2f;
	object word;
	string az = "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,37,38,30,31,32,33,this is a test ,just a test.t,testtesttesttesttestest";
	public static bool clickFlag;
	
	public GUIStyle style;
	
	public static bool CanClick = false;

	
	string TextAll;
	
	
	public virtual void Start ()
	{
		// Same typewriter as TelravelText, but with a fixed string; az is emptied after being
		// copied so it can be rebuilt letter by letter.
		clickFlag = true;
		word = az;
		TextAll = az;
		az = string.Empty;	
		StartCoroutine (TypeText ());
	}
	
	public virtual void Update ()
	{	
		// Unlike TelravelText, only a click whose ray hits the collider named "textBox" skips the
		// typing; the click needs Camera.main and a 3D collider.
		if (Input.GetMouseButtonDown(0)) {
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit)) {
					if(hit.collider.name == "textBox"){
						clickFlag = false;
					}
				}
				
		}
	}
	
	

	
	public virtual IEnumerator TypeText (){
		 
		foreach (char letter in word.ToString()) {
			if (clickFlag) {
				az += letter;
				yield return new WaitForSeconds (letterPause);
			}
			
		}
		// On a skip, the partial text is dropped and OnGUI shows TextAll.
		if (!clickFlag) {
			az = string.Empty;
			
		}
	}	
	
	public virtual void OnGUI ()
	{
		UILabel label =((UILabel)gameObject.GetComponent(typeof(UILabel)));
		label.text = az;
		
		if(!clickFlag)
		{
			label.text = TextAll;
		}
		
	}
	
	public virtual void Main ()
	{
	}
}
