/*
 * Holds one row's values as public fields with no behaviour of its own, so whatever reader fills
 * it decides how each column becomes a field. The list fields start as empty lists rather than
 * null. Strings start as null and value fields start at their type's default until a reader sets
 * them.
 */
using System;
using System.Collections.Generic;

// A row of the item-base CSV table (BaseCsv).
public class ItemBaseCsv
{
	public bool battleleader;
	/// <summary>
	/// checkInfo_ids_list is the only ushort list, so values added to it must fit in 0 to 65535.
	/// </summary>
	public List<ushort> checkInfo_ids_list = new List<ushort>();
	public List<uint> checkInfo_list = new List<uint>();
	public uint checkInfo_list_information;
	public uint checkInfo_list_range;
	public uint checkPass_ids_list;
	public List<uint> checkPvePass_ids_list = new List<uint>();
	public uint commissionIconName;
	public bool concat_info;
	public byte count;
	public short exchange_id;
	public byte fName;
	public short farmland_time;
	public int formation_info_list;
	public short iconType;
	public uint name;
	public bool partnerSelect;
	public int point;
	/// <summary>
	/// region_id and skill_second_list are the only string fields, so these two stay null when a
	/// row leaves them unset.
	/// </summary>
	public string region_id;
	public int repeat_group_id;
	public bool sType;
	public uint skillTooltipDescription;
	public float skill_change_image;
	public float skill_description;
	public uint skill_first_type;
	public uint skill_hit;
	public long skill_hit_range;
	public ushort skill_id;
	public bool skill_info;
	public string skill_second_list;
	public int skill_second_type;
	public uint skill_select_image;
	/// <summary>
	/// Typed as DateTime rather than text, and a row that never sets it keeps default(DateTime).
	/// </summary>
	public DateTime startTimeStr;
	public byte track_id;
	public float train_task;
	public ushort troop;
	public float troop_lv_up_point;
	public short unlock_achieve_group_id;
	public long unlock_group_id;
	public short unlock_open_list;
	public float unlock_reward_info;
	public ushort unlock_reward_type;
	public bool w_attr_id;
	public double w_attr_num;
	public double w_attr_num_range;
	public uint w_attr_str;
	public int w_attr_type;
	public long weaponInfo;
	public uint weapon_region;
}
