using UnityEngine;

/// <summary>
/// Added by a game element's state change (GameElementState.scriptOnChange). Once started, it has
/// the current screen run its start function, then its complete function.
/// </summary>
public class GEBehaviour : MonoBehaviour
{
	public GameObject target;
	public string functionOnStart;
	public string parametersOnStart;
	public string functionOnComplete;
	public string parametersOnComplete;

	public virtual void Start()
	{
		GameElement ge = target.GetComponent<GameElement>();
		if (!string.IsNullOrEmpty(functionOnStart))
			ge.callFunction(functionOnStart);
		if (!string.IsNullOrEmpty(functionOnComplete))
			ge.callFunction(functionOnComplete);
	}
}
