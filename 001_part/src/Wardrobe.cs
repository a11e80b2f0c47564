/*
 * A game screen with one nav box to the attic and a collectible page. Start hides goPage, and also
 * pageObject when Carnet.pageStatus already records the page. changeGameMode sets the nav box
 * Inactive during searches and Idle in Exploration or Complete. On hover with empty hands,
 * scriptedEvents takes the page into Carnet and completes the mode. findItem plays the all-found
 * sound once and moves the idle nav box to Go when the completion item is found.
 */
using System;

[System.Serializable]
public class Wardrobe
    : GameScreen
{
    public GameElement NavBox_Attic;
    public GameElement page;

    public UnityEngine.GameObject goPage;
    public UnityEngine.GameObject pageObject;

    public UnityEngine.AudioClip AllFoundSound;
    public bool PlayHocSound;

    public Wardrobe()
    {
        
    }

    public override void Start()
    {
        base.Start();
        // Reset on each start so that findItem can play the all-found sound once.
        PlayHocSound = true;

        goPage.SetActive(false);

        if (Carnet.pageStatus[page.geName])
            pageObject.SetActive(false);
    }

    public override void Update()
    {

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
                NavBox_Attic.currentState = GameElementStateID.Inactive;
                break;
            case GameMode.HiddenObjects:
                NavBox_Attic.currentState = GameElementStateID.Inactive;
                break;
            case GameMode.Complete:
            case GameMode.Exploration:
                NavBox_Attic.currentState = GameElementStateID.Idle;
                // The page keeps highlight 2 only while it is not yet recorded in
                // Carnet.pageStatus.
                if (!Carnet.pageStatus[page.geName])
                    page.highlight(2);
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
            if (ge == page)
            {
                if (gameMode == GameMode.Exploration && page.currentState != GameElementStateID.Taken && page.currentState != GameElementStateID.CanTake)
                    page.currentState = GameElementStateID.CanTake;

                // Taking the page requires empty hands, the CanTake state and no Carnet record for
                // this page.
                if (Item.inHand == null && HUDTool.ToolInHand == null && page.currentState == GameElementStateID.CanTake && !Carnet.pageStatus[page.geName])
                {
                    GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
                    page.currentState = GameElementStateID.Taken;

                    if (UnityEngine.GameObject.Find("Wardrobe-Others/Wardrobe-Page/Prrticle_lightTip_1(Clone)") != null)
                        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Wardrobe-Others/Wardrobe-Page/Prrticle_lightTip_1(Clone)"));

                    // The page sprite is made transparent, and goPage is then shown with its Item
                    // component's particle and othersMove(true) started.
                    var tempColor = page.gameObject.GetComponent<exSprite>().color;
                    tempColor.a = 0;
                    page.gameObject.GetComponent<exSprite>().color = tempColor;
                    Carnet.geName = page.geName;
                    Carnet.existCarnet = true;
                    Carnet.main.SetCarnetData();

                    // After the page is recorded, the screen switches to complete mode.
                    ScreenManager.main.SetGameModeComplete();

                    goPage.SetActive(true);
                    (goPage.GetComponent(typeof(Item)) as Item).myParticle();
                    (goPage.GetComponent(typeof(Item)) as Item).othersMove(true);
                }
            }
        }

        // This runs on every scriptedEvents call, whether hovered or not and for any element. In
        // Exploration it returns the page to CanTake unless the page is already Taken.
        if (gameMode == GameMode.Exploration && page.currentState != GameElementStateID.Taken)
            page.currentState = GameElementStateID.CanTake;
    }

    public override void findItem(Item item)
    {
        base.findItem(item);

        // PlayHocSound limits this sound to one play per screen start, and it plays only with
        // sounds on.
        if (hiddenObjectsFound == hiddenObjects.length && PlayHocSound == true && Save.data.areSoundsON == true)
        {
            this.audio.PlayOneShot(AllFoundSound);
            PlayHocSound = false;
        }

        switch (gameMode)
        {
            case GameMode.Exploration:
                // In Exploration, finding the completion item moves an Idle attic nav box to Go.
                if (item.prefab == itemObtainedOnCompleteHO && NavBox_Attic.currentState == GameElementStateID.Idle)
                    NavBox_Attic.currentState = GameElementStateID.Go;
                break;
        }
    }

    public override void Main()
    {

    }
}
