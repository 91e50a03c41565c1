using System.Collections.Generic;

// The tournament's pack rules (Tables/TournamentPackRule): which partners and items a pack
// allows, and whether partner tags must be unique (limitType 1).
public class TournamentData
{
	public PackRules packRules = new PackRules();
}

public class PackRules
{
	public Dictionary<uint, PackRule> rules = new Dictionary<uint, PackRule>();

	public void Load(string table)
	{
		foreach (PackRule rule in MasterData.Rows<PackRule>(table))
		{
			rules[rule.uid] = rule;
		}
	}

	public PackRule GetPackRule(uint uid)
	{
		PackRule rule;
		return rules.TryGetValue(uid, out rule) ? rule : new PackRule();
	}
}

public class PackRule
{
	public uint uid, limitType;
	public List<uint> allowedPartnerIds = new List<uint>(), allowedItemIds = new List<uint>();
}
