using System.Collections.Generic;

// The logged-in player, reached as Main.gPlayer.
public class Player
{
	public string name = "";
	public uint accountId;
	public uint id { get { return accountId; } }
	public int level;
	public uint gold, copper;
	public List<string> ownerMail = new List<string>();
	public List<string> ownerFriendList = new List<string>();
	public int campFlag;
	public uint campChangeTime, campChangeRecoveryTime;
	public int loginTotalDays;
	// Non-zero once the player has answered the survey.
	public int surveyMenuAnswer;
	public int surveyAnswered { get { return surveyMenuAnswer; } }
	public bool ʊʌʋʋʋʍʌʍʋʌʍʋʋʍʌʌʊʊʌʊʊʊʌ;
	public string username { get { return name; } }
	public uint guildId, repgid;
	public List<TutorialCondition> tutorialAchievements = new List<TutorialCondition>();
	// The player's line-ups by number, each its partners' uids, and how many of a line-up's
	// positions the player's level opens.
	public Dictionary<uint, ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ> ʋʍʊʊʍʌʋʌʍʍʍʍʊʍʋʌʌʌʍʍʊʋʋ = new Dictionary<uint, ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ>();
	public int ʊʋʋʊʋʍʊʊʊʊʌʍʊʍʌʌʊʌʍʊʊʍʋ;
	public Player ʊʋʌʊʋʋʌʋʌʍʌʍʋʊʍʌʊʋʋʌʍʊʊ { get { return this; } }
	public Player Info { get { return this; } }
	public int Level { get { return level; } }
	public int OpenSlotCount { get { return ʊʋʋʊʋʍʊʊʊʊʌʍʊʍʌʌʊʌʍʊʊʍʋ; } }
	public Dictionary<uint, TournamentMaster> TournamentMasters = new Dictionary<uint, TournamentMaster>();
	public bool IsBusy;

	// The player's partners (Main.gUserData's), by uid, under the names the line-ups read.
	public Dictionary<uint, ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ> ʌʊʌʊʍʋʍʊʍʍʌʋʋʊʍʊʋʍʌʍʌʍʊ
	{
		get
		{
			Dictionary<uint, ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ> partners = new Dictionary<uint, ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ>();
			foreach (KeyValuePair<uint, UserPartnerData> p in Main.gUserData.partnerDict)
			{
				partners[p.Key] = p.Value;
			}
			return partners;
		}
	}
	public Dictionary<uint, ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ> Generals { get { return ʌʊʌʊʍʋʍʊʍʍʌʋʋʊʍʊʋʍʌʍʌʍʊ; } }
	public Dictionary<uint, UserPartnerData> allPartnerDic { get { return Main.gUserData.partnerDict; } }

	// Starts a commission with the cards in the slot.
	public void ʌʌʊʊʋʌʌʍʊʌʊʊʌʊʌʌʊʋʌʊʋʍʌ(uint missionID, List<uint> cards, byte slot)
	{
		Main.gPlayerData.request_mission_operation_beginning(missionID, cards, slot);
	}
}
