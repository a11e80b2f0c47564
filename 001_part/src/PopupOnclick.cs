/*
 * Drives the popup and return buttons. A click starts a 20-frame sprite flicker, and when it ends
 * the GameObject name picks the action: closing the popup, leaving for the main menu, quitting,
 * opening a store link or starting a purchase. A successful purchase is stored at the product id's
 * index in the configured id list.
 */
using UnityEngine;

[System.Serializable]
public class PopupOnclick : MonoBehaviour {
	
	public GameObject popBox;
	int time;
	bool begin ;
	// Use this for initialization
	
	public virtual void Start () {
		time = 0;
		begin = false;
		
		// Registers purchase callbacks; a purchase that succeeds marks its product owned.
		MiddleWareManager.Ins.other.InApp.didPurchaseSucceededEvent(purchaseSucceededEvent);
		MiddleWareManager.Ins.other.InApp.didConsumePurchaseSucceededEvent(consumePurchaseSucceededEvent);
	}
	
	
	// Update is called once per frame
      public virtual void Update () {
		
		if(begin)
		{
			
		// The counter runs 0 to 19 while the sprite toggles at 0 and 10, so it ends on its first
		// name. At 20 the action runs once and the counters reset.
		if (time == 20)
			{
			
			switch(gameObject.name)
				{
				case "NoSprite":
					popBox.SetActive(false);
					MenuBoutonOnclick.isPop = false;
				break;
				
				case "YesSprite":		//Quit an go to title
					// Static flags survive LoadLevel, so they are reset here before the menu
					// loads.
					Carnet.existCarnet = false;
					Carnet.geName = null;
					Girl.existGirl = false;
					MenuBoutonOnclick.isPop = false;
					TutoBulle.existBulle	= false;
					Item.itemMove = false;
					Save.SaveData();
					Resources.UnloadUnusedAssets();
					Application.LoadLevel("MainMenu");
				break;
				
				case "StoreNoSprite":
					popBox.SetActive(false);
				break;
				
				case "StoreYesSprite":
					Shopping();
				break;
				
				case "Sprite (Return)":		//Quit an go to title
					Resources.UnloadUnusedAssets();
					Application.LoadLevel("MainMenu");
				break;
				
				
				case "MenuNoSprite":
					popBox.SetActive(false);	
					if(MainMenu.enjoyed)
					MainMenu.enjoyed = false;
				break;
				
				
				
				case "MenuYesSprite":
					// enjoyed separates the rating prompt from the plain quit question that
					// MainMenu sets up.
					if(!MainMenu.enjoyed)
					{
					MFlurryAnd.GetInstance().endTimedEvent("Time played");
					Save.SaveData();
					Application.Quit();
					}else
					{
						Application.OpenURL("market://details?id=com.lorvevik.hidden.memories.full");
						popBox.SetActive(false);	
						MainMenu.enjoyed = false;
					}
				break;
				}
			begin = false;
			time = 0;
			}else
			{
			if(time%10 == 0)
				{
				UISprite sprite =(( gameObject.GetComponent(typeof(UISprite)) as UISprite)as UISprite);
				
				// Objects tagged Return swap the return-button sprite pair; sprite names are
				// compared exactly, case included.
				if(gameObject.tag != "Return")
				sprite.spriteName = sprite.spriteName == "Profil_Bouton"?"Profil_Bouton_Enfonce":"Profil_Bouton";
				
				else
				
				sprite.spriteName = sprite.spriteName == "Button_Return1"?"Button_return2":"Button_Return1";
				
				}
			time ++;	
			}
		
		}
	}

	
	//start the button blink; the action runs when it ends
	
	public virtual void OnClick(){
		// Clicks during the flicker are ignored, so the action cannot be queued twice.
		if(begin) return;
		begin = true;
	}
	
	public virtual void Shopping(){
		// Buys whatever product StoreOnclick.choose holds at this moment.
		MiddleWareManager.Ins.other.InApp.purchaseProduct(StoreOnclick.choose);
		popBox.SetActive(false);
	}
	
	public virtual void purchaseSucceededEvent(GooglePurchase purchase)
		{
			Debug.Log("purchaseSucceededEvent: " + purchase);
			// The id list depends on release mode. An id not in the list gives -1 and is ignored.
			int product = System.Array.IndexOf(Config.IsUseForRelease ? Config.ProductIDs_ReleaseAND : Config.ProductIDs_TestAND, purchase.productId);
			if(product < 0) return;
			Save.data.Products[product] = true;
			Save.SaveData();
		}
	
	public virtual void consumePurchaseSucceededEvent(GooglePurchase purchase)
		{

			Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		}
}
