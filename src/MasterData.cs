using System;
using System.Collections.Generic;
using System.Reflection;

// The master data that the card scripts read (Main.gGlobal.masterData): partners, characters,
// items, and the skill table (Main.gGlobal.csvData.skillTable).
public class MasterData
{
	public PartnerMstTable partnerMst = new PartnerMstTable();
	public CharacterMstTable characterMst = new CharacterMstTable();
	public CollectItemMstTable collectItemMst = new CollectItemMstTable();

	public void Load()
	{
		partnerMst.partnerDict = Keyed<string, PartnerMst>("Tables/PartnerMst", p => p.uid.ToString());
		characterMst.characters = Keyed<uint, CharacterMst>("Tables/CharacterMst", c => c.uid);
		collectItemMst.collectParamDict = Keyed<uint, CollectItemMst>("Tables/CollectItemMst", i => i.itemUid);
	}

	// The rows of a text table by a key of each; a later row with the same key wins.
	public static Dictionary<TKey, T> Keyed<TKey, T>(string table, Func<T, TKey> key) where T : new()
	{
		Dictionary<TKey, T> rows = new Dictionary<TKey, T>();
		foreach (T row in Rows<T>(table))
		{
			rows[key(row)] = row;
		}
		return rows;
	}

	// Each row of a text table as a record whose public fields are named after the columns.
	public static List<T> Rows<T>(string table) where T : new()
	{
		List<T> rows = new List<T>();
		TextTableReader reader = new TextTableReader(table);
		MethodInfo read = typeof(TextTableReader).GetMethod("Read");
		for (reader.Begin(); !reader.End(); reader.Next())
		{
			T row = new T();
			foreach (FieldInfo field in typeof(T).GetFields())
			{
				object[] args = { field.Name, null };
				if ((bool)read.MakeGenericMethod(field.FieldType).Invoke(reader, args))
				{
					field.SetValue(row, args[1]);
				}
			}
			rows.Add(row);
		}
		return rows;
	}
}

public class PartnerMstTable
{
	public Dictionary<string, PartnerMst> partnerDict = new Dictionary<string, PartnerMst>();

	public PartnerMst getDataByUid(uint uid) { return partnerDict.GetValueOrDefault(uid.ToString()); }
	public PartnerMst GetCardInfoByID(uint uid) { return getDataByUid(uid); }
	public Honor GetHonor(uint uid) { return getDataByUid(uid); }
	public PartnerMst GetCard(uint uid) { return getDataByUid(uid); }
	public PartnerCSV FindPartner(uint uid) { return getDataByUid(uid); }
	public PartnerCSV GetPartner(uint uid) { return getDataByUid(uid); }
	// A battle unit's card (its art and names), and a cut-in's skill power, by partner uid.
	public PartnerMst getKey(uint uid) { return getDataByUid(uid); }
	public PartnerMst GetInfo(uint uid) { return getDataByUid(uid); }
}

public class CharacterMstTable
{
	public Dictionary<uint, CharacterMst> characters = new Dictionary<uint, CharacterMst>();

	public CharacterMst getDataById(uint uid) { return characters.GetValueOrDefault(uid); }
}

public class CollectItemMstTable
{
	public Dictionary<uint, CollectItemMst> collectParamDict = new Dictionary<uint, CollectItemMst>();

	public CollectItemMst findCollectParam(uint itemUid) { return collectParamDict.GetValueOrDefault(itemUid); }
	// An item as a commission's reward preview reads it.
	public MissionType GetMissionType(uint itemUid) { return findCollectParam(itemUid); }
	public MissionType FindMissionType(uint itemUid) { return findCollectParam(itemUid); }
	public ItemTimeData GetItemData(uint itemUid) { return findCollectParam(itemUid); }
}

public class SkillTable
{
	Dictionary<uint, SkillCSVInfo> skills = new Dictionary<uint, SkillCSVInfo>();

	public void Load(string table) { skills = MasterData.Keyed<uint, SkillCSVInfo>(table, s => s.uid); }
	public SkillCSVInfo GetSkill(uint uid) { return skills.GetValueOrDefault(uid); }
	public Dictionary<uint, SkillCSVInfo> skillDic_ { get { return skills; } }
	public SkillCSVInfo GetActiveSkill(uint uid) { return GetSkill(uid); }
	public SkillCSVInfo GetPassiveSkill(uint uid) { return GetSkill(uid); }
	public SkillCSVInfo GetLeaderSkill(uint uid) { return GetSkill(uid); }
	public SkillCSVInfo getKey(uint uid) { return GetSkill(uid); }
}
