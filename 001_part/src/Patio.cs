/*
 * Runs the patio screen, which manages three navigation boxes and the all-found sounds on top of
 * the shared GameScreen logic. changeGameMode disables the boxes in the search modes and
 * re-enables them afterwards, and findItem sets them to Go once the completion item is found in
 * Exploration.
 */
using UnityEngine;

/// <summary>
/// パティオ画面
/// </summary>
[System.Serializable]
public class Patio: GameScreen
{
	public GameElement					navBox_ElectricMeter;
	public GameElement					navBox_Entrance;
	public GameElement					navBox_Table;
	public AudioClip 					AllFoundSound;//ハートのチャンネル取得音
	/// <summary>
	/// Set true in Start and cleared after the all-found sound plays, so each sound is heard once
	/// until Start sets the flags again.
	/// </summary>
	public bool							PlayHotSound;//資料室画面でチャンネル音一度だけ流すフラグ
	public bool							PlayHocSound;//資料室画面でチャンネル音一度だけ流すフラグ
	//--------------------------------------------------
	public override void	Start()
	{
		base.Start ();
		PlayHotSound = true;
		PlayHocSound = true;
	}
	//--------------------------------------------------
	public override void	Update()
	{
	}
	
	//--------------------------------------------------
	public override void	changeGameMode( GameMode gm, bool transition )
	{
		base.changeGameMode( gm, transition );
		switch( gm )
		{
		case GameMode.None:
			break;
		case GameMode.Map:
			break;
		case GameMode.Hot:
			// All three boxes go Inactive in Hot and HiddenObjects and return to Idle in Complete
			// and Exploration.
			navBox_ElectricMeter.currentState				= GameElementStateID.Inactive;
			navBox_Entrance.currentState					= GameElementStateID.Inactive;
			navBox_Table.currentState						= GameElementStateID.Inactive;
			break;
		case GameMode.HiddenObjects:
			navBox_ElectricMeter.currentState				= GameElementStateID.Inactive;
			navBox_Entrance.currentState					= GameElementStateID.Inactive;
			navBox_Table.currentState						= GameElementStateID.Inactive;
			break;
		case GameMode.Complete:
		case GameMode.Exploration:
			
			navBox_ElectricMeter.currentState				= GameElementStateID.Idle;
			navBox_Entrance.currentState					= GameElementStateID.Idle;
			navBox_Table.currentState						= GameElementStateID.Idle;
			// The completion item is created only when the mode change comes with a transition.
			if (transition)
			{
				Item.create( itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot );
			}
			break;
		}
	}
	
	//--------------------------------------------------
	public override void	scriptedEvents( GameElement ge, bool mouseOver )
	{
		base.scriptedEvents(ge, mouseOver);
	}
	
	//--------------------------------------------------
	public override void	findItem( Item item )
	{
		base.findItem( item );
		// If the hot and hidden-object counts both reach their totals in the same call, the sound
		// plays twice, once for each flag.
		if (GameScreen.hotFound == GameScreen.hot.length && PlayHotSound == true && Save.data.areSoundsON)
		{
			
			this.audio.PlayOneShot (AllFoundSound);
			PlayHotSound = false;
		}
		
		if (GameScreen.hiddenObjectsFound == GameScreen.hiddenObjects.length && PlayHocSound == true && Save.data.areSoundsON)
		{
			
			this.audio.PlayOneShot (AllFoundSound);
			PlayHocSound = false;
		}
		switch( gameMode )
		{
		case GameMode.Hot:
			break;
		case GameMode.HiddenObjects:
			break;
		case GameMode.Exploration:
			if( item.prefab == itemObtainedOnCompleteHO )
			{
				// Only boxes that are currently Idle switch to Go; a box in any other state keeps
				// it.
				if( navBox_ElectricMeter.currentState == GameElementStateID.Idle )		navBox_ElectricMeter.currentState		= GameElementStateID.Go;
				if( navBox_Entrance.currentState == GameElementStateID.Idle )			navBox_Entrance.currentState			= GameElementStateID.Go;
				if( navBox_Table.currentState == GameElementStateID.Idle )				navBox_Table.currentState				= GameElementStateID.Go;
			}
			break;
		}
	}
	public override void Main()
	{
	}	
}
