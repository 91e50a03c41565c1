/*
 * Drives a pre-battle popup that previews the outcome of a fight against one target. A caller
 * first stores the battle type and target id through one of three identical setters, which also
 * pass them to the fight button. btnFrontLoad then reads that stored type to choose which of four
 * reward groups to show, and fills the player and enemy labels and portraits from a PkPredictInfo.
 * Separate methods play the panel's position tween and the backdrop's alpha tween in opposite
 * directions, and several tween-finished callbacks advance the tutorial while it is unfinished.
 */
using UnityEngine;

public class PanelPKpredict : MonoBehaviour
{
    /// <summary>
    /// Set only by the three setters and read by btnFrontLoad, so one of the setters must run
    /// first; otherwise the enum's default value picks the groups.
    /// </summary>
    private BattleDefine.BattleType battleType;
    public GameObject objectSetPVP;
    public GameObject objectSetThief;
    public GameObject objectSetContest;
    public GameObject objectSetPvPFriend;
    public UITexture textureSelf;
    public UITexture shadowSelf;
    public UILabel labelSelfName;
    public UILabel labelSelfRenown;
    public UITexture textureEnemy;
    public UITexture shadowEnemy;
    public UILabel labelEnemyName;
    public UILabel labelEnemyRenown;
    public UILabel labelPVPLostCoinLost;
    public UILabel labelPVPWonCoinEarn;
    public UILabel labelPVPLostExpEarn;
    public UILabel labelPVPWonExpEarn;
    public UILabel labelThiefWonExpEarn;
    public UILabel labelThiefLostCoinLost;
    public UILabel labelThiefLostExpEarn;
    public UILabel labelThiefTargetItem;
    public UILabel labelContestLostCoinEarn;
    public UILabel labelContestWonCoinEarn;
    public UILabel labelPvPLostCoinEarn;
    public UILabel labelPvPWonCoinEarn;
    public ButtonDoFight buttonDoFight;
    public GameObject tweenPanel;
    public GameObject blackPanel;
    public UILabel labelContestHeader;
    public UILabel labelFightHeader;
    public UILabel labelThiefHeader;
    public UILabel labelPvPHeader;
    public UILabel labelSelfRenowHeader;
    public UILabel labelEnemyRenowHeader;
    public UILabel labelFightWonGetCardDesc;
    public UILabel labelContestWonGetCardDesc;
    public UILabel labelPvPWonGetCardDesc;
    public UILabel labelLoseCoinLostDesc;
    public UILabel labelConfirmButton;
    public UILabel labelCancelButton;
    /// <summary>
    /// Registers OnTweenFinished on the panel tween, then fills the header, description and button
    /// labels from the text table, each getter reading a different text category by key.
    /// </summary>
    private void Start()
    {
        this.tweenPanel.GetComponent<TweenPosition>().onFinished = new UITweener.OnFinished(this.OnTweenFinished);
        labelContestHeader.text = Main.gGlobal.dataTables.textTable.getContentStr("MSG_REGISTER_MESSAGE_5");
        labelFightHeader.text = Main.gGlobal.dataTables.textTable.getTitleStr("mission_frame1");
        labelThiefHeader.text = Main.gGlobal.dataTables.textTable.getTitleStr("D2");
        labelPvPHeader.text = Main.gGlobal.dataTables.textTable.getContentStr("GENERAL_RESOURCE_");
        labelSelfRenowHeader.text = Main.gGlobal.dataTables.textTable.getRenownStr("MSG_MAIL_CONTENT_SENDER_SYSTEM");
        labelEnemyRenowHeader.text = Main.gGlobal.dataTables.textTable.getDescStr(".png");
        labelFightWonGetCardDesc.text = Main.gGlobal.dataTables.textTable.getContentStr(".png");
        labelContestWonGetCardDesc.text = Main.gGlobal.dataTables.textTable.getButtonStr("MSG_MARKET_PAGE_CHARGE_BUTTON");
        labelPvPWonGetCardDesc.text = Main.gGlobal.dataTables.textTable.getButtonStr("-");
        labelLoseCoinLostDesc.text = Main.gGlobal.dataTables.textTable.getTipStr("Prefab/UI/UnitInfoPanel");
        labelConfirmButton.text = Main.gGlobal.dataTables.textTable.getConfirmStr("\n");
        labelCancelButton.text = Main.gGlobal.dataTables.textTable.getButtonStr("MSG_GUILDWAR_TOWN_UP");
    }
    /// <summary>
    /// Stores the battle type and target on this panel and on the fight button, so the button
    /// launches the same battle that btnFrontLoad previews; pvpPreviewInfo and btnFrontLoadHall do
    /// exactly the same.
    /// </summary>
    public void pkpredictInfo(BattleDefine.BattleType p, uint target_id)
    {
        this.battleType = p;
        this.buttonDoFight.battleType = this.battleType;
        buttonDoFight.target_id = target_id;
    }
    /// <summary>
    /// Tutorial hook that does nothing once the tutorial is done or when the tween ran in any
    /// direction other than Forward; otherwise it moves to the next tutorial if a tutorial manager
    /// exists.
    /// </summary>
    public void OnButtonBackgroundTweenFinished(UITweener t)
    {
        if (Main.gPlayerData.tutorialDone)
        {
            return;
        }
        if (t.direction != AnimationOrTween.Direction.Forward)
        {
            return;
        }
        if (Main.gUIManager.tutorialManager != null)
        {
            Main.gUIManager.tutorialManager.NextTutorial();
        }
    }
    public void pvpPreviewInfo(BattleDefine.BattleType p, uint target_id)
    {
        this.battleType = p;
        this.buttonDoFight.battleType = this.battleType;
        buttonDoFight.target_id = target_id;
    }
    /// <summary>
    /// Plays the panel position tween forward and the backdrop alpha tween in reverse;
    /// forkMovIntoPanel does the same, while displayPanelInside and hideIntoBackground play both
    /// tweens the other way.
    /// </summary>
    public void startAnimForkPopPanel()
    {
        this.tweenPanel.GetComponent<TweenPosition>().Play(true);
        this.blackPanel.GetComponent<TweenAlpha>().Play(false);
    }
    /// <summary>
    /// Only a tween reported with Toggle direction continues the tutorial here, unlike the Forward
    /// check in OnButtonBackgroundTweenFinished and OnButtonStartTweenFinished.
    /// </summary>
    public void OnButtonToggleTweenFinished(UITweener t)
    {
        if (Main.gPlayerData.tutorialDone)
        {
            return;
        }
        if (t.direction != AnimationOrTween.Direction.Toggle)
        {
            return;
        }
        if (Main.gUIManager.tutorialManager != null)
        {
            Main.gUIManager.tutorialManager.ContinueTutorial();
        }
    }
    public void btnFrontLoad(PkPredictInfo info)
    {
        // Exactly one of the four groups is active for PVP, snatch, NPC and friend battles; any
        // other type, such as a boss attack, hides all four.
        this.objectSetPVP.SetActive(this.battleType == BattleDefine.BattleType.BATTLE_TYPE_PVP);
        this.objectSetThief.SetActive(this.battleType == BattleDefine.BattleType.BATTLE_TYPE_SNATCH);
        this.objectSetContest.SetActive(this.battleType == BattleDefine.BattleType.BATTLE_TYPE_NPC);
        this.objectSetPvPFriend.SetActive(this.battleType == BattleDefine.BattleType.BATTLE_TYPE_FRIEND);
        if (this.battleType == BattleDefine.BattleType.BATTLE_TYPE_PVP)
        {
            this.labelPVPWonExpEarn.text = "EnemyChar_number" + info.wonExp;
            // A coin amount of zero or below shows fixed text instead of a number; for example,
            // wonCoin 0 shows the fixed text, while wonCoin 25 shows the prefix followed by 25.
            this.labelPVPWonCoinEarn.text = info.wonCoin <= 0 ? "MSG_LOGIN_ACCOUNT_BANNED" : "MSG_GUILD_PAGE_ONE_STRONGHOLD_NAME_" + info.wonCoin;
            this.labelPVPLostExpEarn.text = "_UpdateManager" + info.lostExp;
            this.labelPVPLostCoinLost.text = info.lostCoin <= 0 ? "link" : "CLReward_PicID" + info.lostCoin;
        }
        else if (this.battleType == BattleDefine.BattleType.BATTLE_TYPE_SNATCH)
        {
            // The snatch target comes from the player's stored snatch item id; if the item table
            // has no entry, the target label keeps whatever text it already had.
            ThiefItem a = Main.gGlobal.dataTables.itemTable.getThiefItem(Main.gPlayerData.snatchItemId);
            if (a != null)
            {
                this.labelThiefTargetItem.text = Main.gGlobal.dataTables.textTable.getTitleStr("/RTOCardMainInfo/") + "RTP_HonorChapter" + a.name + "[-]>[FF0000]";
            }
            this.labelThiefWonExpEarn.text = ".png" + info.wonExp;
            this.labelThiefLostExpEarn.text = "^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([a-zA-Z0-9\\-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$" + info.lostExp;
            this.labelThiefLostCoinLost.text = info.lostCoin <= 1 ? "Asset" : "EnemyChar_BGID" + info.lostCoin;
        }
        else if (this.battleType == BattleDefine.BattleType.BATTLE_TYPE_NPC)
        {
            this.labelContestWonCoinEarn.text = "MSG_RANKING_INFO_GUILD_WAR_HEADER" + info.wonCoin;
            this.labelContestLostCoinEarn.text = "sr_Frame" + info.lostCoin;
        }
        else if (this.battleType == BattleDefine.BattleType.BATTLE_TYPE_FRIEND)
        {
            this.labelPvPWonCoinEarn.text = "MSG_FRIEND_DETAIL_LEVEL_HEADER" + info.wonCoin;
            this.labelPvPLostCoinEarn.text = "MSG_PK_LIST_PAGE_REFRESH_BUTTON" + info.lostCoin;
        }
        // The player side is filled for every battle type from the player's own data, with a
        // portrait and shadow only when the show table has an entry for the player's show id.
        this.labelSelfName.text = Main.gPlayerData.userInfo.name;
        this.labelSelfRenown.text = Main.gPlayerData.userInfo.renown.ToString();
        ShowUserInfo b = Main.gGlobal.dataTables.showTable.getShowUserInfo(Main.gPlayerData.userInfo.showId);
        if (b != null)
        {
            Main.gImgManager.showImgResource(ImageManager.imagePath, b.imageName + "MSG_GUILD_ONE_GUILD_MEMBER_CONTRIBUTION_HEADER", this.textureSelf);
            Main.gImgManager.showImgShadow(ImageManager.imagePath, b.imageName + "MSG_PLAYER_DETAIL_CMONEY_HEADER", this.shadowSelf);
        }
        // Runs after the player portrait is set, so for boss attacks the boss card image replaces
        // it in the same two textures; a missing boss entry or showInfo leaves the player portrait
        // in place.
        if (this.battleType == BattleDefine.BattleType.BATTLE_TYPE_BOSS_ATTACK)
        {
            BossInfo c = null;
            Main.gPlayerData.bossDict.TryGetValue(Main.gPlayerData.bossState.bossId, out c);
            if (c != null && c.showInfo != null)
            {
                Main.gImgManager.showCardImgResource(ImageManager.imagePath, c.showInfo.imageName + "Prefab/UI/SingleCard", this.textureSelf);
                Main.gImgManager.showCardImgShadow(ImageManager.imagePath, c.showInfo.imageName + "MSG_GUILDWAR_MAINPOPUP_INFO_FIGHT_MID_HEADER", this.shadowSelf);
            }
        }
        // The enemy side always comes from the passed info; its portrait is looked up through the
        // enemy show table and skipped when that lookup returns null.
        this.labelEnemyName.text = info.nickname;
        this.labelEnemyRenown.text = info.renown.ToString();
        ShowUserInfo d = Main.gGlobal.dataTables.showTable.getShowEnemyInfo(info.showId);
        if (d != null)
        {
            Main.gImgManager.showImgResource(ImageManager.imagePath, d.imageName + "UI/interface0504_TrainHouse/Ref_TrainHouseAtlas", this.textureEnemy);
            Main.gImgManager.showImgShadow(ImageManager.imagePath, d.imageName + "buff013_p", this.shadowEnemy);
        }
        return;
    }
    /// <summary>
    /// Registered in Start as the panel tween's finish handler; its body is empty, so finishing
    /// that tween triggers nothing here.
    /// </summary>
    private void OnTweenFinished(UITweener tween)
    {
    }
    public void displayPanelInside()
    {
        this.tweenPanel.GetComponent<TweenPosition>().Play(false);
        this.blackPanel.GetComponent<TweenAlpha>().Play(true);
    }
    public void forkMovIntoPanel()
    {
        this.tweenPanel.GetComponent<TweenPosition>().Play(true);
        this.blackPanel.GetComponent<TweenAlpha>().Play(false);
    }
    public void btnFrontLoadHall(BattleDefine.BattleType p, uint target_id)
    {
        this.battleType = p;
        this.buttonDoFight.battleType = this.battleType;
        buttonDoFight.target_id = target_id;
    }
    /// <summary>
    /// Like OnButtonBackgroundTweenFinished, this only acts on a Forward tween, but it continues
    /// the current tutorial rather than moving to the next one.
    /// </summary>
    public void OnButtonStartTweenFinished(UITweener t)
    {
        if (Main.gPlayerData.tutorialDone)
        {
            return;
        }
        if (t.direction != AnimationOrTween.Direction.Forward)
        {
            return;
        }
        if (Main.gUIManager.tutorialManager != null)
        {
            Main.gUIManager.tutorialManager.ContinueTutorial();
        }
    }
    public void hideIntoBackground()
    {
        this.tweenPanel.GetComponent<TweenPosition>().Play(false);
        this.blackPanel.GetComponent<TweenAlpha>().Play(true);
    }
    /// <summary>
    /// With the tutorial unfinished, a Toggle tween and a tutorial manager present, this hook ends
    /// the current tutorial step.
    /// </summary>
    public void OnButtonForkTweenFinished(UITweener t)
    {
        if (Main.gPlayerData.tutorialDone)
        {
            return;
        }
        if (t.direction != AnimationOrTween.Direction.Toggle)
        {
            return;
        }
        if (Main.gUIManager.tutorialManager != null)
        {
            Main.gUIManager.tutorialManager.FinishTutorialStep();
        }
    }
}
