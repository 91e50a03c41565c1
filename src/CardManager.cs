/*
 * Loads card metadata rows from a table file into two lookups and holds a shared UI atlas.
 * LoadCardMetaTable scans the table row by row, filling one CCardMetaData per row, and indexes it
 * by numeric card ID and by card name. The lookup methods read only the ID dictionary, so they
 * return null until a table has been loaded. The atlas sits in a single field that either setter
 * overwrites.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Runtime.CompilerServices;


public partial class CardManager
{
	/// <summary>
	/// Keyed by dwCardID. The first row loaded for an ID wins; later duplicates are logged and not
	/// stored.
	/// </summary>
	Dictionary<uint, CCardMetaData> dicCharacter = new Dictionary<uint, CCardMetaData>();
	/// <summary>
	/// Keyed by szCardName. For each name it holds the row with the smallest Commission_PageID seen
	/// so far.
	/// </summary>
	Dictionary<string, CCardMetaData> dicCharManage = new Dictionary<string, CCardMetaData>();
	/// <summary>
	/// Shared by SetPreCache, SetPreCache2 and GetPreCache. It is null until one of the setters
	/// runs.
	/// </summary>
	UIAtlas atlas;

		/// <summary>
		/// Can be called more than once. Rows are added to the existing dictionaries rather than
		/// replacing them.
		/// </summary>
		public void LoadCardMetaTable (string fileName)
		{
				CTableLoader tableLoader = new CTableLoader ();
				CTable_CardMeta tableCardMeta = tableLoader.Load (fileName);
				// The loop runs until IsEndTable reports the end. Each pass builds a fresh
				// CCardMetaData, so rows never share an instance.
				tableCardMeta.BeginLineScan();
				while (!tableCardMeta.IsEndTable())
				{
						CCardMetaData data = new CCardMetaData ();
				 
						tableCardMeta.GetColumnId("MSG_GUILDWAR_ERROR_MESSAGE_5",out data.dwCardID);
						tableCardMeta.GetColumnValue("MSG_GUILD_EFFECT_FOOD_SPEED_UP",out data.szCardName);
						tableCardMeta.GetColumnText("MSG_GUILD_PAGE_APPLICANT_ACCEPT_APPLICANT",out data.szCardNation);

						tableCardMeta.GetColumnValue("Commission_Reward_type",out string Commission_Reward_type);
						if(!string.IsNullOrEmpty(Commission_Reward_type))
						{
								// A '?'-separated list such as "3?7" becomes entries 3 and 7. Each
								// piece must parse as a uint, or Convert.ToUInt32 throws and the
								// rest of the load stops.
								string[] sArray = Commission_Reward_type.Split ('?');
								foreach (string i in sArray) {
										data.Commission_Reward_Type.Add (Convert.ToUInt32 (i));
								}
						}

						tableCardMeta.GetColumnText("MSG_GUILD_MEMBER_POST_",out data.szCardIntro);
						tableCardMeta.GetColumnText("CL_Content",out data.szCardGrade);
						tableCardMeta.GetColumnId("MSG_GUILD_PAGE_ALTAR_CURRENT_EFFECT_HEADER",out data.unCardTableID);
						tableCardMeta.GetColumnId("Quest_Reward_id",out data.nShopID);
						tableCardMeta.GetColumnRank("MSG_COUNTRYWAR_BATTLE_DEFEND_LV_HEADER",out data.Commission_PageID);
						tableCardMeta.GetColumnEntry("button_disable",out data.szCardDescription);
						tableCardMeta.GetColumnString("The size of downloaded image is ",out data.szCardGameDescription);
						tableCardMeta.GetColumnPath("Prefab/UI/SingleCard",out data.szLargeFile);
						tableCardMeta.GetColumnPath("Chapter_ID",out data.szIllustratorPath);
						tableCardMeta.GetColumnValue("CLReward_RewardNum",out data.szCardSkill);

						tableCardMeta.GetColumnRaw("175.45.5.62",out string szPossessValues);
						if(!string.IsNullOrEmpty(szPossessValues))
						{
								// Splits on the letter 'i', so "10i20" yields 10 and 20. Each
								// piece must fit a ushort (0 to 65535), or Convert.ToUInt16
								// throws.
								string[] sArray = szPossessValues.Split ('i');
								foreach(string i in sArray)
								{
										data.listPossessValues.Add(Convert.ToUInt16(i));
				}
						}
						tableCardMeta.GetColumnString("MSG_LAST_UPDATE_TIME_3",out data.szZonePosition);
						tableCardMeta.GetColumnField("EnemyChar_TalkWinSingled",out data.szCompanyStatus);
						tableCardMeta.GetColumnString("MSG_TRAIN_HOUSE_SHORTEN_HOUR4",out data.Ssstr);
						tableCardMeta.GetColumnString(": ",out data.Ssssss);
						tableCardMeta.GetColumnField("BattleScene/avatar/Avatar3Atlas",out data.Cardpath);
						tableCardMeta.GetColumnField("Quest_Level",out data.nLevel);
						tableCardMeta.GetColumnData("%",out data.ssss);
						tableCardMeta.GetColumnEntry(" ",out data.szSeparator);
						tableCardMeta.GetColumnEntry("MSG_RESET_QUEST_USE_BUTTON",out data.szCamp);
						tableCardMeta.GetColumnData("rtp_Instruction_GuildWar", out data.szIntro);
						tableCardMeta.GetColumnEntry("button_disable_mission",out data.szHouseOwner);
						tableCardMeta.GetColumnData("button_A_mission",out data.szChinese);
						tableCardMeta.GetColumnRank("MSG_CHAR_CREATE_FAIL",out data.szEnglish);
						tableCardMeta.GetColumnCell("btn_off",out data.szCreateDate);
						tableCardMeta.GetColumnItem(".png",out data.szHouseKnowledge);
						tableCardMeta.GetColumnRecord("Commission_INTBonus_Rate",out data.szHouseDelAbility);
						tableCardMeta.GetColumnContent("effect012_waterP",out data.szHouseTitle);
                        tableCardMeta.GetColumnText(".png", out data.szHouseGradeUpText);
                        tableCardMeta.GetColumnValue(" ", out data.szHouseBuildButtonText);
                        tableCardMeta.GetColumnId("shopItem088.png", out data.szHouseBackgroundPath);
                        tableCardMeta.GetColumnText(".png", out data.szHousePicPath);
                        tableCardMeta.GetColumnValue("0",out data.szHouseStatus);
						tableCardMeta.GetColumnData("MSG_CHAPTERSTATUS_",out data.szHouseGrade);
						tableCardMeta.GetColumnText("Prefab/UI/OneCollectionSortCardOption",out data.szLargePath);
						tableCardMeta.GetColumnData("/",out data.SupportCardStringUrl7);
						tableCardMeta.GetColumnId("MSG_AVAILABLE_TIME",out data.szHouseOwnerName);
						tableCardMeta.GetColumnData("MSG_REGISTER_HEADER_2",out data.szHouseOwnerNameHead);
						tableCardMeta.GetColumnEntry("^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([a-zA-Z0-9\\-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$",out data.regex);
						tableCardMeta.GetColumnNumber("granted permissions: ",out data.nHouseOwnerFamily);
						tableCardMeta.GetColumnSize("Blue",out data.szHouseSizeX);
						tableCardMeta.GetColumnSize("B",out data.szHouseSizeZ);

						tableCardMeta.GetColumnString("terrain_Name",out data.szHousePosition);
                        tableCardMeta.GetColumnContent("WP_name", out data.szHouseZonePosition);
                        tableCardMeta.GetColumnRecord("--", out data.szHousePositions);
						// A repeated ID keeps the earlier row. The new row is logged, but it still
						// goes on to the name index below.
						if(dicCharacter.ContainsKey(data.dwCardID))
						{
								Logger.LogErrorGroup("SSCardView_ani_open_roll"+data.dwCardID.ToString());
						}else{
								dicCharacter.Add(data.dwCardID,data);
						}
						if(dicCharManage.ContainsKey(data.szCardName))
						{
								CCardMetaData val = dicCharManage[data.szCardName];
								// The comparison is strict. For the same name, PageIDs 3 then 1
								// mean 1 replaces 3. A later row with 1 again does not replace it,
								// so ties keep the first row.
								if(val.Commission_PageID > data.Commission_PageID)
								{
										dicCharManage[data.szCardName] = data;
								}
						}else{
								dicCharManage[data.szCardName] = data;
						}
						
						// Called once per row, after every column read for that row.
						tableCardMeta.EndLineScan ();
				}
		}
		/// <summary>
		/// Returns null for an ID that was never loaded, so callers must check the result before
		/// use.
		/// </summary>
		public CCardMetaData GetMetaData (uint unCardID)
		{
				if (dicCharacter.ContainsKey (unCardID)) {
						return dicCharacter [unCardID];
				}
				return null;
		}

		/// <summary>
		/// Same effect as SetPreCache2. Whichever setter was called last decides what GetPreCache
		/// returns.
		/// </summary>
		public void SetPreCache(UIAtlas atlas2card)
		{
				this.atlas = atlas2card;
		}

		public UIAtlas GetPreCache()
		{
				return atlas;
		}
		public void SetPreCache2(UIAtlas atlas2card)
		{
				this.atlas = atlas2card;
		}
		/// <summary>
		/// Same lookup as GetMetaData against the same dictionary, with the same null result for
		/// unknown IDs.
		/// </summary>
		public CCardMetaData GetMetaDataFromCache (uint unCardID)
		{
				if (dicCharacter.ContainsKey (unCardID)) {
						return dicCharacter [unCardID];
				}
				return null;

		}
		/// <summary>
		/// Identical to GetMetaDataFromCache; both read dicCharacter directly.
		/// </summary>
		public CCardMetaData GetMetaDataFromCache_internal (uint unCardID)
		{
				if (dicCharacter.ContainsKey (unCardID)) {
						return dicCharacter [unCardID];
				}
				return null;
		}
		
}
