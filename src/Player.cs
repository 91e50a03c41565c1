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
	public Dictionary<uint, ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ> ʌʊʌʊʍʋʍʊʍʍʌʋʋʊʍʊʋʍʌʍʌʍʊ = new Dictionary<uint, ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ>();
	// The player's line-ups by number, each its partners' uids.
	public Dictionary<uint, ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ> ʋʍʊʊʍʌʋʌʍʍʍʍʊʍʋʌʌʌʍʍʊʋʋ = new Dictionary<uint, ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ>();

	// Starts a commission with the cards in the slot.
	public void ʌʌʊʊʋʌʌʍʊʌʊʊʌʊʌʌʊʋʌʊʋʍʌ(uint missionID, List<uint> cards, byte slot)
	{
		Main.gPlayerData.request_mission_operation_beginning(missionID, cards, slot);
	}
}
