// A partner of the player's as the enhance screen's material check reads it.
public class ArmyCardInfo2
{
	public PartnerInfo suppressCard;
}
