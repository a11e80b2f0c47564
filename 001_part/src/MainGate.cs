/*
 * Runs the opening gate scene. Opening the mailbox fades in a page. Taking the page records it in
 * the notebook and reveals the key. Using the item the gate lock requires opens the lock and saves
 * MainMap as the profile's screen. openMainGate then hides the scene, logs an analytics event,
 * starts a video through an Android Java class and loads the main map 1.5 seconds later. Update
 * runs the page fade and disables each hint particle once its element has moved on. Start restores
 * the mailbox and key when Carnet already holds the page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MainGate : GameScreen
{
        public GameElement mailBox;
        public GameElement gateLock;
        public GameElement key;
        
        public AudioClip gateAC;
        public GameElement page;
        public exSprite pageMask;
        public GameObject goPage;
        
    	public GameElement tips_MailBox;
    	public GameElement tips_Lock;
    	public GameElement tips_Key;
    	
    	public GameObject particle_MailBox;
    	public GameObject particle_Lock;
    	public GameObject particle_Key;
        
        private GameObject ngui;
        
        /// <summary>
        /// A static flag set when the lock opens; no shown code reads it.
        /// </summary>
        [System.NonSerialized] public static bool moviePlay = false;
        /// <summary>
        /// pageTemp is true while the page fade-in in Update is running.
        /// </summary>
        private bool pageTemp = false;
    
        public MainGate() {}
        
        public override void Start()
        {
        		// The movie is loaded before base.Start.
        		PlayMovieCall.LoadMovie(true);
                        
                
                base.Start();
                GUIManager.main.returnButton.hide();
                // The key sprite stays hidden until the page is taken, or until Start finds the
                // page already recorded.
                key.gameObject.GetComponent<exSprite>().enabled=false;
                
	           	tips_MailBox.lightTips(2);
	           	tips_Lock.lightTips(3);
	           	tips_Key.lightTips(4);
                
                // The three hint particles are looked up by fixed scene paths after the lightTips
                // calls; Update later switches them off.
                particle_MailBox = GameObject.Find("MainGate_Screen/Others/MailBox/Prrticle_lightTip_1(Clone)");
                particle_Lock = GameObject.Find("MainGate_Screen/Others/GateLock/Prrticle_lightTip_2(Clone)");
                particle_Key = GameObject.Find("MainGate_Screen/Others/Key/Prrticle_lightTip_3(Clone)");
                                
                if(Carnet.pageStatus[page.geName]){
                        page.gameObject.SetActive(false);
                        key.gameObject.GetComponent<exSprite>().enabled=true;
                        // A page already in the notebook means the mailbox was opened before; it
                        // is shown open, its key to take, unless already emptied.
                        if(mailBox.currentState != GameElementStateID.Empty) { mailBox.currentState = GameElementStateID.Open; activate_MainGate_Key(); }
                }
        } 
        
        //Manage Every elements of scene
        public override void scriptedEvents(GameElement ge, bool mouseOver)
        {
                base.scriptedEvents(ge, mouseOver);
                if (mouseOver) //from base-class
                {
                        if (ge == mailBox)
                        {
                                // Opening the mailbox starts the page fade through pageTemp and
                                // makes the page takeable.
                                if (mailBox.currentState == GameElementStateID.CanTake)
                                {
                                         mailBox.currentState = GameElementStateID.Open;
                                         pageTemp = true;
                                         page.currentState = GameElementStateID.CanTake;
                                         //moved the key particle in the z axis
                                         Vector3 particlePosition = particle_Key.transform.position;
                                         // The key particle is pushed to z -30.
                                         particlePosition.z = -30;
                                         particle_Key.transform.position = particlePosition;
                                }
                        }
                        else if (ge == key)
                        {
                                // Taking the key empties the mailbox. The check at the end of this
                                // method then turns the key straight from Taken to Idle in the
                                // same call.
                                if (key.currentState == GameElementStateID.CanTake)
                                {
                                         key.currentState = GameElementStateID.Taken;
                                         mailBox.currentState = GameElementStateID.Empty;
                                }
                        }
                        else if (ge == gateLock)
                        {
                                // The lock reacts only while Idle with an item held. A wrong item
                                // does nothing, with no text, because the else below belongs to
                                // this outer test.
                                if (gateLock.currentState == GameElementStateID.Idle && Item.inHand != null)
                                {
                                        if(Item.inHand.prefab == gateLock.state[0].itemRequired)
                                        {

                                                // On a match the item is removed from the inventory,
                                                // destroyed and cleared from the hand, in that
                                                // order.
                                                gateLock.currentState = GameElementStateID.Open;
                                                Inventory.main.removeItem(Item.inHand);
                                                Item.inHand.destroy();
                                               	Item.inHand = null;
                                                moviePlay = true;
                                                // MainMap is saved as the current screen before the
                                                // movie, so the next load starts on the map.
                                                Save.data.profiles[Save.data.currentProfile].currentScreen = ScreenID.MainMap;
                                                Save.SaveData();
                                        }
                                }
                                else
                                {
                                        GameElement.showTopTextType = 0;
                                        if(gameMode == GameMode.Exploration)gateLock.showTopText();
                                }
                        }
                        else if (ge == page)
                        {
                                 // The page needs empty hands and the CanTake state that opening
                                 // the mailbox sets.
                                 if(Item.inHand == null && HUDTool.ToolInHand == null && page.currentState == GameElementStateID.CanTake)
                                 {
                                        //get note
                                        GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
                                        key.gameObject.GetComponent<exSprite>().enabled=true;
                                        page.currentState = GameElementStateID.Taken;
                                        
                                        // Clearing pageTemp stops the fade at once, and the alpha
                                        // is forced to 0.
                                        pageTemp = false;
                                        exSprite pageSprite = page.gameObject.GetComponent<exSprite>();
                                        Color pageColor = pageSprite.color;
                                        pageColor.a = 0;
                                        pageSprite.color = pageColor;
                                        // geName is set before SetCarnetData, as in the other
                                        // scenes; achievement index 5 is set only if it is still
                                        // false.
                                        Carnet.geName = page.geName;
                                        Carnet.existCarnet = true;
                                        Carnet.main.SetCarnetData();
                                        if(!Save.data.Achivements[5])Save.data.Achivements[5] = true;
                                        goPage.SetActive(true);
                                        goPage.GetComponent<Item>().myParticle();
                                        goPage.GetComponent<Item>().othersMove(true);
                                        Vector3 pagePosition = page.gameObject.transform.position;
                                        // The page is pushed to z -5.
                                        pagePosition.z = -5;
                                        page.gameObject.transform.position = pagePosition;
                                        key.showTopText();
                                        
                                }else
                                {
                                        page.showTopText();
                                }  
                        }
                }
                // This runs on every call, whatever the hover: once the mailbox is Empty, the key
                // is forced to Idle.
                if(mailBox.currentState == GameElementStateID.Empty)
                {
                key.currentState = GameElementStateID.Idle;
                }
        }
        
        /// <summary>
        /// Hides the lock, the mailbox and the game UI, then logs an "Open the portal" event that
        /// carries the profile index.
        /// </summary>
        public override IEnumerator openMainGate()
        {
        
                gateLock.gameObject.SetActive(false);
                if(Save.data.areSoundsON) GUIManager.main.playSound(gateAC);
                mailBox.gameObject.SetActive(false);
                GUIManager.main.hideGameUI();
                GUIManager.main.hideUIElement(GUIManager.main.UIElement[0], 0);
                
                Dictionary<string, string> parameters = new Dictionary<string, string>();
				parameters.Add("Profile", Save.data.currentProfile.ToString());
				MFlurryAnd.GetInstance().logEventWithParameters("Open the portal", parameters, false);

                // The video is started by calling the static method playGameBeginVideo with the
                // current Unity activity. This coroutine then waits for playMovieFinished.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaClass other_jc = new AndroidJavaClass("com.kt.memories.PlayVideo");
                other_jc.CallStatic("playGameBeginVideo", jo);
                yield return StartCoroutine(playMovieFinished());
        }
        
        public override IEnumerator playMovieFinished()
        {
                // A fixed 1.5-second wait, after which the main map screen is loaded.
                yield return new WaitForSeconds(1.5f); //time media is played
                ScreenManager.main.loadScreen(ScreenID.MainMap);
        }
        
        public override void use_MainGate_Key()
        {}
        /// <summary>
        /// Makes the key takeable; Start calls it when restoring an opened mailbox.
        /// </summary>
        public override void activate_MainGate_Key() { key.currentState = GameElementStateID.CanTake; }
        
        public override void Update()
        {
                // Each particle is switched off once its element leaves the hinted state. The
                // calls repeat every frame but have no further effect.
                if(mailBox.currentState != GameElementStateID.Idle) { particle_MailBox.SetActive(false); }
                if(key.currentState == GameElementStateID.Idle) { particle_Key.SetActive(false); }
                if(gateLock.currentState == GameElementStateID.Open) { particle_Lock.SetActive(false); }
                // Each frame adds 0.055 to the page and mask alpha while the page stays at or
                // below 1. From 0, 18 steps reach 0.99; the next step would give 1.045, so the
                // fade stops there.
                if(pageTemp && page.gameObject.GetComponent<exSprite>().color.a+0.055f <= 1)
                {
                	exSprite pageSprite = page.gameObject.GetComponent<exSprite>();
                	Color pageColor = pageSprite.color;
                	pageColor.a = pageColor.a+0.055f;
                	pageSprite.color = pageColor;
                	Color maskColor = pageMask.color;
                	maskColor.a = maskColor.a +0.055f;
                	pageMask.color = maskColor;
                	// pageTemp is also cleared once the mask alpha passes 1.
                	if (pageMask.color.a > 1)
                		pageTemp = false;
                }
        }
        
        public override void Main() {}
}
