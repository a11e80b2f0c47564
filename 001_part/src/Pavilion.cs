/*
 * Runs the pavilion screen, which has a vine that must be cut with the secateur tool to open the
 * way to the booth stand, and a page that can be taken into the Carnet. Start restores the cut
 * vine and the taken page from the save profile and Carnet.pageStatus. Update fades the vine
 * sprite in after a cut, and changeGameMode sets navigation states and highlights for each mode.
 * scriptedEvents handles hovering over the page or the vine, and findItem plays the all-found
 * sound and arms the navigation boxes.
 */
using UnityEngine;

/// <summary>
/// パヴィリオン画面
/// </summary>
[System.Serializable]
public class Pavilion: GameScreen
{
	public GameElement					navBox_Boothstand;//1枚目のチケット画面いどオブジェクトを指定
	public GameElement					navBox_MainMap;//2枚目のマップ街全体オブジェクトを指定	
	public GameElement					Pavilion_lierre;//3枚目のパビリオンに絡まってある葉っぱオブジェクトを指定
	public GameElement					page;//取得するページ状態オブジェクトを指定
	public exSprite						Pavilion_lierre_Sprite;//パビリオンに絡まってある葉っぱオブジェクト
	/// <summary>
	/// Set by a successful cut; while it is true, Update raises the vine sprite's alpha every
	/// frame.
	/// </summary>
	public bool							Lierre_alpha_flag;//draw用のフラグ
	public GameObject					goPage;	//ページ情報がはいっているpage
	public AudioClip 					AllFoundSound;//ハートのチャンネル取得音
	public bool							PlayHotSound;//資料室画面でチャンネル音一度だけ流すフラグ
	public bool							PlayHocSound;//資料室画面でチャンネル音一度だけ流すフラグ
	//--------------------------------------------------
	public override void	Start()
	{
		// If the profile says the vine is cut, its alpha is set to 1 and the booth stand box is
		// moved to local z -30, the same values a fresh cut produces; otherwise that box is
		// deactivated. A page already in Carnet.pageStatus is deactivated so it cannot be taken
		// again.
		base.Start ();
		PlayHotSound = true;
		PlayHocSound = true;
		//ページ情報のパネルを非アクティブに設定
		goPage.SetActive (false);
		//ｾｰﾌﾃﾞｰﾀにパヴィリオン下の葉っぱが切られている場合
		if(Save.data.profiles[Save.data.currentProfile].isCut)
		{
			//切られた葉っぱのaplhaに1を代入
			float a = 1;
			Color col = this.Pavilion_lierre.gameObject.GetComponent<exSprite>().color;
			col.a = a;
			this.Pavilion_lierre.gameObject.GetComponent<exSprite>().color = col;
			//切られた葉っぱ奥へ行くオブジェクトのZ座標を移動
			//切られた葉っぱ奥へ行くオブジェクトのtransform.localPositionを取得し、Z座標に-30の数値を代入
			float z = -30;
			Vector3 tlp = navBox_Boothstand.gameObject.transform.localPosition;
			tlp.z = z;
			navBox_Boothstand.gameObject.transform.localPosition = tlp;
		}

		else
		{
			//チケット画面へ行くオブジェクトを非アクティブに指定
			navBox_Boothstand.gameObject.SetActive (false);
		}
		//ｾｰﾌﾃﾞｰﾀにﾍﾟｰｼﾞの情報が既に取得されている場合
		if(Carnet.pageStatus[page.geName])
		{
			//取得するページ状態を非アクティブに
			page.gameObject.SetActive(false);
		}
	}
	//--------------------------------------------------
	public override void	Update()
	{
		if (Lierre_alpha_flag == true)
		{
			// Alpha grows by 0.01 per frame and is not scaled by frame time, so starting from 0 it
			// takes about 100 frames to reach 1, which is under two seconds at 60 frames per
			// second.
			if (Pavilion_lierre_Sprite.color.a <= 1)
			{
				float a = Pavilion_lierre_Sprite.color.a + 0.01f;
				Color col = Pavilion_lierre_Sprite.color;
				col.a = a;
				Pavilion_lierre_Sprite.color = col;
			}
		}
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
			navBox_Boothstand.currentState					= GameElementStateID.Inactive;
			navBox_MainMap.currentState						= GameElementStateID.Inactive;
			break;
		case GameMode.HiddenObjects:
			navBox_Boothstand.currentState					= GameElementStateID.Inactive;
			navBox_MainMap.currentState						= GameElementStateID.Inactive;
			break;
		// Complete falls through to Exploration. An uncut vine gets highlight 2 and an untaken
		// page gets highlight 3, and the completion item is created only on a transition.
		case GameMode.Complete:
		case GameMode.Exploration:
			
			navBox_Boothstand.currentState					= GameElementStateID.Idle;
			navBox_MainMap.currentState						= GameElementStateID.Idle;
			//ｾｰﾌﾃﾞｰﾀにパヴィリオン下の葉っぱが切られていない場合
			if(!Save.data.profiles[Save.data.currentProfile].isCut)
			{
				//ゲームエレメント.ハイライト
				Pavilion_lierre.highlight(2);
			}
			//ゲームエレメント.ページ状態がfalseの時
			if(!Carnet.pageStatus[page.geName])
			{
				//ゲームエレメント.ハイライト
				page.highlight(3);
			}
			if (transition)
			{
				//ｱｲﾃﾑ生成
				Item.create( itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot );
			}
			break;
		}
	}
	//--------------------------------------------------
	public override void	scriptedEvents( GameElement ge, bool mouseOver )
	{
		base.scriptedEvents(ge, mouseOver);
		if (mouseOver)
		{
			//取得するページの状態オブジェクト
			if (ge == page)
			{
					//ﾓｰﾄﾞがgameMode.Exploration、取得系ページ状態gameElement.currentState.CanTakeではない時
					if(gameMode == GameMode.Exploration && page.currentState!=GameElementStateID.CanTake && page.currentState!=GameElementStateID.Taken)
					{	//ｴﾚﾒﾝﾄのｽﾃｰﾀｽgameElement.currentState.CanTakeを代入
						// In Exploration, a page in any state other than CanTake or Taken is set
						// to CanTake, so hovering makes it takeable.
						page.currentState = GameElementStateID.CanTake;
					}
					//ハンドにアイテムを持っていない、ハンドにﾂｰﾙも装備していない、ゲームエレメントのステータスがCanTakeの時、
					//資料室画面のページ状態がfalseの時
					if( !Item.inHand && !HUDTool.ToolInHand && page.currentState == GameElementStateID.CanTake && !Carnet.pageStatus[page.geName] )
					{
						// Taking the page needs an empty hand, no tool, the CanTake state and no
						// Carnet record. Switching to Taken blocks a second take, and alpha 0
						// hides the sprite while its GameObject stays active.
						GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
						//ゲームエレメント.ステータスを削除済みにする
						page.currentState = GameElementStateID.Taken;
						//ﾊﾟｰﾃｨｸﾙが生成されている場合
						if(GameObject.Find("Pavilion_Others/Pavilion_page/Prrticle_lightTip_2(Clone)") != null)
						{
							GameObject.Destroy(GameObject.Find("Pavilion_Others/Pavilion_page/Prrticle_lightTip_2(Clone)"));
						}
						//ゲームエレメント.色を取得
						float a = 0F;
						Color col = this.page.gameObject.GetComponent<exSprite>().color;
						col.a = a;
						this.page.gameObject.GetComponent<exSprite>().color = col;
						Carnet.geName = this.page.geName;
						Carnet.existCarnet = true;
						Carnet.main.SetCarnetData();
						ScreenManager.main.SetGameModeComplete();
						//ページのパネルをアクティブに
						goPage.SetActive (true);
						goPage.GetComponent<Item> ().myParticle ();
						goPage.GetComponent<Item> ().othersMove (true);
					}
			}
			//アオイが張っているパビリオン下の葉っぱオブジェクト
			else if (ge == Pavilion_lierre)
			{
					//ﾓｰﾄﾞがgameMode.Exploration、ｾｰﾌﾃﾞｰﾀにパヴィリオン下の葉っぱが切られていない、
					//かつ取得系ページ状態gameElement.currentState.Idleが切られている葉っぱ以外の時
					if(gameMode == GameMode.Exploration && !Save.data.profiles[Save.data.currentProfile].isCut && Pavilion_lierre.currentState!=GameElementStateID.Idle)
					{
						//ゲームエレメントのステータスを葉っぱ状態に指定
						Pavilion_lierre.currentState = GameElementStateID.Idle;
					}
					//生きている葉っぱのステータスがIdleかつハンドにツールを装備し、ハンドにアイテムを持っていない時
					if( Pavilion_lierre.currentState == GameElementStateID.Idle && HUDTool.ToolInHand && !Save.data.profiles[Save.data.currentProfile].isCut)
					{
						// Only a tool whose GameObject is named Tool4_Secateur cuts the vine. Any
						// other tool gets help text 2, as does an item in hand, and every other
						// case clears the text with 0.
						if (HUDTool.ToolInHand.gameObject.name == "Tool4_Secateur")	//使用するアイテムはテック名の空でいいのか、スプライト画像の名前でいいかのチェック
						{
							// A cut opens the vine, activates the booth stand box and starts the
							// fade. The box z of -30 matches the value Start restores for a cut
							// vine.
							Pavilion_lierre.currentState = GameElementStateID.Open;
							//切られた葉っぱ奥へ行くオブジェクトのgameObjectをアクティブに指定
							navBox_Boothstand.gameObject.SetActive(true);
							//切られた葉っぱ.色をdrawする
							Lierre_alpha_flag = true;
							//切られた葉っぱ奥へ行くオブジェクトのZ座標を移動
							//切られた葉っぱ奥へ行くオブジェクトのtransform.localPositionを取得し、Z座標に-30の数値を代入
							float z = -30;
							Vector3 tlp = navBox_Boothstand.gameObject.transform.localPosition;
							tlp.z = z;
							navBox_Boothstand.gameObject.transform.localPosition = tlp;
							//ヘルブメッセージ表示2
							GameElement.showTopTextType = 1;
							//ハンドが渡されています
							GUIManager.main.hud.ToolsBagClose();
							GUIManager.main.hud.ResetCursor();
							//パーティクルが生成されている場合
							if (GameObject.Find ("Pavilion_Others/Pavilion_lierre/Prrticle_lightTip_1(Clone)") != null) {
								GameObject.Destroy (GameObject.Find ("Pavilion_Others/Pavilion_lierre/Prrticle_lightTip_1(Clone)"));
							}
							//ｾｰﾌﾃﾞｰﾀにﾊﾟｳﾞｨｵﾝ下の葉っぱが切られた情報に指定
							Save.data.profiles[Save.data.currentProfile].isCut = true;
							// isCut is saved just before this so that Start restores the cut vine.
							// The nav trigger is placed at the world position of the
							// NavBox_Boothstand child under the current screen's navigation node.
							ToolNavTriger.instance.Create(Orientation.moveTopRight,
				                              ScreenManager.currentScreen.navigationNode.transform.FindChild("NavBox_Boothstand").transform.position);
							ScreenManager.main.SetGameModeComplete();
						}
						else
						{
							GameElement.showTopTextType = 2;    //誤り：葉っぱを切る
						}
					}
					//生きてる葉っぱまたはハンドにツールを持ってない、 葉っぱを切っていない場合
					else if(Pavilion_lierre.currentState == GameElementStateID.Idle && Item.inHand && !Save.data.profiles[Save.data.currentProfile].isCut)
					{
						GameElement.showTopTextType = 2;                                            //誤り：葉っぱを切る
					}
					//それ以外は
					else
					{
						GameElement.showTopTextType = 0;    //絵をみる
					}
					//もしも、ゲームモードがExplorationだったら
					if (gameMode == GameMode.Exploration)
					{
						Pavilion_lierre.showTopText();  //選択エレメントに画像を表示
					}
			}
		}
	}
	
	//--------------------------------------------------
	public override void	findItem( Item item )
	{
		base.findItem( item );
		// Each all-found sound plays when its count reaches the total with sounds on. With sounds
		// off the flag stays set, so a later find can still play it.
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
				// In Exploration, finding the completion item turns Idle boxes to Go; boxes in
				// other states keep them.
				if( navBox_Boothstand.currentState == GameElementStateID.Idle )	  	navBox_Boothstand.currentState	  = GameElementStateID.Go;
				if( navBox_MainMap.currentState == GameElementStateID.Idle )		navBox_MainMap.currentState		  = GameElementStateID.Go;
			}
			break;
		}
	}
	public override void Main()
	{
	}	
}
