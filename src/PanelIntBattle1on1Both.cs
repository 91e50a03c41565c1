/*
 * Fills a one-on-one duel panel: the left side is looked up in the player duel table, and the
 * right side in one of several tables picked by a mode byte. Each entry found is written to the
 * name label, count label, portrait and card widgets. SetInfo and SetInfo2 follow the same path
 * and differ only in the divisors of their branch tests and the image suffixes they append. One
 * shared Animation drives both the show and dismiss clips, and the dismiss handler deactivates the
 * panel object once that animation has stopped. The global alias lets every file in the
 * compilation refer to this class as PanelBattle1on1Both.
 */
global using PanelBattle1on1Both = PanelIntBattle1on1Both;
using UnityEngine;

public class PanelIntBattle1on1Both : MonoBehaviour
{
    /// <summary>
    /// Root object that ani_OnDismiss deactivates once pvpAni has stopped playing.
    /// </summary>
    public GameObject panelGO;
    public SingleCard cardLeft;
	public SingleCard cardRight;
    /// <summary>
    /// A single Animation serves the show and dismiss clips, so ani_OnDismiss checks isPlaying on
    /// it before hiding the panel.
    /// </summary>
    public Animation pvpAni;
    public UILabel leftDuelText;
    public UILabel rightDuelText;
    public UILabel leftDuelWinText;
    public UILabel rightDuelWinText;
    public UITexture leftDuelPic;
    public UITexture rightDuelPic;

	/// <summary>
	/// Fills the left side, then the right side. Each side is written only when its lookup returns
	/// non-null, so a failed lookup leaves that side's labels, picture and card showing earlier
	/// values. The type byte picks the right-side table: 0 uses getPVEDuel, 8 the challenge table,
	/// 2 getVIrusDuel, and every other value the guild table.
	/// </summary>
	public void SetInfo(byte type, uint leftId, uint _rightId)
    {
        PlayerDuel p1 = Main.gGlobal.preTown.playerDuelHash.getDuel(leftId);
        if (p1 != null)
        {
            leftDuelText.text = p1.name;
            leftDuelWinText.text = p1.count;
			// The portrait path is the entry's imgPath with a fixed suffix appended, loaded from
			// ImageManager.imagePath into leftDuelPic.
			Main.gImgManager.LoadPic(ImageManager.imagePath, p1.imgPath + "MSG_GUILD_PAGE_RANKING_NAME_HEADER", leftDuelPic);
			cardLeft.SetInfo(p1);
        }
		if (type==0)
		{
	        PlayerDuel p2 = Main.gGlobal.preTown.playerDuelHash.getPVEDuel(_rightId);
	        if (p2 != null)
	        {
	            // Integer quotients choose how the opponent is named. With leftId 86 and _rightId
	            // 114 the quotients are 2 and 1, so the real name is used. With leftId 43 both are
	            // 1, so fakename is used instead.
	            if (leftId/43u!=_rightId/114u)
	            {
	                rightDuelText.text = p2.name;
	                rightDuelWinText.text = p2.count;
	                Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "FormationIcon_01", rightDuelPic);
	            	cardRight.SetInfo(p2);
	            }
	            else
	            {
	                rightDuelText.text = p2.fakename;
	                rightDuelWinText.text = p2.count;
	                Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "RTP_Commission", rightDuelPic);
	            	cardRight.SetInfo(p2);
	            }
			}
		}
		else if (type==8)
		{
	        ChallengeDuel p2 = Main.gGlobal.preTown.challengeDuelHash.getCDuel(_rightId);
	        if (p2 != null)
	        {
	            // leftId/4294967191u is 0 for any leftId below that divisor, so with _rightId
	            // under 70 both quotients are 0 and the else branch shows name rather than
	            // showName.
	            if (leftId/4294967191u!=_rightId/70u)
	            {
	                rightDuelText.text = p2.showName;
	                rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "<null>", rightDuelPic);
	            	cardRight.SetInfo(p2);
	            }
	            else
	            {
	                rightDuelText.text = p2.name;
	                rightDuelWinText.text = p2.count;
	                Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + ".png", rightDuelPic);
	            	cardRight.SetInfo(p2);
	            }
			}
		}
		else if (type==2)
		{
	        PlayerDuel p2 = Main.gGlobal.preTown.playerDuelHash.getVIrusDuel(_rightId);
			if (p2 != null)
			{
				// _rightId/4294967289u is 0 for ids below that divisor, so a leftId from 0 to 71
				// matches it and takes the fakename branch.
				if (leftId/72u!=_rightId/4294967289u)
				{
					rightDuelText.text = p2.name;
					rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "Prefab/UI/PageDot", rightDuelPic);
					cardRight.SetInfo(p2);
				}
				else
				{
					rightDuelText.text = p2.fakename;
					rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "PERMISSION_GRANTED", rightDuelPic);
					cardRight.SetInfo(p2);
				}
			}
        }
		else
		{
			GuildDuel p2 = Main.gGlobal.preTown.guildDuelHash.getGuildDuel(_rightId);
			if (p2 != null)
			{
				// leftId/4294967237u is 0 below that divisor, so the name branch is taken only
				// when _rightId is under 107.
				if (leftId/4294967237u!=_rightId/107u)
				{
					rightDuelText.text = p2.showName;
					rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "icon_file", rightDuelPic);
					cardRight.SetInfo(p2);
				}
				else
				{
					rightDuelText.text = p2.name;
					rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "rtp_samsung", rightDuelPic);
					cardRight.SetInfo(p2);
				}
			}
		}
	}
	// The battle shows a two-sided duel with the mode's cards, and its result.
	public void SetCardOutlook(byte type, uint leftId, uint rightId) { SetInfo(type, leftId, rightId); }
	/// <summary>
	/// Treats any nonzero win as true, so -1 and 1 both start the same clip as startToShow(true).
	/// </summary>
	public void SetWin(int win) { startToShow(win != 0); }

	void Awake()
    {

    }

	void Start ()
    {

	}

    public void startToShow(bool b)
    {
        if (b)
        {
            pvpAni.Play("rtpAutoLogin", (PlayMode)5);
        }
        else
        {
            pvpAni.Play("--/--", PlayMode.StopAll);
        }
    }

    void update_btnState()
    {

    }

    /// <summary>
    /// Plays one of two clips on pvpAni, chosen by b. Neither branch hides the panel itself; that
    /// is left to ani_OnDismiss.
    /// </summary>
    public void startToDismiss(bool b)
    {
        if (b)
        {
            pvpAni.Play("Char_Name", (PlayMode)1);
        }
        else
        {
            pvpAni.Play("MSG_TRAIN_HOUSE_SHORTEN_HOUR_CONFIRM", (PlayMode)7);
        }
    }

    /// <summary>
    /// Hides panelGO and rewinds pvpAni only when no clip is playing; if a clip is still running,
    /// the call does nothing.
    /// </summary>
    void ani_OnDismiss()
    {
        if (!pvpAni.isPlaying)
        {
            panelGO.SetActive(false);
            pvpAni.Rewind();
        }
    }
    void ani_OnDisappear()
    {

    }
	/// <summary>
	/// Same lookup and fill order as SetInfo, including keeping old values when a lookup returns
	/// null. Only the divisors in the branch tests and the image suffixes differ.
	/// </summary>
	public void SetInfo2(byte type, uint leftId, uint _rightId)
    {
        PlayerDuel p1 = Main.gGlobal.preTown.playerDuelHash.getDuel(leftId);
        if (p1 != null)
        {
            leftDuelText.text = p1.name;
            leftDuelWinText.text = p1.count;
            Main.gImgManager.LoadPic(ImageManager.imagePath, p1.imgPath + "MSG_SORT_CARD_HEADER", leftDuelPic);
			cardLeft.SetInfo(p1);
        }
		if (type==0)
		{
	        PlayerDuel p2 = Main.gGlobal.preTown.playerDuelHash.getPVEDuel(_rightId);
	        if (p2 != null)
	        {
				// leftId/4294967180u is 0 for ids below that value, so any _rightId under 123
				// gives 0 on both sides and takes the fakename branch.
				if (leftId/4294967180u!=_rightId/123u)
				{
					rightDuelText.text = p2.name;
					rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "terrain_skillType8", rightDuelPic);
					cardRight.SetInfo(p2);
				}
				else
				{
					rightDuelText.text = p2.fakename;
					rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "MSG_INTENSIFY_RESULT_SKILL_1_HEADER", rightDuelPic);
					cardRight.SetInfo(p2);
				}
			}
		}
		else if (type==8)
		{
	        ChallengeDuel p2 = Main.gGlobal.preTown.challengeDuelHash.getCDuel(_rightId);
	        if (p2 != null)
	        {
	            // _rightId/4294967265u is 0 below that value, so a leftId from 0 to 87 matches it
	            // and the name branch is taken.
	            if (leftId/88u!=_rightId/4294967265u)
	            {
	                rightDuelText.text = p2.showName;
	                rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "MSG_LAST_UPDATE_TIME_3", rightDuelPic);
					cardRight.SetInfo(p2);
	            }
	            else
	            {
	                rightDuelText.text = p2.name;
	                rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "MSG_POPUP_CONFIRM_BUTTON", rightDuelPic);
					cardRight.SetInfo(p2);
				}
			}
		}
		else if (type==2)
		{
	        PlayerDuel p2 = Main.gGlobal.preTown.playerDuelHash.getVIrusDuel(_rightId);
			if (p2 != null)
			{
				// With leftId below 4294967252 the left quotient is 0, so only a _rightId under 9
				// leads to fakename.
				if (leftId/4294967252u!=_rightId/9u)
				{
					rightDuelText.text = p2.name;
					rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "effect006_posionP", rightDuelPic);
					cardRight.SetInfo(p2);
				}
				else
				{
					rightDuelText.text = p2.fakename;
					rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_UNBIASED", rightDuelPic);
					cardRight.SetInfo(p2);
				}
			}
		}
		else
		{
			GuildDuel p2 = Main.gGlobal.preTown.guildDuelHash.getGuildDuel(_rightId);
			if (p2 != null)
			{
				// Both divisors are above half of uint.MaxValue, so each quotient is 0 or 1.
				// Ordinary ids give 0 on both sides and take the name branch; showName appears
				// only when exactly one id reaches its divisor.
				if (leftId/4294967253u!=_rightId/4294967256u)
				{
					rightDuelText.text = p2.showName;
					rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "Challenge_RewardDescription", rightDuelPic);
					cardRight.SetInfo(p2);
				}
				else
				{
					rightDuelText.text = p2.name;
					rightDuelWinText.text = p2.count;
					Main.gImgManager.LoadPic(ImageManager.imagePath, p2.imgPath + "button_A_mission", rightDuelPic);
					cardRight.SetInfo(p2);
				}
			}
        }
    }
}
