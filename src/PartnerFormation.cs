global using MonsterProto = PartnerFormation;

// A line-up's formation (Tables/PartnerFormation), by its id: the level and tournament master
// that open it, and its texts and unlock needs as the formation editor shows them.
public class PartnerFormation
{
	public uint uid, tournamentMasterId, intensifyPageReq, dependency;
	public int requiredLevel;
	public string name = "", description = "";
}
