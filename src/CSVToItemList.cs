/*
 * Parses CSV text into CSVControlStrings records and indexes them in two caller-supplied
 * dictionaries, one by numeric ID and one by Name, alongside a separately stored UIAtlas
 * reference. Convert drives an EasyReader made by CSVReaderFactory: after Begin it loops until
 * IsEnd, filling one record per pass through a fixed sequence of typed Read calls, two of which
 * return delimited lists that are split and converted. Each record then goes into both
 * dictionaries under their own duplicate rules, and ReadToNextSection ends the pass. Both
 * dictionaries must be assigned before Convert runs.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;

public class CSVToItemList
{

	/// <summary>
	/// Set and returned only by SetAtlas and GetAtlas; Convert never reads it.
	/// </summary>
	private UIAtlas mNgui;
	/// <summary>
	/// Never created in this class, so Convert throws a NullReferenceException if it is still null.
	/// Holds the first record seen for each ID.
	/// </summary>
	public Dictionary<uint, CSVControlStrings> ControlIDRelatedStrings;
	/// <summary>
	/// Also never created here. For a repeated Name it holds the record with the smallest HKD.
	/// </summary>
	public Dictionary<string, CSVControlStrings> ControlNameRelatedStrings;

	/// <summary>
	/// Records are added to whatever the dictionaries already hold, so on a second call an ID seen
	/// earlier is logged rather than replaced.
	/// </summary>
	public void Convert(string csv)
	{
		CSVReaderFactory factory = new CSVReaderFactory();
		EasyReader er = factory.Create(csv);
		er.Begin();
		while(!er.IsEnd())
		{
			CSVControlStrings controlStrings = new CSVControlStrings();
			er.ReadUInt("0", out controlStrings.ID);
			er.ReadString("error = ", out controlStrings.Name);
			er.ReadInt(">>", out controlStrings.effect);
			string list_id;
			// Read as one string and split below; a null or empty value leaves Vertices untouched.
			er.ReadRawString("Too many vertices on one panel: ", out list_id);
			if(!string.IsNullOrEmpty(list_id))
			{
				foreach(string id in list_id.Split(new char[] { ',' }))
				{
					// Each comma-separated value is stored as it stands. An empty piece, as from a
					// trailing comma, makes ToUInt32 throw.
					controlStrings.Vertices.Add(System.Convert.ToUInt32(id));
				}
			}
			er.ReadTrimmedString("MSG_GUILD_PAGE_ANNO_MODIFY_BUTTON", out controlStrings.MSG_GUILD_PAGE_ANNO_MODIFY_BUTTON);
			er.ReadTrimmedString("RTP_HonorQuest", out controlStrings.RTP_HonorQuest);
			er.ReadShort("start_btn", out controlStrings.start_btn);
			er.ReadUShort("MSG_MAIL_CONTENT_HEADER", out controlStrings.MSG_MAIL_CONTENT_HEADER);
			er.ReadFloat("HKD", out controlStrings.HKD);
			er.ReadByte("MSG_GUILD_LIST_DIALOG_NAME_HEADER", out controlStrings.MSG_GUILD_LIST_DIALOG_NAME_HEADER);
			er.ReadUShort("rank_SS", out controlStrings.rank_SS);
			er.ReadTrimmedString("button_B", out controlStrings.button_B);
			er.ReadInt("--/--", out controlStrings.RTP_THIS_WEEK);
			er.ReadLong("bufftime", out controlStrings.bufftime);
			string reselt;
			er.ReadTrimmedString("MSG_INTENSIFY_PAGE_RESET_ALL_BUTTON", out reselt);
			if(!string.IsNullOrEmpty(reselt))
			{
				foreach(string id in reselt.Split(new char[] { '\u0001' }))
				{
					controlStrings.Reselt.Add(System.Convert.ToUInt16(id));
				}
			}
			er.ReadShort("DownloadIMGModel", out controlStrings.DownloadIMGModel);
			er.ReadShort("ShareReward_ID", out controlStrings.ShareReward_ID);
			er.ReadShort("\nLV ", out controlStrings.Lv);
			er.ReadShort("MSG_COPPER_SHOP_BUY_ERROR_", out controlStrings.MSG_COPPER_SHOP_BUY_ERROR_COPPER_ENOUGH);
			er.ReadByte("Prefab/Effect/effect014_Item_Enchant", out controlStrings.Prefab_Effect_effect014_Item_Enchant);
			er.ReadShort("MSG_CARD_DETAIL_ADD_ATTRI_HEADER_ADDED", out controlStrings.MSG_CARD_DETAIL_ADD_ATTRI_HEADEE);
			er.ReadBool("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER", out controlStrings.MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER);
			er.ReadBool("[-]", out controlStrings.EndMark);
			er.ReadByte("MSG_CARD_DETAIL_CARD_LOCKED", out controlStrings.MSG_CARD_DETAIL_CARD_LOCKED);
			er.ReadByte("rtp_test_iab_", out controlStrings.rtp_test_iab);
			er.ReadDouble("MSG_DUNGEON_FULL_HP_RECOVER", out controlStrings.MSG_DUNGEON_FULL_HP_RECOVER);
			er.ReadBool("rank_C", out controlStrings.RankC);
			er.ReadULong("MSG_GUILD_ACTION_ERROR_1", out controlStrings.MSG_GUILD_ACTION_ERROR_1);
			er.ReadSByte("--", out controlStrings.HoNoUse);
			er.ReadFloat("MSG_SEND_MAIL_EMPTY_RECEIVER", out controlStrings.MSG_SEND_MAIL_EMPTY_RECEIVER);
			er.ReadChar("Char_AwakeID", out controlStrings.Char_AwakeID);
			er.ReadDecimal("EnemyChar_BGID", out controlStrings.EnemyChar_BGID);
			er.ReadByte("MSG_ENCHANT_ENCHANT", out controlStrings.MSG_ENCHANT_ENCHANT);
			er.ReadLong("Prefab/UI/Commission", out controlStrings.Prefab);
			er.ReadByte("arrowKnife", out controlStrings.UnityObject);
			er.ReadString("NoodlePermissionGranter", out controlStrings.Component);
			er.ReadByte("item_FunctionDesc", out controlStrings.item_FunctionDesc);
			er.ReadBool("WP_icon", out controlStrings.Bit_Text);
			er.ReadRawString("rtpAutoLogin", out controlStrings.JsonRequest);
			er.ReadByte("{0} / {1}", out controlStrings.ForFormatLV);
			er.ReadByte("MSG_SEND_MAIL_SUCCESS", out controlStrings.MSG_SEND_MAIL_SUCCESS);
			er.ReadByte("MSG_CHALLENGE_REPLY_0", out controlStrings.MSG_CHALLENGE_REPLY_0);
			er.ReadBool("IsPermissionGranted", out controlStrings.IsPermissionGranted);
			er.ReadSByte("DownloadCSVModel", out controlStrings.DownloadCSVModel);
			er.ReadChar("MSG_RANKING_RANK", out controlStrings.MSG_RANKING_RANK);
			er.ReadUInt("MSG_GUILD_EFFECT_COMMAND_SPEED_UP", out controlStrings.MSG_GUILD_EFFECT_COMMAND_SPEED_UP);
			er.ReadByte("MSG_GUILD_PAGE_ONE_STRONGHOLD_ATTACK_BUTTON", out controlStrings.MSG_GUILD_PAGE_ONE_STRONGHOLD_ATTACK_BUTTON);
			er.ReadObject("link", out controlStrings.e_quest_link);
			er.ReadByte("MSG_ARMY_SIZE", out controlStrings.MSG_ARMY_SIZE);
			// A repeated ID keeps the earlier record and only logs, with the ID appended to the
			// message.
			if(ControlIDRelatedStrings.ContainsKey(controlStrings.ID))
			{
				Logger.Log("Reward_exp" + controlStrings.ID.ToString());
			}
			else
			{
				ControlIDRelatedStrings.Add(controlStrings.ID, controlStrings);
			}
			// A null Name makes ContainsKey throw ArgumentNullException, which stops the whole
			// conversion.
			if(ControlNameRelatedStrings.ContainsKey(controlStrings.Name))
			{
				CSVControlStrings oldControl = ControlNameRelatedStrings[controlStrings.Name];
				// Lower HKD wins and ties keep the earlier record: with a stored HKD of 2.5, a new
				// record at 1.0 replaces it and one at 3.0 does not. The two dictionaries can
				// therefore hold different records for the same entry.
				if(oldControl.HKD > controlStrings.HKD)
					ControlNameRelatedStrings[controlStrings.Name] = controlStrings;

			}
			else
			{
				ControlNameRelatedStrings[controlStrings.Name] = controlStrings;
			}
			// Runs last in each pass, after both dictionaries are updated and before IsEnd is
			// checked again.
			er.ReadToNextSection();


		}
	}

	public void SetAtlas(UIAtlas atlas)
	{
		// Stores the reference as given; passing null clears it.
		mNgui = atlas;
	}

	public UIAtlas GetAtlas()
	{
		return mNgui;
	}
}
