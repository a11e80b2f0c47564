/*
 * Deactivates its own game object on Start when the current save profile's isLightUp flag is set.
 */
using System;

[System.Serializable]
public class NavToEntrance
    : UnityEngine.MonoBehaviour
{
    public NavToEntrance()
    {

    }

    public virtual void Start()
    {
        if (Save.data.profiles[Save.data.currentProfile].isLightUp)
            gameObject.SetActive(false);
    }

    public virtual void Main()
    {

    }

}
