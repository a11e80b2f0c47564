/*
 * Runs the library scene on top of GameScreen: a stairs navigation box follows the game mode, and
 * a glove-tool puzzle on the tv grants the profile's first plume. changeGameMode disables the box
 * during searches and re-enables it in Exploration or Complete. While plumeNum[0] is false, it
 * also places a highlight on the tv. scriptedEvents handles hovers over the tv. Using the
 * "Tool3_Gant" tool sets plumeNum[0], increments getPlumeNum and completes the mode. findItem
 * plays a one-time completion sound for each list, and the reward prefab moves an Idle stairs box
 * to Go.
 */
using UnityEngine;

[System.Serializable]
public class Library : GameScreen
{

        public GameElement navBox_Stairs;
        
        public GameElement tv;
        
        public GameObject PlumeObject;

        public AudioClip AllFoundSound;
        /// <summary>
        /// One-shot latches for the completion clip, re-armed in Start; see findItem.
        /// </summary>
        public bool PlayHotSound;
        public bool PlayHocSound;
    
        public Library(){}
    
        public override void Start()
        {
                base.Start();
                PlayHotSound = true;
                PlayHocSound = true;
        } 
        
        public override void Update()
        {
        }
        
        public override void changeGameMode(GameMode gm, bool transition)
        {
                
                base.changeGameMode(gm, transition);
                switch(gm)
                {
                case GameMode.None:
                case GameMode.Map:
                        break;
                case GameMode.Hot:
                        // The stairs box is Inactive during Hot and HiddenObjects, so the scene
                        // cannot be left mid-search.
                        navBox_Stairs.currentState = GameElementStateID.Inactive;
                        break;
                case GameMode.HiddenObjects:
                        navBox_Stairs.currentState = GameElementStateID.Inactive;
                        break;
                case GameMode.Complete:
                case GameMode.Exploration:
                        navBox_Stairs.currentState = GameElementStateID.Idle;

                        // The tv highlight appears only while the first plume has not been taken.
                        // Once plumeNum[0] is true, re-entering Exploration adds no highlight.
                        if(!Save.data.profiles[Save.data.currentProfile].plumeNum[0]){
                                GameObject highlightObject = null;
                                highlightObject = tv.highlight(2);
                                // The highlight returned for index 2 is moved to a fixed local x
                                // of -132 and y of -23; its z is kept from the returned object.
                                Vector3 highlightPosition = highlightObject.transform.localPosition;
                                highlightPosition.x = -132;
                                highlightPosition.y = -23;
                                highlightObject.transform.localPosition = highlightPosition;
                        }
                
                        if(transition)
                        {     
                                // The reward item is created only for a transition, as in the
                                // other scenes.
                                Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);                                
                        }
                        break;
                }
        }

        public override void scriptedEvents(GameElement ge, bool mouseOver)
        {
                base.scriptedEvents(ge, mouseOver);
                if (mouseOver) //from base-class
                {
                        if (ge == tv)
                        {
                                 // While the plume is untaken, each hover in Exploration forces
                                 // the tv back to Idle, so the tool check below can run even after
                                 // other code changed its state.
                                 if(gameMode == GameMode.Exploration && !Save.data.profiles[Save.data.currentProfile].plumeNum[0] && tv.currentState != GameElementStateID.Idle){
                                        tv.currentState = GameElementStateID.Idle;
                                 }
                                 
                                 // Top-text type is chosen here. It is 1 after a successful glove
                                 // use, 2 when a wrong tool or any held item is used, and 0 on a
                                 // plain hover. The check on ToolInHand comes before the one on
                                 // Item.inHand, so a tool takes precedence.
                                 if(tv.currentState == GameElementStateID.Idle && HUDTool.ToolInHand != null && !Save.data.profiles[Save.data.currentProfile].plumeNum[0])
                                 {
                                         // The tool is matched by exact GameObject name; any other
                                         // tool only sets type 2.
                                         if(HUDTool.ToolInHand.gameObject.name.Equals("Tool3_Gant"))
                                        {
                                                tv.currentState = GameElementStateID.Taken;
                                                
                                                // The tv's hint particle clone is found by its full
                                                // scene path and destroyed if present.
                                                if(GameObject.Find("library_Others/Library-tv/Prrticle_lightTip_1(Clone)") != null){
                                                        Destroy(GameObject.Find("library_Others/Library-tv/Prrticle_lightTip_1(Clone)"));
                                                }
                                                
                                                GameElement.showTopTextType = 1;
                                                tv.showTopText();
                                         
                                                GUIManager.main.hud.ToolsBagClose();
                                                GUIManager.main.hud.ResetCursor();
                                                
                                                // Setting plumeNum[0] first makes the guards above
                                                // fail on later hovers, so getPlumeNum is
                                                // incremented once per profile, for example from 2
                                                // to 3.
                                                Save.data.profiles[Save.data.currentProfile].plumeNum[0] = true;
                                                Save.data.profiles[Save.data.currentProfile].getPlumeNum = Save.data.profiles[Save.data.currentProfile].getPlumeNum +1;
                                                ScreenManager.main.SetGameModeComplete();
                                        }
                                        else
                                                GameElement.showTopTextType = 2;
                                 } else
                                 if(tv.currentState == GameElementStateID.Idle && Item.inHand != null && !Save.data.profiles[Save.data.currentProfile].plumeNum[0])
                                 {
                                        GameElement.showTopTextType = 2;
                                 }else{
                                          GameElement.showTopTextType = 0;
                                 }
                                 // The hover text is shown only while the plume is untaken and the
                                 // mode is Exploration.
                                 if( !Save.data.profiles[Save.data.currentProfile].plumeNum[0] && gameMode == GameMode.Exploration){tv.showTopText();}
                        }
                }
        }
        
        public override void findItem(Item item)
        {
                base.findItem(item);
                //audio
                if(Library.hotFound == Library.hot.length && PlayHotSound && Save.data.areSoundsON) { GetComponent<AudioSource>().PlayOneShot(AllFoundSound); PlayHotSound = false; }
                // The hidden-objects completion sound is latched like the Hot one in the line
                // above.
                if(Library.hiddenObjectsFound == Library.hiddenObjects.length && PlayHocSound && Save.data.areSoundsON) { GetComponent<AudioSource>().PlayOneShot(AllFoundSound); PlayHocSound = false; }
        
                switch(gameMode)
                {
                case GameMode.Hot:
                case GameMode.HiddenObjects:
                        break;
                case GameMode.Exploration:
                        // Finding the reward prefab in Exploration releases the stairs box only if
                        // it is Idle.
                        if (item.prefab == itemObtainedOnCompleteHO)
                        {
                                if (navBox_Stairs.currentState == GameElementStateID.Idle)
                                        navBox_Stairs.currentState = GameElementStateID.Go;
                        }
                        break;
                }
        }
        
        public override void Main() {}
}
