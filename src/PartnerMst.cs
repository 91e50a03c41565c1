using System.Collections.Generic;

// A partner of the master data (Tables/PartnerMst): its table record and what the card list
// filters by.
public class PartnerMst : PartnerCSVInfo
{
	public uint uid, characterId, groupId;
	public int cardType, partnerType, attribute, style, series;
	public List<uint> skillUidList = new List<uint>(), tags = new List<uint>();

	public uint partnerId { get { return uid; } }
}
