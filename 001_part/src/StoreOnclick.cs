/*
 * Shows a store entry as bought when Save.data.Products[type] is true, otherwise keeps it
 * clickable; a click records type in the static choose and opens the popup.
 */
using UnityEngine;

[System.Serializable]
public class StoreOnclick : MonoBehaviour
{

    public int type;
    public GameObject popup;

    [System.NonSerialized]
    public static int choose = -1;

	public GameObject spriteCheck;

    // Use this for initialization
    public virtual void Start()
    {
		spriteCheck.SetActive(Save.data.Products[type]);
		gameObject.SetActive (!Save.data.Products [type]);
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }


    public virtual void OnClick()
    {
        // Ignoring clicks while the popup is open keeps choose from changing under it.
        if (!popup.activeSelf)
        {            
            choose = type;
            popup.SetActive(true);
        }
    }

    public virtual void Main()
    {
    }
}
