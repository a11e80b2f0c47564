/*
 * Shows one tutorial bubble per type, driven by the current profile's saved state: tutoIndex[type]
 * holds the message id to show, or -2 once finished, openTuto[type] requests a showing, and
 * isBigTuto[type] picks the big or small layout. When Update sees a request, it fills the text,
 * zeroes the sprite alphas, places the bubble for its type and id, pushes Navigation back on z and
 * clears the request. OpenPlaneDistance then fades the sprites in, after which a big bubble's text
 * is typed out one character per frame by DisplayText. TutoClose, two levels below, fades the
 * bubble out and queues the next message.
 */
using UnityEngine;

[System.Serializable]
public class TutoBulle : MonoBehaviour
{
    public int type;
    public TUTOOBJECT tutoSmall;
    public TUTOOBJECT tutoBig;

    private Vector3 closePoint;
    private bool tutoSmallActive, tutoBigActive;
    /// <summary>
    /// Shared by all bubbles; set when one opens and cleared by TutoClose after its fade-out.
    /// </summary>
    [System.NonSerialized]
    public static bool existBulle = false;

    /// <summary>
    /// Alpha gained per second during the fade-in, so going from 0 to 1 takes about half a second.
    /// </summary>
    float speed = 2f;
    /// <summary>
    /// True while the fade-in runs; it blocks typing and new requests.
    /// </summary>
    bool open;

    /// <summary>
    /// True while the big bubble's text is being typed out.
    /// </summary>
    bool showText;
    string showString;
    /// <summary>
    /// Index of the next character of showString to append.
    /// </summary>
    int indexString;

    [System.NonSerialized]
    public static GameObject navigation;

    /// <summary>
    /// Half the reference width beyond 1024, used to shift some bubbles sideways on wide screens;
    /// e.g. a width of 1280 gives 128.
    /// </summary>
    float offsetX = 0f;

    // Use this for initialization
    public virtual void Start()
    {
        // A finished tutorial hides this bubble; otherwise the fade and typing state starts
        // cleared.
        if (Save.data.profiles[Save.data.currentProfile].tutoIndex[type] == -2)
            gameObject.SetActive(false);
        else
        {
            open = false;

            showText = false;
            indexString = 0;

            offsetX = (GUIManager.refScreenSize.x <= 1024) ? 0 : (GUIManager.refScreenSize.x - 1024) / 2;
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Nothing runs without a profile index from 0 to 5, or while MenuBoutonOnclick.isPop is
        // set, loading is not over, or Carnet.existCarnet or Girl.existGirl is true.
        if (Save.data.currentProfile < 0 || Save.data.currentProfile > 5 || MenuBoutonOnclick.isPop || !LoadingScreen.loadingOver || Carnet.existCarnet || Girl.existGirl)
            return;

        if (open)
            OpenPlaneDistance();

        // Typing starts only once open is false, so the text appears after the frame has fully
        // faded in.
        if (!open && showText)
            DisplayText();

        // A new request is taken only when no fade or typing is running and the tutorial is not
        // finished.
        if (open || showText || Save.data.profiles[Save.data.currentProfile].tutoIndex[type] == -2)
            return;

        // Type 4 arms itself on the main map once fragmentNum reaches 1 while its index is still
        // -1; the request is picked up in this same frame by the check below.
        if (Save.data.profiles[Save.data.currentProfile].currentScreen == ScreenID.MainMap && type == 4 && Save.data.profiles[Save.data.currentProfile].tutoIndex[4] == -1 && Save.data.profiles[Save.data.currentProfile].fragmentNum >= 1)
        {
            Save.data.profiles[Save.data.currentProfile].openTuto[4] = true;
            Save.data.profiles[Save.data.currentProfile].tutoIndex[4] = 77;
            Save.data.profiles[Save.data.currentProfile].isBigTuto[4] = false;
        }

        if (Save.data.profiles[Save.data.currentProfile].openTuto[type])
        {
            existBulle = true;
            TouchCameraControl.main.CameraReduction();

            navigation = GameObject.Find("Navigation");


            if (navigation)
            {
                int navZ = 150;
                Vector3 navPos = navigation.transform.position;
                navPos.z = navZ;
                navigation.transform.position = navPos;
            }
            // The index doubles as the localization message id.
            int id = Save.data.profiles[Save.data.currentProfile].tutoIndex[type];

            if (Save.data.profiles[Save.data.currentProfile].isBigTuto[type])
            {
                tutoBig.@object.SetActive(true);
                // Big bubbles get their text later from DisplayText, so the label starts empty and
                // fully opaque while the sprites start at 0 for the fade-in.
                showText = true;
                showString = null;
                indexString = 0;
                showString = LocCtrl.i.db.GetMessage(id);
                tutoBig.text.text = string.Empty;

                tutoBig.text.alpha = 1;

                UISprite bgSprite = tutoBig.background.GetComponent(typeof(UISprite)) as UISprite;
                bgSprite.alpha = 0;

                UISprite faceSprite = tutoBig.face.GetComponent(typeof(UISprite)) as UISprite;
                faceSprite.alpha = 0;

                UISprite closeSprite = tutoBig.close.GetComponent(typeof(UISprite)) as UISprite;
                closeSprite.alpha = 0;

                // TutoClose disables this collider on click, so each showing turns it back on.
                tutoBig.close.GetComponent<BoxCollider>().collider.enabled = true;
            }
            else
            {
                tutoSmall.@object.SetActive(true);
                // Small bubbles show the whole text at once and fade it in with the sprites, so
                // its alpha starts at 0.
                tutoSmall.text.text = LocCtrl.i.db.GetMessage(id);

                tutoSmall.text.alpha = 0;

                UISprite bgSprite = tutoSmall.background.GetComponent(typeof(UISprite)) as UISprite;
                bgSprite.alpha = 0;

                UISprite faceSprite = tutoSmall.face.GetComponent(typeof(UISprite)) as UISprite;
                faceSprite.alpha = 0;

                // Zeroes the z component of the face's rotation, so a tilt set by types 1 or 4 on
                // an earlier showing does not carry over.
                tutoSmall.face.transform.rotation = new Quaternion(tutoSmall.face.transform.rotation.x, tutoSmall.face.transform.rotation.y, 0, tutoSmall.face.transform.rotation.w);

                UISprite closeSprite = tutoSmall.close.GetComponent(typeof(UISprite)) as UISprite;
                closeSprite.alpha = 0;

                tutoSmall.close.GetComponent<BoxCollider>().collider.enabled = true;
            }

            // Places the bubble and its face by type and message id; some ids also replace
            // showString with another message on platforms other than the Windows player.
            switch (type)
            {
                case 0:
                    switch (id)
                    {
                        case 58:
                            tutoBig.@object.transform.localPosition = new Vector3(-GUIManager.refScreenSize.x / 2 + 383, 70, 0);
                            tutoBig.face.transform.localPosition = new Vector3(-283, -111, 0);
                            break;
                        case 81:
                            tutoSmall.@object.transform.localPosition = new Vector3(-142, -210, 0);
                            tutoSmall.face.transform.localPosition = new Vector3(-117, -65, 0);
                            break;
                        case 57:
                        case 61:
                            // Ids 57 and 61 share a layout, but only 61 swaps its text.
                            if (id == 61 && Application.platform != RuntimePlatform.WindowsPlayer)
                                showString = LocCtrl.i.db.GetMessage(794);

                            tutoBig.@object.transform.localPosition = new Vector3(25, -163, 0);
                            tutoBig.face.transform.localPosition = new Vector3(-283, -111, 0);
                            break;
                        case 62:
                            if (Application.platform != RuntimePlatform.WindowsPlayer)
                                showString = LocCtrl.i.db.GetMessage(795);

                            tutoBig.@object.transform.localPosition = new Vector3(160, -15, 0);
                            tutoBig.face.transform.localPosition = new Vector3(-180, -111, 0);
                            break;
                    }
                    break;
                case 1:
                    tutoSmall.@object.transform.localPosition = new Vector3(288 + offsetX, 293, 0);
                    tutoSmall.face.transform.localPosition = new Vector3(146, 6, 0);
                    tutoSmall.face.transform.rotation = new Quaternion(tutoSmall.face.transform.rotation.x, tutoSmall.face.transform.rotation.y, 0.98f, tutoSmall.face.transform.rotation.w);
                    break;
                case 2:
                    switch (id)
                    {
                        case 118:
                            // Shifts the whole bubble right by offsetX for this id.
                            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + offsetX, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                            tutoSmall.@object.transform.localPosition = new Vector3(315, -129, 0);
                            tutoSmall.face.transform.localPosition = new Vector3(100, -64, 0);
                            break;
                        case 56:
                            tutoBig.@object.transform.localPosition = new Vector3(150, -87, 0);
                            tutoBig.face.transform.localPosition = new Vector3(275, -111, 0);
                            break;
                        case 55:
                            tutoBig.@object.transform.localPosition = new Vector3(150, -87, 0);
                            tutoBig.face.transform.localPosition = new Vector3(275, -111, 0);
                            break;
                    }
                    break;
                case 3:
                    switch (id)
                    {
                        case 100:
                            // This id shifts the whole bubble left by offsetX instead.
                            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - offsetX, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                            tutoSmall.@object.transform.localPosition = new Vector3(-322, -139, 0);
                            tutoSmall.face.transform.localPosition = new Vector3(-111, -65, 0);
                            break;
                        case 59:
                            tutoBig.@object.transform.localPosition = new Vector3(-152, -94, 0);
                            tutoBig.face.transform.localPosition = new Vector3(-283, -111, 0);
                            break;
                        case 792:
                            //text up
                            tutoBig.text.transform.localPosition = new Vector3(tutoBig.text.transform.localPosition.x, tutoBig.text.transform.localPosition.y + 10, tutoBig.text.transform.localPosition.z);
                            tutoBig.@object.transform.localPosition = new Vector3(-152, -94, 0);
                            tutoBig.face.transform.localPosition = new Vector3(-283, -111, 0);
                            break;
                        case 793:
                            //text down
                            tutoBig.text.transform.localPosition = new Vector3(tutoBig.text.transform.localPosition.x, tutoBig.text.transform.localPosition.y - 10, tutoBig.text.transform.localPosition.z);
                            tutoBig.@object.transform.localPosition = new Vector3(-152, -94, 0);
                            tutoBig.face.transform.localPosition = new Vector3(-283, -111, 0);
                            break;
                    }
                    break;
                case 4:
                    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + offsetX, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                    tutoSmall.@object.transform.localPosition = new Vector3(184, 334, 0);
                    tutoSmall.face.transform.localPosition = new Vector3(146, 4, 0);
                    tutoSmall.face.transform.rotation = new Quaternion(tutoSmall.face.transform.rotation.x, tutoSmall.face.transform.rotation.y, 0.98f, tutoSmall.face.transform.rotation.w);
                    break;
                case 5:
                    // Off the Windows player the text is swapped; on it, the label is moved to x
                    // -295 instead.
                    if (Application.platform != RuntimePlatform.WindowsPlayer)
                        showString = LocCtrl.i.db.GetMessage(797);
                    else
                        tutoBig.text.gameObject.transform.localPosition = new Vector3(-295,tutoBig.text.gameObject.transform.localPosition.y, tutoBig.text.gameObject.transform.localPosition.z);

                    tutoBig.@object.transform.localPosition = new Vector3(25, -163, 0);
                    tutoBig.face.transform.localPosition = new Vector3(-283, -111, 0);
                    break;
                case 6:
                    if (Application.platform != RuntimePlatform.WindowsPlayer)
                        showString = LocCtrl.i.db.GetMessage(796);

                    tutoBig.@object.transform.localPosition = new Vector3(43, -199, 0);
                    tutoBig.face.transform.localPosition = new Vector3(275, -111, 0);

                    break;
                case 7:
                    switch (id)
                    {
                        case 60:
                        case 798:
                        case 820:
                            tutoBig.@object.transform.localPosition = new Vector3(-2, -150, 0);
                            tutoBig.face.transform.localPosition = new Vector3(-283, -111, 0);
                            break;
                    }
                    break;
            }

            // open starts the fade-in on the next frame, and clearing openTuto means each request
            // is handled once.
            open = true;
            Save.data.profiles[Save.data.currentProfile].openTuto[type] = false;
        }
    }

    /// <summary>
    /// Raises each sprite's alpha by speed * deltaTime per frame until the background reaches 1; at
    /// 60 fps each frame adds about 0.033, so about 30 frames. Only small bubbles fade their text,
    /// since big ones keep it opaque for typing. When the fade is done, open goes false and Update
    /// may start DisplayText.
    /// </summary>
    public virtual void OpenPlaneDistance()
    {
        bool isBigTuto = Save.data.profiles[Save.data.currentProfile].isBigTuto[type];

        // The layout is picked again each frame from isBigTuto.
        UISprite background = (isBigTuto) ? tutoBig.background.GetComponent(typeof(UISprite)) as UISprite : tutoSmall.background.GetComponent(typeof(UISprite)) as UISprite;
        UISprite face = (isBigTuto) ? tutoBig.face.GetComponent(typeof(UISprite)) as UISprite : tutoSmall.face.GetComponent(typeof(UISprite)) as UISprite;
        UISprite close = (isBigTuto) ? tutoBig.close.GetComponent(typeof(UISprite)) as UISprite : tutoSmall.close.GetComponent(typeof(UISprite)) as UISprite;

        if (background.color.a < 1)
        {
            background.alpha += speed * Time.deltaTime;
            face.alpha += speed * Time.deltaTime;
            close.alpha += speed * Time.deltaTime;

            if (!isBigTuto)
                tutoSmall.text.alpha += speed * Time.deltaTime;
        }
        else
            open = false;
    }

    public virtual void DisplayText()
    {
        // Releasing the left mouse button shows the whole message at once and ends typing.
        if (Input.GetMouseButtonUp(0))
        {
            tutoBig.text.text = showString;
            showText = false;
        }
        else
        {
            // One character per frame, so a 120-character message takes 120 frames, two seconds at
            // 60 fps.
            if (indexString < showString.Length)
            {
                tutoBig.text.text += showString[indexString];
                indexString++;
            }
            else
            {
                showString = null;
                showText = false;
                indexString = 0;
            }
        }
    }

    public virtual void Main()
    {
    }
}
