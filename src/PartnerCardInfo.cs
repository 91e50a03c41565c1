global using ʍʍʍʌʋʋʌʊʌʍʋʌʋʌʊʊʋʋʍʌʋʊʊ = PartnerCardInfo;

// One partner entry of the card list: the master record, the player's partner when owned, and
// its state in the list.
public class PartnerCardInfo
{
	public PartnerMst mstData;
	public UserPartnerData userData;
	public CharacterMst characterData;
	public bool isSelected, isCollected, isFavorite;

	public UserPartnerData info { get { return userData; } }
	public PartnerMst slotInfo { get { return mstData; } }
	public bool isFilled { get { return isCollected; } }
	public bool isLocked { get { return userData != null && userData.lockState > 0; } }
}
