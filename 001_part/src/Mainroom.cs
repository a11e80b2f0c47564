/*
 * Drives the main-room screen around a locked drawer, the page hidden inside it and one stairs
 * navigation box. Start restores the drawer and page from the current save profile and
 * Carnet.pageStatus. changeGameMode sets the box state and highlights for each mode,
 * scriptedEvents handles hovering over the drawer or the page, and findItem plays the all-found
 * sound and arms the stairs. The drawer must be opened with the right key before the page can be
 * taken, because the page check requires isOpenDrawer.
 */
using UnityEngine;

/// <summary>
/// メインルーム画面
/// </summary>
[System.Serializable]
public class Mainroom: GameScreen
{
	public GameElement					navBox_Stairs;//歩く木の矢印を指定
	public GameElement					feuille;//トランプの葉っぱ化してあるオブジェクトを指定
	public GameObject					goPage;	//ページ情報がはいっているpage
	public GameElement					TiroirFerme;//引き出しオブジェクトを指定
	public AudioClip 					AllFoundSound;//ハートのチャンネル取得音
	/// <summary>
	/// Both flags are set true in Start and cleared by findItem after the sound plays, so each
	/// all-found sound is heard once until Start sets the flags again.
	/// </summary>
	public bool							PlayHotSound;//資料室画面でチャンネル音一度だけ流すフラグ
	public bool							PlayHocSound;//資料室画面でチャンネル音一度だけ流すフラグ
	//--------------------------------------------------
	public override void	Start()
	{
		// The drawer stays active only while the profile has not opened it. Once it is opened, the
		// page is shown and made CanTake only while Carnet.pageStatus has no record of it; for
		// example, an opened drawer and an untaken page give a hidden drawer and a visible,
		// takeable page.
		base.Start ();
		PlayHotSound = true;
		PlayHocSound = true;
		//ページ情報のパネルを非アクティブに設定
		goPage.SetActive (false);
		//ｾｰﾌﾃﾞｰﾀに引き出しの情報を取得
		this.TiroirFerme.gameObject.SetActive(!Save.data.profiles[Save.data.currentProfile].isOpenDrawer);
		//引き出しを開かれていない場合
		if(!this.TiroirFerme.gameObject.activeSelf)
		{
			//引き出しのオブジェクトをアクティブに指定
			this.feuille.gameObject.SetActive(!Carnet.pageStatus[feuille.geName]);
			//ページの情報をもらえないなら
			if(!Carnet.pageStatus[feuille.geName])
			{
				//ゲームエレメントのステータスを取得可能に指定
				feuille.currentState = GameElementStateID.CanTake;
			}
		}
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
			navBox_Stairs.currentState						= GameElementStateID.Inactive;
			break;
		case GameMode.HiddenObjects:
			navBox_Stairs.currentState						= GameElementStateID.Inactive;
			break;
		// Complete falls through to Exploration, and the completion item is created only when the
		// mode change comes with a transition.
		case GameMode.Complete:
		case GameMode.Exploration:

			navBox_Stairs.currentState						= GameElementStateID.Idle;
			//ゲームエレメント.ページ状態がfalse && ﾒﾓﾘｰｶｰﾄﾞ資料室画面の引き出しをあける場合
			if(!Carnet.pageStatus[feuille.geName] && Save.data.profiles[Save.data.currentProfile].isOpenDrawer)
			{
				feuille.highlight(2);
			}
			if(!Save.data.profiles[Save.data.currentProfile].isOpenDrawer)
			{
				//ハイライトの位置を調整
				GameObject highlightObject = TiroirFerme.highlight(3);
				Vector3 pos = highlightObject.transform.localPosition;
				pos.x = 38;
				highlightObject.transform.localPosition = pos;
				pos = highlightObject.transform.localPosition;
				pos.y = -15;
				highlightObject.transform.localPosition = pos;
			}
			//トランジション時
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
			if (ge == this.feuille)
			{
					//もしハンドにアイテムもってないまたﾂｰﾙももってないまたゲームエレメントのステータスがCanTake、資料室画面のページ状態がfalseな時かつ
					//ﾒﾓﾘｰｶｰﾄﾞ資料室画面の引き出しをあける時
					if( !Item.inHand && !HUDTool.ToolInHand && feuille.currentState == GameElementStateID.CanTake && !Carnet.pageStatus[feuille.geName] && Save.data.profiles[Save.data.currentProfile].isOpenDrawer  )
					{
						// Taking the page needs an empty hand, no tool, the CanTake state, no
						// Carnet record and an opened drawer. Switching to Taken next makes later
						// hovers fail the CanTake check, so the page is taken once.
						GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
						feuille.currentState = GameElementStateID.Taken;
						//ﾊﾟｰﾃｨｸﾙが生成されている場合
						if(GameObject.Find("Mainroom-Others/Mainroom-feuille/Prrticle_lightTip_1(Clone)") != null)
						{
							GameObject.Destroy(GameObject.Find("Mainroom-Others/Mainroom-feuille/Prrticle_lightTip_1(Clone)"));
						}
						//ゲームｴﾚﾒﾝﾄ.色を取得
						float a = 0F;
						// Alpha 0 hides the page sprite while its GameObject stays active.
						Color col = this.feuille.gameObject.GetComponent<exSprite>().color;
						col.a = a;
						this.feuille.gameObject.GetComponent<exSprite>().color = col;
						Carnet.geName = this.feuille.geName;
						Carnet.existCarnet = true;
						Carnet.main.SetCarnetData();
						ScreenManager.main.SetGameModeComplete();
						//ページのパネルをアクティブに
						goPage.SetActive (true);
						// Recording the page in Carnet.pageStatus is what makes Start hide it and
						// changeGameMode skip its highlight afterwards.
						Carnet.pageStatus[feuille.geName] = true;
						goPage.GetComponent<Item> ().myParticle ();
						goPage.GetComponent<Item> ().othersMove (true);
					}
			}
			//引き出しオブジェクト
			else if (ge == this.TiroirFerme)
			{
					//ﾓｰﾄﾞがgameMode.Exploration、ｴﾚﾒﾝﾄのｽﾃｰﾀｽgameElement.currentState.OpenかIdleではない時
					if(gameMode == GameMode.Exploration && TiroirFerme.currentState!=GameElementStateID.Open && TiroirFerme.currentState!=GameElementStateID.Idle)
					{	//ｴﾚﾒﾝﾄのｽﾃｰﾀｽgameElement.currentState.Idleを代入
						// In Exploration, any drawer state other than Open or Idle is reset to
						// Idle so the key checks below can run.
						TiroirFerme.currentState = GameElementStateID.Idle;
					}
					//引き出しのステータスがIdleかつハンドにアイテムを所持かつ引き出しを開かれていない場合
					if( TiroirFerme.currentState == GameElementStateID.Idle && Item.inHand && !Save.data.profiles[Save.data.currentProfile].isOpenDrawer)
					{
						// The key matches when the held item's prefab equals the item required by
						// the drawer's first state entry.
						if(Item.inHand.prefab == TiroirFerme.state[0].itemRequired)	//もしも、正しい鍵であればの処理
						{
							// Item.inHand is removed from the inventory and destroyed before it is
							// cleared, since both calls need the reference.
							Inventory.main.removeItem(Item.inHand);	//インベントリーから正しい鍵を消去
							Item.inHand.destroy();	//ハンドのオブジェクトを消去する
							Item.inHand = null; //ハンドを正しい鍵に削除要求を出す
							//ﾊﾟｰﾃｨｸﾙが生成されている場合
							if(GameObject.Find("Mainroom-Others/Mainroom-TiroirFerme/Prrticle_lightTip_2(Clone)") != null)
							{
								GameObject.Destroy(GameObject.Find("Mainroom-Others/Mainroom-TiroirFerme/Prrticle_lightTip_2(Clone)"));
							}
							feuille.gameObject.SetActive(true);//ゲームエレメントを取得
							feuille.currentState = GameElementStateID.CanTake;	//ゲームエレメントのステータスを取得できるようにする,
							TiroirFerme.currentState = GameElementStateID.Open; 	//ゲームエレメントのステータスを開くに指定
							TiroirFerme.gameObject.SetActive(false);	//引き出しをｸﾘｯｸ判定を消去
							feuille.highlight(2);
							Save.data.profiles[Save.data.currentProfile].isOpenDrawer = true;	//ｾｰﾌﾃﾞｰﾀに引き出しが開かれている情報を保存
							// showTopTextType picks the help text: 1 for the right key, 2 for a
							// wrong key or a tool, and 0 otherwise. The text is shown only in
							// Exploration.
							GameElement.showTopTextType = 1;	//ヘルプメッセージは合う鍵だ！
							ScreenManager.main.SetGameModeComplete();
						}
						else
						{
							GameElement.showTopTextType = 2;	//ヘルプメッセージは違う！
						}

					}
					//引き出しステータスがiｄleかつハンドにツールを装備して引出しを開かれていない場合
					else if(TiroirFerme.currentState == GameElementStateID.Idle && HUDTool.ToolInHand && !Save.data.profiles[Save.data.currentProfile].isOpenDrawer)
					{
						GameElement.showTopTextType = 2;	//ヘルプメッセージは鍵をいれる！
					}
					//それ以外は
					else
					{
						GameElement.showTopTextType = 0;    //ヘルプメッセージは消去
					}
					//もしも、ゲームモードがExplorationだったら
					if (gameMode == GameMode.Exploration)
					{
						TiroirFerme.showTopText();  //選択エレメントに画像を表示
					}
			}
		}
	}
	
	//--------------------------------------------------
	public override void	findItem( Item item )
	{
		base.findItem( item );

		// The sound plays when the shared found count equals the list length, the flag is still
		// true and sounds are on. With sounds off the flag stays true, so a later find with sounds
		// on can still play it.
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
			// Finding the completion item in Exploration turns the stairs box from Idle to Go; any
			// other state is kept.
			if( item.prefab == itemObtainedOnCompleteHO )
			{
				if( navBox_Stairs.currentState == GameElementStateID.Idle )		navBox_Stairs.currentState		= GameElementStateID.Go;

			}
			break;
		}
	}
	public override void Main()
	{
	}	
}
