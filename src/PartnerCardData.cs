using System.Collections.Generic;

// A partner card as the card-pack query describes it: its looks, its stars and its table record.
public class PartnerCardData
{
	public int rareType, lv, sn, jobType, rankLevel, requireAttr, bornStar, evolutionStar, grownStar, grownStarSecond, rageSpeedPoint, rageSpeedPointSecond, evolution;
	public string ssImagePath = "", imagePath = "", cardName = "";
	public List<ushort> awakeFeatureTypeID = new List<ushort>();
	public PartnerMst partner;
}
