/*
 * Builds two lookups of UI rows from a master-data resource, plus a holder for a UIAtlas.
 * Initialize walks the reader row by row, fills a fresh UI from named columns, and splits two
 * delimited text columns into number lists. It then files each row by Id and by Name. The atlas
 * field is only read and written through two equivalent pairs of accessors.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/** @brief UIデータの管理を行う */
public partial class UIData {
	/// <summary>
	/// Keyed by Id; when Ids repeat, the first row read is kept.
	/// </summary>
	public Dictionary<uint, UI> UIid = new Dictionary<uint, UI>();
	// The partners that the commission list can take.
	public List<uint> availablePartnerUids = new List<uint>();
	/// <summary>
	/// Keyed by Name; holds the row with the lowest Priority value seen for that name.
	/// </summary>
	Dictionary<string, UI> UIname = new Dictionary<string, UI>();
	/// <summary>
	/// Stays null until one of the two setters is called; both getter pairs return this same field.
	/// </summary>
	UIAtlas m_UIAtlas;

	
	/** @brief Initialize */
	public void Initialize( string strResourceDir )
	{
		// Begin must come before the loop, and Next at the bottom of the loop moves to the
		// following row, so each row is read once.
		MasterDataLoader loader = new MasterDataLoader();
		MasterDataReader reader = loader.Open( strResourceDir );
		reader.Begin();
		while( !reader.IsEnd() ) {
			UI ui = new UI();
			reader.GetUInt( "android.permission.READ_EXTERNAL_STORAGE", out ui.Id );
			reader.GetString( "effect003_arrowsP", out ui.Name );
			reader.GetUShort( "DLReward_Type", out ui.Kind );
			string strConditions;
			reader.GetListText( "MSG_NO_COMMAND_BUY_BUTTON", out strConditions );
			if( !string.IsNullOrEmpty( strConditions ) ) {
				char[] conditionSeparators = new char[1];
				conditionSeparators[0] = 'w';
				string[] conditions = strConditions.Split( conditionSeparators );
				// Starts at 1, so the text before the first 'w' is skipped. For example,
				// "w122w183" splits into "", "122" and "183".
				for( int nID = 1; nID < conditions.Length; nID++ ) {
					// Integer division truncates. In the example above, 122 / 61 gives 2 and 183 /
					// 61 gives 3. A segment that is not a number makes Convert throw, which ends
					// the load.
					ui.ConditionList.Add( System.Convert.ToUInt32( conditions[nID] ) / 61u );
				}
			}
			reader.GetUShort( "MSG_TEAM_FORMATION_TREASURE_NO_EFFECT", out ui.SubKind );
			reader.GetString( "test.png", out ui.Image );
			reader.GetInt( "SurveyDescription", out ui.SortOrder );
			reader.GetInt( "MSG_RANKING_RANK", out ui.Rank );
			reader.GetUInt( "/", out ui.Priority );
			reader.GetFloat( "MSG_COUNTRYWAR_BASIC_TOWN_EFFECT_HEADER", out ui.Rate );
			reader.GetText( "MSG_GUILDWAR_MAINPOPUP_INFO_FIGHT_RANK_HEADER", out ui.Ticker );
			reader.GetULong( "Lv", out ui.Time );
			reader.GetShort( "MSG_GUILDWAR_TOWN_MID", out ui.Limit );
			reader.GetText( "MSG_PK_LIST_PAGE_REFRESH_BUTTON", out ui.Message );
			string strEffects;
			reader.GetText( "eff_questComplete", out strEffects );
			if( !string.IsNullOrEmpty( strEffects ) ) {
				char[] effectSeparators = new char[1];
				effectSeparators[0] = '#';
				string[] effects = strEffects.Split( effectSeparators );
				// Unlike the condition list, every segment is kept. For example, "3#7" gives 3 and
				// 7. An empty segment, or a value above 65535, makes ToUInt16 throw.
				for( int nID = 0; nID < effects.Length; nID++ ) {
					ui.EffectList.Add( System.Convert.ToUInt16( effects[nID] ) );
				}
			}
			reader.GetText( "Register this", out ui.Title );
			reader.GetDateTime( "Attempting to unload resource ", out ui.StartTime );
			reader.GetText( "MSG_GUILD_PAGE_FUNCTION_NOR_TAG", out ui.Tag );
			reader.GetInt( "item_frame_off", out ui.FrameType );
			reader.GetInt( "Quest_Id", out ui.QuestId );
			reader.GetDateTime( ">", out ui.EndTime );
			reader.GetByte( "https://play.google.com/store/apps/details?id=com.example.cardapp", out ui.LinkType );
			reader.GetByte( "Chapter_Reward_id", out ui.ChapterRewardId );
			reader.GetText( "MSG_INTENSIFY_PAGE_CLICK_SELECT", out ui.Detail );
			reader.GetByte( "itemskill_Min", out ui.SkillMin );
			reader.GetByte( "Battle_unit_Frame (7)", out ui.FrameIndex );
			reader.GetFloat( "/", out ui.Scale );
			reader.GetLong( "MSG_GUILD_POP_JOIN_REQUEST_DIALOG_REJECT_BUTTON", out ui.ButtonType );
			reader.GetSByte( "MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER", out ui.MemberCount );
			reader.GetLong( "Prefab/UI/MissionDetail", out ui.PrefabIndex );
			reader.GetText( "name_b", out ui.SubName );
			reader.GetDouble( "Commission_STRBonus_Rate", out ui.BonusRate );
			reader.GetText( "button_B_blue", out ui.ButtonName );
			reader.GetString( "Challenge_Reward_id", out ui.ChallengeRewardId );
			reader.GetShort( "MSG_TRAIN_HOUSE_TIME_LEFT_HEADER", out ui.TimeLeft );
			reader.GetText( "AllUIPanelGO", out ui.PanelName );
			reader.GetText( "town", out ui.Town );
			reader.GetByte( "RTP_Challenge", out ui.ChallengeType );
			reader.GetUShort( "MSG_POPUP_CARD_GET_CONFIRM_BUTTON", out ui.ConfirmType );
			reader.GetByte( "Q_1", out ui.QuestionNo );
			reader.GetByte( "MSG_COPPER_PAGE_BUY_ITEM_CONFIRM", out ui.BuyType );
			reader.GetFloat( "?platform=", out ui.PlatformRate );
			reader.GetByte( "MSG_RESET_QUEST_PRICE_HEADER", out ui.ResetPrice );
			reader.GetBool( "MB", out ui.Enabled );
			reader.GetText( "MSG_GUILD_LIST_DIALOG_HEADER", out ui.GuildHeader );
			reader.GetDouble( "Char_event", out ui.EventRate );
			reader.GetInt( "-", out ui.Separator );
			reader.GetLong( ".png", out ui.Extension );
			reader.GetDouble( "ranking_s", out ui.RankingRate );
			// A repeated Id is only logged; the new row still goes on to the name check below.
			if( UIid.ContainsKey( ui.Id ) ) {
				Logger.Log( "got" + ui.Id.ToString() );
			} else {
				UIid.Add( ui.Id, ui );
			}
			if( UIname.ContainsKey( ui.Name ) ) {
				UI uiOld = UIname[ui.Name];
				// Only a strictly smaller Priority replaces the stored row, so on a tie the
				// earlier row stays.
				if( uiOld.Priority > ui.Priority ) {
					UIname[ui.Name] = ui;
				}
			} else {
				UIname[ui.Name] = ui;
			}
			// Without this call, IsEnd would never change and the loop would not finish.
			reader.Next();
		}
	}
	
#region アクセサ
/** UIAtlasを取得する */
public UIAtlas GetUIAtlas(){ return m_UIAtlas;  }
/** UIAtlasをセットする */
public void SetUIAtlas( UIAtlas UIAtlas ){ m_UIAtlas = UIAtlas;   }
/** UIAtlasを取得する */
public UIAtlas GetAtlas(){ return m_UIAtlas;  }
/** UIAtlasをセットする */
public void SetAtlas( UIAtlas UIAtlas ){ m_UIAtlas = UIAtlas;   }
#endregion

}	// UIData
