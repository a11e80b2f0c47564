/*
 * Fills the store screen's labels with localized text, saves data and ends the "Time played" timed
 * event when the application quits, and returns to the MainMenu scene when Escape is released.
 */
using UnityEngine;

[System.Serializable] 
public class MainStore : MonoBehaviour {

    public LocalizationDBLoader lDB;

	public UILabel backLabel;
    public UILabel magasinLabel;
    public UILabel[] titleLabel;
    public UILabel[] descriptionLabel;
    public UILabel popupLabel, yesLabel, noLabel;

	// Use this for initialization
	public virtual void Start () {
        // Must run before the GetMessage calls below, since every label reads from LocCtrl.i.db.
        LocCtrl.i.LoadDB();

        backLabel.text = LocCtrl.i.db.GetMessage(15);
        magasinLabel.text = LocCtrl.i.db.GetMessage(6);

        popupLabel.text = LocCtrl.i.db.GetMessage(821);
        yesLabel.text = LocCtrl.i.db.GetMessage(104);
        noLabel.text = LocCtrl.i.db.GetMessage(105);

        // Each id is a product title and id + 1 its description, e.g. 40 gives title 40 and
        // description 41; titleLabel and descriptionLabel need at least four entries.
        int[] ids = { 40, 42, 44, 48};   
        for(int i = 0; i < 4; i++)
        {
            titleLabel[i].text = LocCtrl.i.db.GetMessage(ids[i]);
            descriptionLabel[i].text = LocCtrl.i.db.GetMessage(ids[i] + 1);
        }
	}
	
	public virtual void OnApplicationQuit(){
		Save.SaveData();
		MFlurryAnd.GetInstance().endTimedEvent("Time played");

	}
	
	// Update is called once per frame
	public virtual void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Resources.UnloadUnusedAssets();
            Application.LoadLevel("MainMenu");
        }
	}

    public virtual void Main()
    {
    }
}
