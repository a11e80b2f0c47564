/*
 * Drives a back button. Start loads the localization database and fills back_text with message 15.
 * Escape unloads unused assets and loads the Option scene, and a click plays a press animation
 * that ends by loading MainMenu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
    public class Click : MonoBehaviour
    {
        public LocalizationDBLoader lDB;
	 public UILabel back_text;
	public GameObject menuBoutin;
        public virtual void Start()
        {
            
            LocCtrl.i.LoadDB();
            back_text.text = LocCtrl.i.db.GetMessage(15);
        }
        public virtual void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
	       Resources.UnloadUnusedAssets();
                Application.LoadLevel("Option");
            }
           
        }
        public virtual void OnClick()  // Click event. Is called when mouse click on the button.
        {
        		// Starts a two-tween chain on menuBoutin: scale to 0.8 over 0.1 s, then ToSmall
        		// scales back to 1, then ToBig loads MainMenu; onCompleteTarget sends the
        		// callbacks to this object.
        		Hashtable args = new Hashtable();
		args.Add("scale", new Vector3(0.8f, 0.8f, 1f));
            	args.Add("time", 0.1f);
            	args.Add("OnComplete", "ToSmall");
            	args.Add("onCompleteTarget", gameObject);
		iTween.ScaleTo(menuBoutin.gameObject, args);
        	}
        	
        	
       
        
        public virtual void ToSmall()
        {
        	Hashtable args = new Hashtable();
		args.Add("scale", new Vector3(1f, 1f, 1f));
            	args.Add("time", 0.1f);
            	args.Add("OnComplete", "ToBig");
            	args.Add("onCompleteTarget", gameObject);
		iTween.ScaleTo(menuBoutin.gameObject, args);
        	}
        	
       
        
        public virtual void ToBig()
        {
        	
            Resources.UnloadUnusedAssets();
            Application.LoadLevel("MainMenu");
        }
    }
