/*
 * Runs the living-room scene on top of GameScreen, with three persistent puzzles: a clock opened
 * with the "Tool1_TourneVis" tool, the Fragment8 piece revealed behind it, and a notebook page.
 * Start rebuilds the visible state from the profile flags isTournevisFindPage and isGetFragment8
 * and from Carnet.pageStatus. changeGameMode gates the dresser and vestibule navigation boxes and
 * highlights whatever is still untaken. scriptedEvents handles a hover on each puzzle element. A
 * success updates state and UI, persists a flag and calls SetGameModeComplete. findItem plays a
 * one-time completion sound for each list, and the reward prefab opens the exits.
 */
using UnityEngine;


[System.Serializable]
public class Livingroom : GameScreen
{

        public GameElement NavBox_Dresser;
        public GameElement NavBox_Vestibule;
        
        /// <summary>
        /// Exactly one of HorlogeF and HorlogeN is active at a time; Start and the clock success
        /// branch keep them opposite.
        /// </summary>
        public GameElement HorlogeF;
        public GameElement HorlogeN;
        public GameElement Fragment8;
        public GameElement page;

        /// <summary>
        /// goPage_2 is the item shown after the page is taken; it starts inactive in every Start.
        /// </summary>
        public GameObject goPage_2;
        
        public AudioClip ClockSound;
        public AudioClip AllFoundSound;
        public bool PlayHotSound;
        public bool PlayHocSound;
    
        public Livingroom(){}
    
        public override void Start()
        {
                base.Start();
                PlayHotSound = true;
                PlayHocSound = true; 
                // goPage_2 is hidden on every load and reappears only from the page branch of
                // scriptedEvents.
                goPage_2.SetActive(false);
                // A page already stored in the notebook is hidden, so it cannot be taken twice.
                if(Carnet.pageStatus[page.geName])
                        page.gameObject.SetActive(false);
                // The clock sprites follow the screwdriver flag: when it is true, HorlogeN is
                // shown and HorlogeF is hidden, and the reverse when it is false.
                HorlogeN.gameObject.SetActive(Save.data.profiles[Save.data.currentProfile].isTournevisFindPage);
                HorlogeF.gameObject.SetActive(!Save.data.profiles[Save.data.currentProfile].isTournevisFindPage);
                // Fragment8 shows only when HorlogeF is hidden and the fragment has not been
                // taken. For example, with the flags true and false, HorlogeF is inactive and the
                // expression is !(false || false), which is true, so the fragment is shown. With
                // the screwdriver flag false, HorlogeF is active and the fragment stays hidden.
                Fragment8.gameObject.SetActive(!(HorlogeF.gameObject.activeSelf || Save.data.profiles[Save.data.currentProfile].isGetFragment8));
                // On a reload after the clock was opened, the fragment is made takeable again; its
                // visibility was set on the line above.
                if(Save.data.profiles[Save.data.currentProfile].isTournevisFindPage)
                        Fragment8.currentState = GameElementStateID.CanTake;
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
                        // Both navigation boxes are disabled during the two search modes.
                        NavBox_Dresser.currentState = GameElementStateID.Inactive;
                        NavBox_Vestibule.currentState = GameElementStateID.Inactive;
                        break;
                case GameMode.HiddenObjects:
                        NavBox_Dresser.currentState = GameElementStateID.Inactive;
                        NavBox_Vestibule.currentState = GameElementStateID.Inactive;
                        break;
                case GameMode.Complete:
                case GameMode.Exploration:
                        NavBox_Dresser.currentState = GameElementStateID.Idle;
                        NavBox_Vestibule.currentState = GameElementStateID.Idle;
                        // Highlights are added only for puzzles not yet done: the clock and the
                        // fragment with index 3, the page with index 2.
                        if(!Save.data.profiles[Save.data.currentProfile].isTournevisFindPage)HorlogeF.highlight(3);
                        if(!Carnet.pageStatus[page.geName])
                                page.highlight(2);
                        if(!Save.data.profiles[Save.data.currentProfile].isGetFragment8)
                                Fragment8.highlight(3);
                        // The reward item is created only for a transition.
                        if(transition)
                        {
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
                        if (ge == HorlogeF)
                        {
                                 // While the clock is unopened, a hover in Exploration resets it
                                 // to Idle so the tool check can run.
                                 if(gameMode == GameMode.Exploration && !Save.data.profiles[Save.data.currentProfile].isTournevisFindPage && HorlogeF.currentState != GameElementStateID.Idle){
                                        HorlogeF.currentState = GameElementStateID.Idle;
                                 }
                                 // A held tool is checked before a held item, so a tool in hand
                                 // decides the outcome first. The wrong tool or any item gives
                                 // type 2, and an empty hand gives type 0.
                                 if(HorlogeF.currentState == GameElementStateID.Idle && HUDTool.ToolInHand != null && !Save.data.profiles[Save.data.currentProfile].isTournevisFindPage)
                                 {
                                         if(HUDTool.ToolInHand.gameObject.name.Equals("Tool1_TourneVis"))
                                        {
                                                // Found is set first, and the sound check below
                                                // tests it. Right after this line that test is
                                                // always true, so the clock sound depends only on
                                                // areSoundsON.
                                                HorlogeF.currentState = GameElementStateID.Found;
                                                
                                                if(GameObject.Find("Livingroom-Others/Livingroom-Horloge/Prrticle_lightTip_2(Clone)") != null){
                                                        Destroy(GameObject.Find("Livingroom-Others/Livingroom-Horloge/Prrticle_lightTip_2(Clone)"));
                                                }
                                                
                                                // The clock sprites are swapped and the fragment is
                                                // revealed as takeable in the same step, matching
                                                // what Start builds on a later load.
                                                HorlogeN.gameObject.SetActive(true);
                                                HorlogeF.gameObject.SetActive(false);
                                                Fragment8.gameObject.SetActive(true);
                                                Fragment8.currentState = GameElementStateID.CanTake;
                                                GameElement.showTopTextType = 1;
                                                GUIManager.main.hud.ToolsBagClose();
                                                GUIManager.main.hud.ResetCursor();
                                                
                                                
                                                if(HorlogeF.currentState == GameElementStateID.Found && Save.data.areSoundsON)
                                                        audio.PlayOneShot(ClockSound);
                                                        
                                                // The persisted flag makes this branch unreachable
                                                // on later hovers and drives Start on the next load.
                                                Save.data.profiles[Save.data.currentProfile].isTournevisFindPage = true;
                                                ScreenManager.main.SetGameModeComplete();
                                        } else
                                                GameElement.showTopTextType = 2;
                                 } else
                                 if(HorlogeF.currentState == GameElementStateID.Idle && Item.inHand != null && !Save.data.profiles[Save.data.currentProfile].isTournevisFindPage)
                                 {
                                        GameElement.showTopTextType = 2;
                                 }else{
                                          GameElement.showTopTextType = 0;
                                 }
                                 // The hover text is shown in Exploration whatever the outcome
                                 // above, using the type chosen there.
                                 if(gameMode == GameMode.Exploration)HorlogeF.showTopText();
                        }
                        else if (ge == Fragment8)
                        {
                                 // Every hover in Exploration resets the fragment to CanTake, even
                                 // after it was emptied. isGetFragment8 on the next check stops it
                                 // from being taken twice.
                                 if(gameMode == GameMode.Exploration && Fragment8.currentState != GameElementStateID.CanTake){
                                        Fragment8.currentState = GameElementStateID.CanTake;
                                 }
                                 
                                 // Taking the fragment needs no tool or item, only the CanTake
                                 // state and the untaken flag.
                                 if(Fragment8.currentState == GameElementStateID.CanTake && !Save.data.profiles[Save.data.currentProfile].isGetFragment8)
                                 {
                                        Fragment8.currentState = GameElementStateID.Taken;
                                        //key ready to use
                                        
                                        if(GameObject.Find("Statue-Others/Fragment/Prrticle_lightTip_1(Clone)") != null){
                                                // The hint particle is removed by its scene path if
                                                // present.
                                                Destroy(GameObject.Find("Statue-Others/Fragment/Prrticle_lightTip_1(Clone)"));
                                        }
                                        
                                        // The fragment passes through Taken and ends Empty and
                                        // inactive within this one call.
                                        Fragment8.gameObject.SetActive(false);
                                        Fragment8.currentState = GameElementStateID.Empty;
                                        GameElement.showTopTextType = 1;
                                        GUIManager.main.hud.ToolsBagClose();
                                        GUIManager.main.hud.ResetCursor();
                                        
                                        // The flag is persisted before the mode completes; Start
                                        // and changeGameMode read it to hide and unhighlight the
                                        // fragment.
                                        Save.data.profiles[Save.data.currentProfile].isGetFragment8 = true;
                                        ScreenManager.main.SetGameModeComplete();
                                 }else{
                                        GameElement.showTopTextType = 0;
                                 }
                                 if(gameMode == GameMode.Exploration)Fragment8.showTopText();
                        }
                        else if (ge == page)
                        {
                                 // A hover in Exploration makes the page takeable unless it is
                                 // already Taken.
                                 if(gameMode == GameMode.Exploration && page.currentState != GameElementStateID.CanTake && page.currentState != GameElementStateID.Taken)
                                 {
                                        page.currentState = GameElementStateID.CanTake;
                                 }
                                 
                                 // The page can be taken only with empty hands, no item and no
                                 // tool, and only if Carnet has not recorded it yet.
                                 if(Item.inHand == null && HUDTool.ToolInHand == null && page.currentState == GameElementStateID.CanTake && !Carnet.pageStatus[page.geName])
                                 {
                                        //get note
                                        page.currentState = GameElementStateID.Taken;
                                        
                                        if(GameObject.Find("Livingroom-Others/Livingroom-page/Prrticle_lightTip_1(Clone)") != null){
                                                Destroy(GameObject.Find("Livingroom-Others/Livingroom-page/Prrticle_lightTip_1(Clone)"));
                                        }
                                        
                                        // The page is hidden by setting its sprite alpha to 0; its
                                        // GameObject stays active.
                                        exSprite pageSprite = page.gameObject.GetComponent<exSprite>();
                                        Color pageColor = pageSprite.color;
                                        pageColor.a = 0;
                                        pageSprite.color = pageColor;
                                        // Carnet.geName must be set before SetCarnetData, which is
                                        // given the page's name through this static field.
                                        Carnet.geName = page.geName;
                                        Carnet.existCarnet = true;
                                        Carnet.main.SetCarnetData();
                                        ScreenManager.main.SetGameModeComplete();
                                        
                                        // The new-page message is displayed after the mode is
                                        // completed.
                                        GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
                                        // The page item is shown and its particle and move effects
                                        // started; it is hidden again by Start on the next load.
                                        goPage_2.SetActive(true);
                                        goPage_2.GetComponent<Item>().myParticle();
                                        goPage_2.GetComponent<Item>().othersMove(true);
                                }else
                                {
                                // Any hover that does not take the page just shows its text.
                                page.showTopText();
                                 }
                        }
                }
        }
        
        public override void findItem(Item item)
        {
                base.findItem(item);
                //audio
                if(Livingroom.hotFound == Livingroom.hot.length && PlayHotSound && Save.data.areSoundsON) { GetComponent<AudioSource>().PlayOneShot(AllFoundSound); PlayHotSound = false; }
                // The hidden-objects sound uses its own latch, separate from the Hot one above it.
                if(Livingroom.hiddenObjectsFound == Livingroom.hiddenObjects.length && PlayHocSound && Save.data.areSoundsON) { GetComponent<AudioSource>().PlayOneShot(AllFoundSound); PlayHocSound = false; }
        
                switch(gameMode)
                {
                case GameMode.Hot:
                case GameMode.HiddenObjects:
                        break;
                case GameMode.Exploration:
                                // Finding the reward prefab in Exploration moves each Idle
                                // navigation box to Go.
                                if (item.prefab == itemObtainedOnCompleteHO)
                                {
                                        if (NavBox_Dresser.currentState == GameElementStateID.Idle)
                                                NavBox_Dresser.currentState = GameElementStateID.Go;
                                        if (NavBox_Vestibule.currentState == GameElementStateID.Idle)
                                                NavBox_Vestibule.currentState = GameElementStateID.Go;
                                }
                        break;
                }
        }
        
        public override void Main() {}
}
