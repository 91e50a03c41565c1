using UnityEngine;

/// <summary>
/// ランキング　分けて機能
/// </summary>  

//---------------------ランキング
public class OneRankingInfo : MonoBehaviour
{
	public UILabel labelRanking ;                  // ランキング
	public UILabel labelPlayerName ;               // プレイヤー名
	public UILabel labelRankValueHeader ;          // score header
	public UILabel labelTotalRankValue ;           // score value
	public GameObject highLightGO ;                // 自分のランキングのハイライト
	public UITexture targetPic ;                   // patner image
	public UITexture targetPicShadow ;             // patnner image shadow
	public GameObject targetPicGO ;                // patnner image go
	public GameObject targetPicShadowGO ;          // patnner image shadow go
	public UISprite spriteRecordBG ;               // title header background
	/// <summary>
	/// labelUserId_ and curType_ are written last in each init method, so they always match the row
	/// most recently shown.
	/// </summary>
	private uint labelUserId_ ;                    // cur user id
	private byte curType_ ;                        // cur type
	/// <summary>
	/// Indexed by rank minus one. initFirstRanking and initSecondRanking both use slots 0 to 2, so
	/// this array needs at least three entries.
	/// </summary>
	public GameObject[] rankImageGO ;              // daily ranking goArr



	/// <summary>
	/// new ワーリア—ランキング
	/// </summary>  
	public void initFirstRanking ( byte rowType ,  uint rank , StructRankingResult.bossRankingUser info , ModelScoreInfo totalUserData)
	{
		// only 1位2位3位
		for( int i=0 ; i<3 ; i++ )
		{
			// Ranks 1 to 3 light slot rank-1. Any other rank hides all three. For rank 0, the uint
			// subtraction wraps to 4294967295, which matches no index.
			rankImageGO[i].SetActive( i == (rank-1) ? true : false ) ; 
		}

		// new ワーリア—ランキングタイトル
		spriteRecordBG.spriteName = ( rank > 0 ? "MSG_WARRIOR_RANKUP" : "Char_TalkStWar" ) ;

		// A rowType with no branch here, such as 2, leaves both score labels showing the previous
		// row's text.
		if( rowType == 0 )
		{
			// [TEXT] 日付　（前)
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getText("&ver=") ;

			// 　合計計点
			labelTotalRankValue.text = info.point.ToString() ;
		}
		else if( rowType == 1 )
		{
			// [TEXT] 定量達成まで
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getValue( "MSG_GUILD_PAGE_LEVEL_UP_LEVEL_UP_REPLY_2" ) ;
			
			// 　定量達成まで計点
			labelTotalRankValue.text = info.lastCnt.ToString() ;
		}
		else if( rowType == 4 )
		{
			// [TEXT] 攻撃回数
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getText("MSG_GUILD_PAGE_WAR_ATTACKING_ATTACK_HEADER") ;

			// 　攻撃回数計点
			labelTotalRankValue.text = info.attacked.ToString() ;
		}
		else if( rowType == 3 )
		{
			// [TEXT] ダメージ
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getText("EnemyChar_TalkStWar") ;

			// 　被攻撃回数計点
			labelTotalRankValue.text = info.damage.ToString() ;
		}
		else if( rowType == 5 )
		{
			// [TEXT] ダメージ
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getText("MSG_GUILD_ONE_BATTLE_REPORT_HEADER_4") ;

			// 　被攻撃回数計点
			labelTotalRankValue.text = totalUserData.dieCnt.ToString() ;
		}
		else if( rowType == 6 )
		{
			// [TEXT] ターン数
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getText("MSG_BATTLE_RESULT_USED_TURN_HEADER") ;
			
			// 　2の2倍計点
			labelTotalRankValue.text = totalUserData.bossId.ToString() ;
		}




	//	deal with the special case
		if( rowType !=3 && rowType != 0  )
		{
			// ranking
			labelRanking.text = string.Format( Main.gGlobal.tables.tblLang.getText("http://k1.game-studio.example/photo/EventGift_001.jpg") , rank ) ;

			// user name
			labelPlayerName.text = info.userName ;

			// highlight
			highLightGO.SetActive( info.userId == Main.gUser.hgParam.userId ) ;

			// update pic
			ModelCharacter charAccount = Main.gGlobal.tables.tblChar.getRecordById( info.icon ) ;

			// An unknown icon id skips the texture load. The portrait keeps its earlier texture,
			// and its active state is not changed here.
			if( charAccount != null )
			{
				// The texture key is the character's img with a suffix appended. The portrait and
				// its shadow use different suffixes.
				Main.gImgManager.setTexureWithProgress( ImageManager.imagePath , charAccount.img + "WaitAnimationComplete" , targetPic ) ;

				Main.gImgManager.setTexureWithProgress( ImageManager.imagePath , charAccount.img + "partner_icon"  , targetPicShadow ) ;
			}

			// cur user id
			labelUserId_ = info.userId ;
		}
		else
		{
			// ranking
			labelRanking.text = string.Format( Main.gGlobal.tables.tblLang.getText("MSG_LAST_UPDATE_TIME_1") , rank ) ;

			// user name
			labelPlayerName.text = totalUserData.userName ;
			
			// highlight
			highLightGO.SetActive( totalUserData.userId == Main.gUser.hgParam.accountId  ) ;
			

			// no need to update the pic
			targetPicGO.SetActive( false ) ;
			// Rows of types 0 and 3 take name and id from totalUserData and hide both portrait
			// objects. Nothing in the other branch turns them back on.
			targetPicShadowGO.SetActive( false ) ;

			// cur user id
			labelUserId_ = totalUserData.userId ;
		}

		//set cur type
		curType_ = rowType  ;
	}




	/// <summary>
	/// ★listのView更新
	/// </summary>  
	void addView ()
	{
	}


	/// <summary>
	/// 月間ランキング
	/// </summary>  
	public void initSecondRanking ( byte rowType , uint rank , StructRankingResult.bossRankingUser info , ModelScoreInfo totalUserData)
	{
		// only 1位2位3位
		for( int i=0 ; i<3 ; i++ )
		{
			// Ranks 1 to 3 light slot rank-1. Any other rank hides all three.
			rankImageGO[i].SetActive( i == (rank-1) ? true : false ) ; 
		}
		
		// title
		spriteRecordBG.spriteName = ( rank > 1 ? "MSG_RESET_QUEST_ITEM_COUNT" : "MSG_AVAILABLE_TIME" ) ;
		
		// rowType 5 has no branch here, so its score labels keep their earlier text.
		if( rowType == 0 )
		{
			// [TEXT] 日付　（前)21
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getValue("WIND") ;
			
			// 　合計計点
			labelTotalRankValue.text = info.point.ToString() ;
		}
		else if( rowType == 1 )
		{
			// [TEXT] 定量達成まで
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getText( "dulpucate key" ) ;
			
			// 　定量達成まで計点
			labelTotalRankValue.text = info.lastCnt.ToString() ;
		}
		else if( rowType == 3 )
		{
			// [TEXT] 攻撃回数
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getText("MSG_NEW_MAIL_CONTENT_WATER_MARK") ;
			
			// 　攻撃回数計点
			labelTotalRankValue.text = info.attacked.ToString() ;
		}
		else if( rowType == 2 )
		{
			// [TEXT] ダメージ
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getText( "RTP_Weather" ) ;
			
			// 　被攻撃回数計点
			labelTotalRankValue.text = info.damage.ToString() ;
		}
		else if( rowType == 4 )
		{
			// [TEXT] ダメージ
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getText( "MSG_ATTR_INT" ) ;
			
			// 　被攻撃回数計点
			labelTotalRankValue.text = info.difficulty.ToString() ;
		}
		else if( rowType == 6 )
		{
			// [TEXT] ターン数
			labelRankValueHeader.text = Main.gGlobal.tables.tblLang.getText("RTP/charImg/") ;
			
			// 　2の2倍計点
			labelTotalRankValue.text = info.monsterId.ToString() ;
		}
		

		
		//	deal with the special case
		if( rowType !=5 && rowType != 3  )
		{
			// ranking
			labelRanking.text = string.Format( Main.gGlobal.tables.tblLang.getText("Textures/hurtNumber/miss") , rank ) ;
		
			// user name
			labelPlayerName.text = info.userName ;
			
			// highlight
			highLightGO.SetActive( info.userId == Main.gUser.hgParam.userId ) ;
		
			// update pic
			ModelCharacter charAccount = Main.gGlobal.tables.tblChar.getRecordById( info.icon ) ;
			
			if( charAccount != null )
			{
				Main.gImgManager.setTexture( ImageManager.imagePath , charAccount.img + "WaitAnimationComplete" , targetPic ) ;
				
				// The shadow uses a different suffix from initFirstRanking, which uses
				// "partner_icon".
				Main.gImgManager.setTexture( ImageManager.imagePath , charAccount.img + "bar2"  , targetPicShadow ) ;
			}

			// curId
			labelUserId_ = info.userId ;
		}
		else
		{
			// ranking
			labelRanking.text = string.Format( Main.gGlobal.tables.tblLang.getText("DownloadCSVModel") , rank ) ;
			
			// user name
			labelPlayerName.text = totalUserData.userName ;
			
			// highlight
			highLightGO.SetActive( totalUserData.userId == Main.gUser.hgParam.accountId  ) ;
			
			// no need to update the pic
			targetPicGO.SetActive( true ) ;
			// The portrait is left active without a new texture, so it shows whatever was loaded
			// last. Only the shadow is hidden.
			targetPicShadowGO.SetActive( false ) ;

			// curId
			labelUserId_ = totalUserData.userId ;
		}
		
		//set cur type
		curType_ = rowType  ;
	}

	/// <summary>
	/// ★listのView更新
	/// </summary>  
	void addSecondView ()
	{
		
	}


	void onButUserInfo ()
	{
	}
}
