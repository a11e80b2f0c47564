/*
 * Guards against click spamming in Hot and HiddenObjects modes. Left-button releases during normal
 * play are counted, and five or more within a three-second window lock GUI input for six seconds,
 * show a message and activate tem. Other modes cancel any lockout, and nothing runs once
 * Save.data.Products[3] is set.
 */
using System;
using UnityEngine;

[Serializable]
public class InputDetection : MonoBehaviour
{
	/// <summary>
	/// Window and lockout lengths are in seconds, compared against Time.time.
	/// </summary>
	public InputDetection()
	{
		this.timeInterval = 3;
		this.countThreshold = 5;
		this.pulishTime = 6;
	}

	private int timeInterval;

	private int countThreshold;

	private int pulishTime;

	[NonSerialized]
	public static InputDetection instance;

	private int _InvalidClickCount;

	private bool _IsInPunishment;

	private float _Ticker;

	public GameObject tem;

	/// <summary>
	/// Ignored during a lockout, because _Ticker is then timing the lockout itself.
	/// </summary>
	public void ResetClickCount()
	{
		if (!this._IsInPunishment)
		{
			this._InvalidClickCount = 0;
			this._Ticker = Time.time;
		}
	}

	public void InvalidClick()
	{
		if (!this._IsInPunishment)
		{
			this._InvalidClickCount++;
		}
	}

	public void Awake()
	{
		// The localization database is loaded here because StartPunishment reads its message from
		// it.
		LocCtrl.i.LoadDB();
		InputDetection.instance = this;
		this.ResetClickCount();
	}

	public void Update()
	{
		bool flag = true;
		if (Save.data.Products[3])
		{
			return;
		}
		if (ScreenManager.currentScreen && ScreenManager.currentScreen.gameMode != GameMode.Hot && ScreenManager.currentScreen.gameMode != GameMode.HiddenObjects)
		{
			if (this._IsInPunishment == flag)
			{
				this._IsInPunishment = false;
			}
			if (!GUIManager.inputActive)
			{
				GUIManager.inputActive = true;
			}
		}
		else
		{
			// Clicks count only when no overlay, movie, zoom, loading or popup is active;
			// successful inventory clicks call ResetClickCount to clear the count.
			if (!Girl.existGirl && !TutoBulle.existBulle && !Carnet.existCarnet && !MainGate.moviePlay && !TouchCameraControl.beScaled)
			{
				if (LoadingScreen.loadingOver)
				{
					if (!MenuBoutonOnclick.isPop)
					{
						if (Input.GetMouseButtonUp(0))
						{
							this.InvalidClick();
						}
					}
				}
			}
			if (!this._IsInPunishment)
			{
				// With clicks at 0.5 to 2.5 seconds, five arrive before the window closes at 3
				// seconds, so a later frame starts the lockout. Fewer clicks are dropped when the
				// window resets.
				if (!(Time.time - this._Ticker < (float)this.timeInterval))
				{
					this.ResetClickCount();
				}
				else if (this._InvalidClickCount >= this.countThreshold)
				{
					this.StartPunishment();
				}
			}
			else if (!(Time.time - this._Ticker < (float)this.pulishTime))
			{
				// After six seconds the lockout ends and a fresh counting window begins.
				this.ResetClickCount();
				GUIManager.inputActive = true;
				this._IsInPunishment = false;
			}
		}
	}

	public void StartPunishment()
	{
		GUIManager.main.displayTopText(LocCtrl.i.db.GetMessage(119));
		GUIManager.inputActive = false;
		this._IsInPunishment = true;
		this._Ticker = Time.time;
		this.tem.SetActive(true);
	}

	public void Main()
	{
	}
}
