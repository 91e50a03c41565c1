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

	public void Load(string table) { rules = MasterData.Keyed<uint, PackRule>(table, r => r.uid); }
	public PackRule GetPackRule(uint uid) { return rules.GetValueOrDefault(uid) ?? new PackRule(); }
}

public class PackRule
{
	public uint uid, limitType;
	public List<uint> allowedPartnerIds = new List<uint>(), allowedItemIds = new List<uint>();
}
