/*
 * Runs the kitchen scene on top of GameScreen: it switches the sink and vestibule navigation boxes
 * with the game mode and plays a completion sound once for each object list. changeGameMode lets
 * the base class switch modes first and then overrides the two boxes. findItem lets the base class
 * record the item first, then compares the found counters with the list lengths. In Exploration,
 * taking the reward item moves any Idle box to Go.
 */
using UnityEngine;

[System.Serializable]
public class Kitchen : GameScreen
{

        public GameElement navBox_Sink;
        public GameElement navBox_Vestibule;

        /// <summary>
        /// Shared completion clip; the two flags below are one-shot latches, so each list plays it
        /// at most once per scene load.
        /// </summary>
        public AudioClip AllFoundSound;
        public bool PlayHotSound;
        public bool PlayHocSound;
    
        public Kitchen(){}
    
        public override void Start()
        {
                base.Start();
                // Both latches are re-armed on every Start, so a fresh load of the scene can play
                // each list's sound again.
                PlayHotSound = true;
                PlayHocSound = true;
        } 
        
        public override void Update()
        {
        }
        
        public override void changeGameMode(GameMode gm, bool transition)
        {
                
                // The base switch runs first; the cases below then override the navigation boxes
                // it may have set.
                base.changeGameMode(gm, transition);
                switch(gm)
                {
                case GameMode.None:
                case GameMode.Map:
                        break;
                // Both boxes go Inactive during the Hot and HiddenObjects modes, so the player
                // cannot leave the scene in the middle of a search.
                case GameMode.Hot:
                        navBox_Sink.currentState = GameElementStateID.Inactive;
                        navBox_Vestibule.currentState = GameElementStateID.Inactive;
                        break;
                case GameMode.HiddenObjects:
                        navBox_Sink.currentState = GameElementStateID.Inactive;
                        navBox_Vestibule.currentState = GameElementStateID.Inactive;
                        break;
                case GameMode.Complete:
                case GameMode.Exploration:
                        navBox_Sink.currentState = GameElementStateID.Idle;
                        navBox_Vestibule.currentState = GameElementStateID.Idle;
                        // The reward item is created only when the mode change is flagged as a
                        // transition; without the flag the boxes are reset but no item is created.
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
        }
        
        public override void findItem(Item item)
        {
                base.findItem(item);
                //audio
                if(Kitchen.hotFound == Kitchen.hot.length && PlayHotSound && Save.data.areSoundsON) { GetComponent<AudioSource>().PlayOneShot(AllFoundSound); PlayHotSound = false; }
                // The same latch applies to the hidden-objects list: the sound plays only when the
                // count equals the list length, sounds are on and the latch is still set. Clearing
                // the latch stops later finds from replaying it.
                if(Kitchen.hiddenObjectsFound == Kitchen.hiddenObjects.length && PlayHocSound && Save.data.areSoundsON) { GetComponent<AudioSource>().PlayOneShot(AllFoundSound); PlayHocSound = false; }
        
                switch(gameMode)
                {
                case GameMode.Hot:
                case GameMode.HiddenObjects:
                        break;
                case GameMode.Exploration:
                        // Only the reward prefab opens the exits. A box still Inactive is left as
                        // it is; an Idle one becomes Go.
                        if (item.prefab == itemObtainedOnCompleteHO)
                        {
                                if (navBox_Sink.currentState == GameElementStateID.Idle)
                                        navBox_Sink.currentState = GameElementStateID.Go;
                                if (navBox_Vestibule.currentState == GameElementStateID.Idle)navBox_Vestibule.currentState = GameElementStateID.Go;
                        }
                        break;
                }
        }
        
        public override void Main() {}
}
