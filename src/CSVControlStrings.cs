/*
 * Holds one control-strings row as public fields of many value types with no logic, so each field
 * keeps its type's default until set: 0, false or '\0', and null for strings and e_quest_link.
 */
using System;
using System.Collections.Generic;

// A row of the control-strings table (ExcelDataManager).
public class CSVControlStrings
{
	public bool Bit_Text;
	public char Char_AwakeID;
	public string Component;
	public sbyte DownloadCSVModel;
	public short DownloadIMGModel;
	public bool EndMark;
	public decimal EnemyChar_BGID;
	public byte ForFormatLV;
	public float HKD;
	public sbyte HoNoUse;
	public uint ID;
	public bool IsPermissionGranted;
	public string JsonRequest;
	public short Lv;
	public byte MSG_ARMY_SIZE;
	public short MSG_CARD_DETAIL_ADD_ATTRI_HEADEE;
	public byte MSG_CARD_DETAIL_CARD_LOCKED;
	public byte MSG_CHALLENGE_REPLY_0;
	public short MSG_COPPER_SHOP_BUY_ERROR_COPPER_ENOUGH;
	public bool MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER;
	public double MSG_DUNGEON_FULL_HP_RECOVER;
	public byte MSG_ENCHANT_ENCHANT;
	public ulong MSG_GUILD_ACTION_ERROR_1;
	public uint MSG_GUILD_EFFECT_COMMAND_SPEED_UP;
	public byte MSG_GUILD_LIST_DIALOG_NAME_HEADER;
	public string MSG_GUILD_PAGE_ANNO_MODIFY_BUTTON;
	public byte MSG_GUILD_PAGE_ONE_STRONGHOLD_ATTACK_BUTTON;
	public ushort MSG_MAIL_CONTENT_HEADER;
	public char MSG_RANKING_RANK;
	public float MSG_SEND_MAIL_EMPTY_RECEIVER;
	public byte MSG_SEND_MAIL_SUCCESS;
	public string Name;
	public long Prefab;
	public byte Prefab_Effect_effect014_Item_Enchant;
	public string RTP_HonorQuest;
	public int RTP_THIS_WEEK;
	public bool RankC;
	/// <summary>
	/// Starts as an empty list, not null; Vertices below does the same, so both can be filled on a
	/// new instance without a null check.
	/// </summary>
	public List<ushort> Reselt = new List<ushort>();
	public short ShareReward_ID;
	public byte UnityObject;
	public List<uint> Vertices = new List<uint>();
	public long bufftime;
	public string button_B;
	/// <summary>
	/// Typed as object, so it accepts any value; value types are boxed and a reader must cast back
	/// to the stored type.
	/// </summary>
	public object e_quest_link;
	public int effect;
	public byte item_FunctionDesc;
	public ushort rank_SS;
	public byte rtp_test_iab;
	public short start_btn;
}
