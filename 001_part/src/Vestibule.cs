/*
 * A game screen whose layout comes from the current save profile. In Start, isLightUp chooses
 * between the dark, entrance-only layout and the lit one, and isOpenPorte chooses between the
 * porteF and porteO doors and enables the living-room nav box. changeGameMode disables the four
 * nav boxes during searches and re-enables them afterwards, highlighting the door and the page
 * while they are still pending. On hover, scriptedEvents opens the door with the required item,
 * setting temp so that Update cross-fades porteF into porteO; with empty hands it takes the page
 * into Carnet. findItem plays each all-found sound at most once and moves idle nav boxes to Go.
 */
using System;

[System.Serializable]
public class Vestibule
    : GameScreen
{
    public GameElement NavBox_Entrance;
    public GameElement NavBox_Kitchen;
    public GameElement NavBox_Livingroom;
    public GameElement NavBox_Stairs;
    public GameElement porteF;
    public GameElement porteO;

    public GameElement page;
    public GameElement lights;

    public UnityEngine.GameObject goPage;

    public UnityEngine.GameObject ThisHocNode;
    public UnityEngine.GameObject ThisHotNode;
    public UnityEngine.GameObject ThisothersNode;

    public UnityEngine.GameObject Thisnavigation_Entrance;
    public UnityEngine.GameObject Thisnavigation_Livingroom;
    public UnityEngine.GameObject Thisnavigation_Kitchen;
    public UnityEngine.GameObject Thisnavigation_Stairs;
    public UnityEngine.GameObject Black_Sprite;

    public GameElement uptext;

    public UnityEngine.GameObject porteOObject;
    public UnityEngine.GameObject porteFObject;
    public UnityEngine.GameObject pageObject;

    public UnityEngine.AudioClip OpenWoodDoor;
    public UnityEngine.AudioClip AllFoundSound;

    /// <summary>
    /// Set true in Start and cleared once findItem plays the matching all-found sound, so each
    /// sound plays at most once per screen start.
    /// </summary>
    public bool PlayHotSound;
    public bool PlayHocSound;
    /// <summary>
    /// Set when the door is opened in scriptedEvents; while it is true, Update advances the door
    /// cross-fade by one step each frame.
    /// </summary>
    private bool temp = false;
    /// <summary>
    /// Alpha counters in hundredths: tempNumF counts down from 100 and tempNumO counts up from 0,
    /// one step per frame. After 101 frames they reach -1 and 101, with 0 and 1 as the last alphas
    /// drawn, and Update resets them.
    /// </summary>
    private int tempNumF = 100;
    private int tempNumO = 0;

    UnityEngine.GameObject GuiObj;

    public Vestibule()
    {
        
    }

    public override void Start()
    {
        base.Start();
        PlayHotSound = true;
        PlayHocSound = true;

        // Lights off: only the entrance navigation stays active, ThisHocNode, ThisHotNode and
        // ThisothersNode are hidden, and the entrance nav box goes straight to Go.
        if (!Save.data.profiles[Save.data.currentProfile].isLightUp)
        {
            Thisnavigation_Entrance.SetActive(true);
            ThisHocNode.SetActive(false);
            ThisHotNode.SetActive(false);
            ThisothersNode.SetActive(false);
            NavBox_Entrance.currentState = GameElementStateID.Go;
        }
        else
        {
            Black_Sprite.SetActive(false);
            lights.gameObject.SetActive(false);
        }

        // Door already opened in this profile: porteO is shown, porteFObject is hidden, and the
        // living-room nav box moves to z = -30, the same depth set when the door is opened in
        // scriptedEvents.
        if (Save.data.profiles[Save.data.currentProfile].isOpenPorte)
        {
            porteO.gameObject.GetComponent<exSprite>().color = new UnityEngine.Color(1, 1, 1, 255);
            porteFObject.SetActive(false);
            var navPos = NavBox_Livingroom.gameObject.transform.position;
            navPos.z = -30;
            NavBox_Livingroom.gameObject.transform.position = navPos;
        }
        else
        {
            // Door still closed: the living-room nav box stays disabled until scriptedEvents
            // enables it on a successful opening.
            NavBox_Livingroom.gameObject.SetActive(false);
        }

        if (Carnet.pageStatus[page.geName])
            pageObject.SetActive(false);

        // goPage stays hidden until the page is taken in scriptedEvents.
        goPage.SetActive(false);

    }

    public override void Update()
    {
        // This runs before the fade step. While porteF is active it keeps porteO transparent,
        // except for the alpha the fade sets later in the same frame.
        if (porteF.gameObject.activeSelf)
            porteO.gameObject.GetComponent<exSprite>().color = new UnityEngine.Color(1, 1, 1, 0);

        if (temp)
        {
            porteF.gameObject.GetComponent<exSprite>().color = new UnityEngine.Color(1, 1, 1, (float)(tempNumF--) / 100);
            porteO.gameObject.GetComponent<exSprite>().color = new UnityEngine.Color(1, 1, 1, (float)(tempNumO++) / 100);
        }

        // When the fade ends, porteF is deactivated, which stops the check at the top of Update
        // from hiding porteO. The counters are also reset for any later fade.
        if (tempNumF < 0 && tempNumO > 100)
        {
            temp = false;
            porteF.gameObject.SetActive(false);
            tempNumF = 100;
            tempNumO = 0;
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
            // During Hot and HiddenObjects modes, all four nav boxes are set Inactive.
            case GameMode.Hot:
                NavBox_Entrance.currentState = GameElementStateID.Inactive;
                NavBox_Kitchen.currentState = GameElementStateID.Inactive;
                NavBox_Livingroom.currentState = GameElementStateID.Inactive;
                NavBox_Stairs.currentState = GameElementStateID.Inactive;
                break;
            case GameMode.HiddenObjects:
                NavBox_Entrance.currentState = GameElementStateID.Inactive;
                NavBox_Kitchen.currentState = GameElementStateID.Inactive;
                NavBox_Livingroom.currentState = GameElementStateID.Inactive;
                NavBox_Stairs.currentState = GameElementStateID.Inactive;
                break;
            // Complete shares the Exploration branch, so all nav boxes return to Idle in both
            // modes.
            case GameMode.Complete:
            case GameMode.Exploration:
                NavBox_Entrance.currentState = GameElementStateID.Idle;
                NavBox_Kitchen.currentState = GameElementStateID.Idle;
                NavBox_Livingroom.currentState = GameElementStateID.Idle;
                NavBox_Stairs.currentState = GameElementStateID.Idle;
                // While the profile still has the door closed, porteF gets highlight 2 and the
                // returned highlight object ends at local x = -5.
                if (!Save.data.profiles[Save.data.currentProfile].isOpenPorte)
                {
                    var item = porteF.highlight(2);
                    var pos = item.transform.localPosition;
                    pos.x = -24.5f;
                    item.transform.localPosition = pos;

                    int tempX = -5;
                    var pos1 = item.transform.localPosition;

                    pos1.x = tempX;
                    item.transform.localPosition = pos1;
                }
                if (!Carnet.pageStatus[page.geName])
                    page.highlight(3);
                // When the mode change is a transition, the completion item is created from the
                // inherited itemObtained fields.
                if (transition)
                    Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
                break;
            default:
                break;
        }
    }

    public override void scriptedEvents(GameElement ge, bool mouseOver)
    {
        base.scriptedEvents(ge, mouseOver);
        if (mouseOver)
        {
            if (ge == porteF)
            {
                // In Exploration, hovering puts porteF back to Idle so the item check below can
                // run.
                if (gameMode == GameMode.Exploration && porteF.currentState != GameElementStateID.Idle)
                    porteF.currentState = GameElementStateID.Idle;

                // An item in hand is tried on the door only while the profile still has it closed.
                // It matches when its prefab equals the item required by porteF's first state.
                if (porteF.currentState == GameElementStateID.Idle && Item.inHand && !Save.data.profiles[Save.data.currentProfile].isOpenPorte)
                {
                    if (Item.inHand.prefab == porteF.state[0].itemRequired)
                    {
                        porteF.currentState = GameElementStateID.Open;
                        NavBox_Livingroom.gameObject.SetActive(true);

                        if (UnityEngine.GameObject.Find("Vestibule-Others/porteF/Prrticle_lightTip_1(Clone)") != null)
                            UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Vestibule-Others/porteF/Prrticle_lightTip_1(Clone)"));

                        // Saved in the profile so that Start shows the open door on later visits.
                        Save.data.profiles[Save.data.currentProfile].isOpenPorte = true;
                        
                        if (porteF.currentState == GameElementStateID.Open && Save.data.areSoundsON == true)
                            this.audio.PlayOneShot(OpenWoodDoor);

                        // The item is removed from the inventory before it is destroyed and
                        // Item.inHand is cleared, because both of those steps read Item.inHand.
                        Inventory.main.removeItem(Item.inHand);

                        Item.inHand.destroy();
                        Item.inHand = null;
                        // Starts the porteF-to-porteO cross-fade that Update runs.
                        temp = true;
                        var navPos = NavBox_Livingroom.gameObject.transform.position;
                        navPos.z = -30;
                        NavBox_Livingroom.gameObject.transform.position = navPos;
                        GameElement.showTopTextType = (int)GameElement.showType.NotShow;

                        // The navigation trigger is placed at the NavBox_Livingroom child of the
                        // current screen's navigation node, which is looked up by that name.
                        ToolNavTriger.instance.Create(Orientation.moveRight, ScreenManager.currentScreen.navigationNode.transform.FindChild("NavBox_Livingroom").transform.position);
                        ScreenManager.main.SetGameModeComplete();
                    }
                    else
                    {
                        GameElement.showTopTextType = (int)GameElement.showType.WrongItemType;
                    }
                }
                else if (porteF.currentState == GameElementStateID.Idle && HUDTool.ToolInHand && !Save.data.profiles[Save.data.currentProfile].isOpenPorte)
                {
                    GameElement.showTopTextType = (int)GameElement.showType.WrongItemType;
                }
                else
                {
                    GameElement.showTopTextType = (int)GameElement.showType.Nothing;
                }

                if (gameMode == GameMode.Exploration)
                    porteF.showTopText();
            }
            else if (ge == page)
            {
                // In Exploration, a page that is neither Taken nor CanTake becomes CanTake on
                // hover.
                if (gameMode == GameMode.Exploration && page.currentState != GameElementStateID.Taken && page.currentState != GameElementStateID.CanTake)
                    page.currentState = GameElementStateID.CanTake;

                // The page is taken only with empty hands (no item and no tool), in the CanTake
                // state, and while it is not yet recorded in Carnet.pageStatus.
                if (Item.inHand == null && HUDTool.ToolInHand == null && page.currentState == GameElementStateID.CanTake && !Carnet.pageStatus[page.geName])
                {
                    GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
                    page.currentState = GameElementStateID.Taken;

                    if (UnityEngine.GameObject.Find("Vestibule-Others/page/Prrticle_lightTip_2(Clone)") != null)
                        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Vestibule-Others/page/Prrticle_lightTip_2(Clone)"));

                    // The page sprite is made transparent instead of being deactivated.
                    var tempColor = page.gameObject.GetComponent<exSprite>().color;
                    tempColor.a = 0;
                    page.gameObject.GetComponent<exSprite>().color = tempColor;
                    Carnet.geName = page.geName;
                    Carnet.existCarnet = true;
                    Carnet.main.SetCarnetData();

                    ScreenManager.main.SetGameModeComplete();

                    goPage.SetActive(true);
                    (goPage.GetComponent(typeof(Item)) as Item).myParticle();
                    (goPage.GetComponent(typeof(Item)) as Item).othersMove(true);
                }
            }
            else if (ge == lights)
            {
                GameElement.showTopTextType = (int)GameElement.showType.Nothing;
                lights.showTopText();
            }
        }
    }

    public override void findItem(Item item)
    {
        base.findItem(item);

        // Hot items sound when hotFound reaches hot.length, and hidden objects when
        // hiddenObjectsFound reaches hiddenObjects.length; both require sounds to be on.
        if (hotFound == hot.length && PlayHotSound == true && Save.data.areSoundsON == true)
        {
            this.audio.PlayOneShot(AllFoundSound);
            PlayHotSound = false;
        }

        if (hiddenObjectsFound == hiddenObjects.length && PlayHocSound == true && Save.data.areSoundsON == true)
        {
            this.audio.PlayOneShot(AllFoundSound);
            PlayHocSound = false;
        }

        // In Exploration, finding the completion item moves each Idle nav box to Go, and boxes in
        // any other state are left unchanged.
        switch (gameMode)
        {
            case GameMode.Exploration:
                if (item.prefab == itemObtainedOnCompleteHO && NavBox_Entrance.currentState == GameElementStateID.Idle)
                    NavBox_Entrance.currentState = GameElementStateID.Go;
                if (item.prefab == itemObtainedOnCompleteHO && NavBox_Kitchen.currentState == GameElementStateID.Idle)
                    NavBox_Kitchen.currentState = GameElementStateID.Go;
                if (item.prefab == itemObtainedOnCompleteHO && NavBox_Livingroom.currentState == GameElementStateID.Idle)
                    NavBox_Livingroom.currentState = GameElementStateID.Go;
                if (item.prefab == itemObtainedOnCompleteHO && NavBox_Stairs.currentState == GameElementStateID.Idle)
                    NavBox_Stairs.currentState = GameElementStateID.Go;
                break;
            default:
                break;
        }
    }

    public override void Main()
    {
    }


}
