/*
 * Runs the playground screen, which manages four navigation boxes and the all-found sounds on top
 * of the shared GameScreen logic. changeGameMode disables the boxes during the search modes and
 * re-enables them afterwards, with the swimming pool box gated by save data. findItem sets Idle
 * boxes to Go when the completion item is found in Exploration.
 */
using UnityEngine;

/// <summary>
/// 遊び場画面
/// </summary>
[System.Serializable]
public class Playground: GameScreen
{
	public GameElement					navBox_Sandbox;
	public GameElement					navBox_SwimmingPool;
	public GameElement					navBox_Swing;
	public GameElement					navBox_MainMap;
	public AudioClip 					AllFoundSound;//ハートのチャンネル取得音
	/// <summary>
	/// Set true in Start and cleared when the all-found sound plays, so each sound is heard once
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
			navBox_Sandbox.currentState						= GameElementStateID.Inactive;
			navBox_SwimmingPool.currentState				= GameElementStateID.Inactive;
			navBox_Swing.currentState						= GameElementStateID.Inactive;
			navBox_MainMap.currentState						= GameElementStateID.Inactive;
			break;
		case GameMode.HiddenObjects:
			navBox_Sandbox.currentState						= GameElementStateID.Inactive;
			navBox_SwimmingPool.currentState				= GameElementStateID.Inactive;
			navBox_Swing.currentState						= GameElementStateID.Inactive;
			navBox_MainMap.currentState						= GameElementStateID.Inactive;
			break;
		case GameMode.Complete:
		case GameMode.Exploration:

			navBox_Sandbox.currentState						= GameElementStateID.Idle;
			// The swimming pool box becomes Idle only when Save.data.swimmingPool is set.
			// Otherwise it keeps its earlier state, for example Inactive after Hot mode, and is
			// then left out of the Idle-to-Go switch in findItem.
			if (Save.data.swimmingPool) navBox_SwimmingPool.currentState = GameElementStateID.Idle;
			navBox_Swing.currentState						= GameElementStateID.Idle;
			navBox_MainMap.currentState						= GameElementStateID.Idle;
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
		// Turning sounds off leaves the flag true, so a later find with sounds on and the count
		// still full plays the sound then.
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
				if( navBox_Sandbox.currentState == GameElementStateID.Idle )	   navBox_Sandbox.currentState		  = GameElementStateID.Go;
				// A pool box left Inactive is skipped here, since only Idle boxes turn to Go.
				if( navBox_SwimmingPool.currentState == GameElementStateID.Idle )	   navBox_SwimmingPool.currentState		  = GameElementStateID.Go;
				if( navBox_Swing.currentState == GameElementStateID.Idle )	   navBox_Swing.currentState		  = GameElementStateID.Go;
				if( navBox_MainMap.currentState == GameElementStateID.Idle )		navBox_MainMap.currentState		  = GameElementStateID.Go;
			}
			break;
		}
	}
	public override void Main()
	{
	}	
}
