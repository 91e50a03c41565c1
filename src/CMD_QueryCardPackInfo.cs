// A partner's stats as the partner detail popup's strength tab shows them: strength, intelligence
// and army, each with the bonus that its stones add.
public class CMD_QueryCardPackInfo
{
	public uint partnerID, strength, strengthBuff, intSencor, intSencorBuff, armsCount, armsCountBuff;

	public CMD_QueryCardPackInfo(PartnerInfo partner)
	{
		partnerID = partner.uid;
		strength = partner.atk;
		strengthBuff = partner.atkBonus;
		intSencor = partner.def;
		intSencorBuff = partner.defBonus;
		armsCount = partner.hp;
		armsCountBuff = partner.hpBonus;
	}
}
