/*
 * Closes a tutorial bubble and advances its tutorial. A click disables the collider, moves
 * TutoBulle.navigation back to z -30, and marks the tutorial finished (-2) if its current id
 * equals endIds for its type. Update then fades the sprites and label out; when that is done it
 * clears TutoBulle.existBulle and either hides the whole bubble or queues the next message of a
 * sequence and hides only the current layout.
 */
using UnityEngine;

[System.Serializable]
public class TutoClose : MonoBehaviour
{
    public GameObject background;
    public GameObject face;
    public UILabel label;

    /// <summary>
    /// Read from the TutoBulle two levels up on each enable; it indexes endIds and the profile
    /// arrays.
    /// </summary>
    int type;

    bool close;
    float speed = 2f;

    /// <summary>
    /// Final message id for each type from 0 to 7; a click while the type's index holds it finishes
    /// that tutorial.
    /// </summary>
    [System.NonSerialized]
    public static int[] endIds = { 62, 87, 55, 793, 77, 64, 63, 820 };

    // Use this for initialization
    public virtual void Start()
    {
    }

    public virtual void OnEnable()
    {
        // Assumes this button sits two levels below its TutoBulle.
        type = (transform.parent.gameObject.transform.parent.GetComponent(typeof(TutoBulle)) as TutoBulle).type;
        gameObject.collider.enabled = true;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // The fade also runs without a click while MenuBoutonOnclick.isPop is set.
        if (close || MenuBoutonOnclick.isPop)
            ClosePlaneDistance();
    }

    public virtual void OnClick()
    {
        if (!close)
        {
            close = true;
            // Stops repeat clicks during the fade; TutoBulle turns it back on for the next
            // showing.
            gameObject.collider.enabled = false;

            
            if(TutoBulle.navigation)
            {
                int navZ = -30;
                Vector3 navPos = TutoBulle.navigation.transform.position;
                navPos.z = navZ;
                TutoBulle.navigation.transform.position = navPos;
            }

            // Decided before the fade so that ClosePlaneDistance sees -2 and hides the whole
            // bubble.
            if (Save.data.profiles[Save.data.currentProfile].tutoIndex[type] == endIds[type])
                Save.data.profiles[Save.data.currentProfile].tutoIndex[type] = -2;
        }
    }

    public virtual void ClosePlaneDistance()
    {
        UISprite backgroundSprite = background.GetComponent(typeof(UISprite)) as UISprite;
        UISprite faceSprite = face.GetComponent(typeof(UISprite)) as UISprite;
        UISprite closeSprite = gameObject.GetComponent(typeof(UISprite)) as UISprite;

        // Sprites lose 3 alpha per second and the label 6, so a background at 1 is gone in about a
        // third of a second.
        if (backgroundSprite.color.a > 0)
        {
            //Fermer
            backgroundSprite.alpha -= speed * Time.deltaTime * 1.5f;
            faceSprite.alpha -= speed * Time.deltaTime * 1.5f;
            label.alpha -= speed * Time.deltaTime * 3;
            closeSprite.alpha -= speed * Time.deltaTime * 1.5f;
        }
        else
        {
            close = false;

            TutoBulle.existBulle = false;

            if (Save.data.profiles[Save.data.currentProfile].tutoIndex[type] == -2)
                transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
            else
            {
                int id = Save.data.profiles[Save.data.currentProfile].tutoIndex[type];

                // Type 0 steps 81 to 57, 57 to 61, and 61 to 62, which is endIds[0].
                if (type == 0 && (id == 81 || id == 57 || id == 61))
                {
                    Save.data.profiles[Save.data.currentProfile].openTuto[type] = true;
                    Save.data.profiles[Save.data.currentProfile].tutoIndex[type] = (id == 57) ? 61 : ((id == 61) ? 62 : 57);
                    Save.data.profiles[Save.data.currentProfile].isBigTuto[type] = true;
                }
                else if (type == 2 && id == 118)
                {
                    Save.data.profiles[Save.data.currentProfile].openTuto[type] = true;
                    Save.data.profiles[Save.data.currentProfile].tutoIndex[type] = 56;
                    Save.data.profiles[Save.data.currentProfile].isBigTuto[type] = true;
                }
                else if (type == 3 && (id == 100 || id == 59 || id == 792))
                {
                    Save.data.profiles[Save.data.currentProfile].openTuto[type] = true;
                    Save.data.profiles[Save.data.currentProfile].isBigTuto[type] = true;
                    // Type 3 steps 100 to 59, 59 to 792, and 792 to 793.
                    Save.data.profiles[Save.data.currentProfile].tutoIndex[type] = (id == 100) ? 59 : ((id == 792) ? 793 : 792);
                }
                else if(type == 7 && (id == 60 || id == 798))
                {
                    Save.data.profiles[Save.data.currentProfile].openTuto[type] = true;
                    Save.data.profiles[Save.data.currentProfile].isBigTuto[type] = true;
                    // Type 7 steps 60 to 798, then 798 to 820.
                    Save.data.profiles[Save.data.currentProfile].tutoIndex[type] = (id == 60) ? 798 : (id == 798) ? 820 : 820;
                }

                // Only this layout is hidden; the TutoBulle stays active so its Update picks up
                // the queued request.
                transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Finishes tutorial t only when it is this button's type and its index is currently id; any
    /// other call changes nothing.
    /// </summary>
    public virtual void TutoEnd(int t, int id)
    {
        if (type == t && Save.data.profiles[Save.data.currentProfile].tutoIndex[type] == id)
            Save.data.profiles[Save.data.currentProfile].tutoIndex[type] = -2;
    }

    public virtual void Main()
    {
    }
}
