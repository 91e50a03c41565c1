using System.Collections.Generic;

// The player's cards and items and what the player has collected (Main.gUserData, also
// Main.userData), filled from the log-in reply.
public class UserData
{
	public Dictionary<uint, UserPartnerData> partnerDict = new Dictionary<uint, UserPartnerData>();
	public Dictionary<uint, UserItemData> itemDict = new Dictionary<uint, UserItemData>();
	public List<uint> collectedGroupIdList = new List<uint>(), collectedItemUidList = new List<uint>();
	public List<uint> remainingPartnerUIDList = new List<uint>();
	public bool isTutorialFinished, skipTutorial;
	// The player, as the copper popup reads its gold.
	public Player userInfo { get { return Main.gPlayer; } }
}
