/*
 * A game screen with one nav box to the glass roof and a collectible Watering_PlumeBleue element,
 * whose taken state is kept in slot 1 of the profile's plumeNum. Start hides the element if that
 * slot is already set. changeGameMode makes the element CanTake in Exploration. Hovering it while
 * CanTake marks it Taken, hides it, saves the slot, increments getPlumeNum and completes the mode.
 * Update plays the all-found sound once all hidden objects are found, and findItem moves the idle
 * nav box to Go when the completion item is found.
 */
using System;

[System.Serializable]
public class Watering
    : GameScreen
{
    public GameElement navBox_GlassRoof;
    public GameElement Watering_PlumeBleue;

    public UnityEngine.AudioClip AllFoundSound;
    public bool PlayHocSound;

    public Watering()
    {
        
    }

    public override void Start()
    {
        base.Start();
        // Reset on each start so that Update plays the all-found sound only once.
        PlayHocSound = true;

        if (Save.data.profiles[Save.data.currentProfile].plumeNum[1])
            Watering_PlumeBleue.gameObject.SetActive(false);
    }

    public override void Update()
    {
        // This is checked every frame rather than in findItem, and PlayHocSound stops it from
        // repeating once the sound has played.
        if (hiddenObjectsFound == hiddenObjects.length && PlayHocSound == true && Save.data.areSoundsON == true)
        {
            this.audio.PlayOneShot(AllFoundSound);
            PlayHocSound = false;
        }
    }

    public override void changeGameMode(GameMode gm, bool transition)
    {
        base.changeGameMode(gm, transition);

        switch (gm)
        {
            case GameMode.None:
                break;
            case GameMode.Map:
                break;
            case GameMode.Hot:
                // During Hot and HiddenObjects modes, the glass-roof nav box is set Inactive.
                navBox_GlassRoof.currentState = GameElementStateID.Inactive;
                break;
            case GameMode.HiddenObjects:
                navBox_GlassRoof.currentState = GameElementStateID.Inactive;
                break;
            case GameMode.Complete:
            case GameMode.Exploration:
                navBox_GlassRoof.currentState = GameElementStateID.Idle;
                // The highlight and CanTake apply only while plumeNum[1] is unset. CanTake is set
                // only from the Empty state and tests the gameMode field rather than gm.
                if (!Save.data.profiles[Save.data.currentProfile].plumeNum[1])
                    Watering_PlumeBleue.highlight(2);
                if (gameMode == GameMode.Exploration && !Save.data.profiles[Save.data.currentProfile].plumeNum[1] && Watering_PlumeBleue.currentState == GameElementStateID.Empty)
                    Watering_PlumeBleue.currentState = GameElementStateID.CanTake;
                // On a transition, the completion item is created from the inherited itemObtained
                // fields.
                if (transition)
                    Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
                break;
        }
    }

    public override void scriptedEvents(GameElement ge, bool mouseOver)
    {
        base.scriptedEvents(ge, mouseOver);
        if (mouseOver)
        {
            if (ge == Watering_PlumeBleue)
            {
                // The plumeNum[1] check keeps getPlumeNum from being incremented twice for the
                // same element.
                if (Watering_PlumeBleue.currentState == GameElementStateID.CanTake && !Save.data.profiles[Save.data.currentProfile].plumeNum[1])
                {
                    Watering_PlumeBleue.currentState = GameElementStateID.Taken;

                    if (UnityEngine.GameObject.Find("Watering-Others/Watering_PlumeBleue/Prrticle_lightTip_1(Clone)") != null)
                        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Watering-Others/Watering_PlumeBleue/Prrticle_lightTip_1(Clone)"));

                    // The element is deactivated, and its top text is shown with type Nothing.
                    Watering_PlumeBleue.gameObject.SetActive(false);
                    GameElement.showTopTextType = (int)GameElement.showType.Nothing;

                    Watering_PlumeBleue.showTopText();

                    Save.data.profiles[Save.data.currentProfile].plumeNum[1] = true;
                    Save.data.profiles[Save.data.currentProfile].getPlumeNum += 1;

                    // Once the collectible is saved, the screen switches to complete mode.
                    ScreenManager.main.SetGameModeComplete();
                }
            }
        }
    }

    public override void findItem(Item item)
    {
        base.findItem(item);

        switch (gameMode)
        {
            case GameMode.Exploration:
                // In Exploration, the completion item moves an Idle glass-roof nav box to Go.
                if (item.prefab == itemObtainedOnCompleteHO && navBox_GlassRoof.currentState == GameElementStateID.Idle)
                    navBox_GlassRoof.currentState = GameElementStateID.Go;
                break;
        }
    }

    public override void Main()
    {

    }
}
