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
		foreach (PartnerMst p in Rows<PartnerMst>("Tables/PartnerMst"))
		{
			partnerMst.partnerDict[p.uid.ToString()] = p;
		}
		foreach (CharacterMst c in Rows<CharacterMst>("Tables/CharacterMst"))
		{
			characterMst.characters[c.uid] = c;
		}
		foreach (CollectItemMst i in Rows<CollectItemMst>("Tables/CollectItemMst"))
		{
			collectItemMst.collectParamDict[i.itemUid] = i;
		}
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

	public PartnerMst getDataByUid(uint uid)
	{
		PartnerMst partner;
		return partnerDict.TryGetValue(uid.ToString(), out partner) ? partner : null;
	}
}

public class CharacterMstTable
{
	public Dictionary<uint, CharacterMst> characters = new Dictionary<uint, CharacterMst>();

	public CharacterMst getDataById(uint uid)
	{
		CharacterMst character;
		return characters.TryGetValue(uid, out character) ? character : null;
	}
}

public class CollectItemMstTable
{
	public Dictionary<uint, CollectItemMst> collectParamDict = new Dictionary<uint, CollectItemMst>();

	public CollectItemMst findCollectParam(uint itemUid)
	{
		CollectItemMst item;
		return collectParamDict.TryGetValue(itemUid, out item) ? item : null;
	}
}

public class SkillTable
{
	Dictionary<uint, SkillCSVInfo> skills = new Dictionary<uint, SkillCSVInfo>();

	public void Load(string table)
	{
		foreach (SkillCSVInfo skill in MasterData.Rows<SkillCSVInfo>(table))
		{
			skills[skill.uid] = skill;
		}
	}

	public SkillCSVInfo GetSkill(uint uid)
	{
		SkillCSVInfo skill;
		return skills.TryGetValue(uid, out skill) ? skill : null;
	}
}
