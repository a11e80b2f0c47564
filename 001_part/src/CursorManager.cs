using UnityEngine;

/// <summary>
/// The cursor of the game shell; the pointer on a touch screen needs no behaviour of its own.
/// </summary>
public class CursorManager : MonoBehaviour
{
}
