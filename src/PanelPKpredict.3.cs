/*
 * Drives a pre-battle prediction panel that slides in and out on tweens. Two setup methods set
 * every header, description and button label through GuiPhotoMgr lookups, and each attaches a
 * different finished handler to the panel's position tween. Whichever setup ran last decides what
 * the end of that tween calls. update fills in the reward and loss figures for the battle type
 * stored in ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ, followed by the player's and the enemy's names, ranks and
 * portraits. mDestroy plays both tweens backward to close the panel.
 */
using UnityEngine;

public partial class PanelPKpredict : MonoBehaviour
{
	/// <summary>
	/// Assigning onFinished replaces any earlier handler rather than adding to it, so after this
	/// call only onFinishTweenPosition runs when the position tween ends.
	/// </summary>
	private void mCreateTweenOnFinished()
	{
		this.tweenPanel.GetComponent<TweenPosition>().onFinished = new UITweener.OnFinished(this.onFinishTweenPosition);
		this.labelContestHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.PackageMessage("Prefab/UI/Panel PopupCardGet");
		this.labelFightHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getMsg("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER");
		this.labelThiefHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getMsgText("MSG_RESET_QUEST_CONTENT");
		this.labelPvPHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getString("CSV");
		this.labelSelfRenowHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getString("/");
		this.labelEnemyRenowHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getText("\n[FFD700]");
		this.labelFightWonGetCardDesc.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getMsgText("soldier_id");
		this.labelContestWonGetCardDesc.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getMsg("MSG_COLOSSEUM_GROUP_");
		this.labelPvPWonGetCardDesc.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getText("MSG_MAIL_FRIEND_MAIL_PREVIEW");
		this.labelLoseCoinLostDesc.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getMsg(".png");
		this.labelConfirmButton.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getMsg("MSG_PARTNER_CLASS_");
		this.labelCancelButton.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getMsgText("button_disable_mission");
	}

	/// <summary>
	/// Runs in a fixed order: group visibility, then the labels for the current battle type, then
	/// the player's side, then the enemy's side.
	/// </summary>
	public void update(PKpredictData data)
	{
		// Each group is active only when the battle type equals the single value it is compared
		// with, and is hidden otherwise.
		this.objectSetPVP.SetActive(this.ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleData.BATTLE_TYPE.BATTLE_TYPE_SNATCH);
		this.objectSetThief.SetActive(this.ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleData.BATTLE_TYPE.BATTLE_TYPE_PVP);
		this.objectSetContest.SetActive(this.ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleData.BATTLE_TYPE.BATTLE_TYPE_NPC);
		this.objectSetPvPFriend.SetActive(this.ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleData.BATTLE_TYPE.BATTLE_TYPE_FRIEND);
		if (this.ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleData.BATTLE_TYPE.BATTLE_TYPE_NORMAL)
		{
			this.labelPVPWonExpEarn.text = "MSG_ENHACE_FAIL_MONEY_NOT_ENOUGH" + data.mWinExp;
			// The amount is shown only when it is above 1. A win coin of 0 or 1 falls back to the
			// fixed string, while the lose-coin line below shows its amount for any positive
			// value.
			this.labelPVPWonCoinEarn.text = (data.mWinCoin > 1u) ? ("Battle_unit_Frame (7)" + data.mWinCoin) : "MSG_GUILD_ACTION_ERROR_2";
			this.labelPVPLostExpEarn.text = ".png" + data.mLoseExp;
			this.labelPVPLostCoinLost.text = (data.mLoseCoin > 0u) ? ("Lv --/--" + data.mLoseCoin) : "MSG_INTENSIFY_PAGE_CONSUME";
		}
		else if (this.ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleData.BATTLE_TYPE.BATTLE_TYPE_PVP)
		{
			// The PVP record is looked up by mPvpIndex. When it is null, the target label keeps
			// its previous text, but the exp and coin labels below are still refreshed.
			NetPVP netPVP = Main.gGlobal.DataCenter.GlobalServerData.getNowPvpData(Main.gMainGlobalData.mPvpIndex);
			if (netPVP != null)
			{
				this.labelThiefTargetItem.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getMsgFormat("MSG_TOURNAMENT_PREMATCH_RESET_SCORE_CONFIRM") + "MSG_MENU_CARD_LIST_NULL" + netPVP.UserName + "MSG_REGISTER_MESSAGE_1";
			}
			this.labelThiefWonExpEarn.text = "rank_SS" + data.mWinExp;
			this.labelThiefLostExpEarn.text = "RTP_Item" + data.mLoseExp;
			this.labelThiefLostCoinLost.text = (data.mLoseCoin > 0u) ? ("buff_ADATK" + data.mLoseCoin) : "MSG_REFRESH_TIME";
		}
		else if (this.ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleData.BATTLE_TYPE.BATTLE_TYPE_NPC)
		{
			this.labelContestWonCoinEarn.text = "MSG_GUILD_PAGE_MAIN_PAGE_RESOURCE_HEADER" + data.mWinCoin;
			this.labelContestLostCoinEarn.text = "/[00FF00]" + data.mLoseCoin;
		}
		else if (this.ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleData.BATTLE_TYPE.BATTLE_TYPE_PVP_FRIEND)
		{
			this.labelPvPWonCoinEarn.text = "Battle_unit_Frame (4)" + data.mWinCoin;
			this.labelPvPLostCoinEarn.text = "\n" + data.mLoseCoin;
		}
		// The player's name and rank are set for every battle type, whatever branch ran above.
		this.labelSelfName.text = Main.gMainGlobalData.mUserInfo.nickName;
		this.labelSelfRenown.text = Main.gMainGlobalData.mUserInfo.uRank.ToString();
		// The portrait comes from the preset of the player's active group. If no preset is found,
		// textureSelf and shadowSelf keep whatever images they held before.
		sBattlePreset sBattlePreset = Main.gGlobal.DataCenter.MemoryData.findPreset(Main.gMainGlobalData.mUserInfo.mUseGroupId);
		if (sBattlePreset != null)
		{
			Main.gImgManager.SetPicture(ImageManager.imagePath, sBattlePreset.mFaceC + "itemskill_id", this.textureSelf);
			Main.gImgManager.SetPictureFit(ImageManager.imagePath, sBattlePreset.mFaceC + "button_A", this.shadowSelf);
		}
		// For RTP battles this block runs after the preset images were set, so a found face card
		// overrides both self textures.
		if (this.ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleData.BATTLE_TYPE.BATTLE_TYPE_RTP)
		{
			SoldierCard soldierCard = null;
			// If the key is missing, TryGetValue leaves soldierCard null, which the next check
			// skips along with a card that has no base info.
			Main.gMainGlobalData.mHaveItem.TryGetValue(Main.gMainGlobalData.rtpData.mFaceItem, out soldierCard);
			if (soldierCard != null && soldierCard.mBaseSoldierInfo != null)
			{
				Main.gImgManager.SetTexture(ImageManager.imagePath, soldierCard.mBaseSoldierInfo.mFaceC + "rtpAwakeEffect", this.textureSelf);
				Main.gImgManager.LoadPic(ImageManager.imagePath, soldierCard.mBaseSoldierInfo.mFaceC + "MSG_COUNTRYWAR_BATTLE_RECOVER_TIRENESS", this.shadowSelf);
			}
		}
		// Enemy details come entirely from data, with the portrait taken from the enemy preset for
		// data.mUseGroupId. A missing preset leaves the enemy textures unchanged.
		this.labelEnemyName.text = data.mEnemyName;
		this.labelEnemyRenown.text = data.uRank.ToString();
		sBattlePreset sBattlePreset2 = Main.gGlobal.DataCenter.MemoryData.findEnemyPreset(data.mUseGroupId);
		if (sBattlePreset2 != null)
		{
			Main.gImgManager.SetTexture(ImageManager.imagePath, sBattlePreset2.mFaceC + "bar2", this.textureEnemy);
			Main.gImgManager.LoadPicFitNature(ImageManager.imagePath, sBattlePreset2.mFaceC + "MSG_COPPER_PAGE_EMONEY_TAG_HEADER", this.shadowEnemy);
		}
	}

	/// <summary>
	/// Nothing happens during a scene change or when the tween ran in reverse, as it does in
	/// mDestroy. Only a forward, opening finish reaches inCreateAlert, and only when MenuEntrance
	/// exists.
	/// </summary>
	public void onFinishTweenPosition(UITweener tween)
	{
		if (Main.gMainGlobalData.mIsChangingScene)
		{
			return;
		}
		if (tween.direction != AnimationOrTween.Direction.Forward)
		{
			return;
		}
		if (Main.gUIManager.MenuEntrance != null)
		{
			Main.gUIManager.MenuEntrance.inCreateAlert();
		}
	}

	/// <summary>
	/// Sets the same labels as mCreateTweenOnFinished but swaps the finished handler to
	/// onFinishDestroy.
	/// </summary>
	private void mDestroyTweenOnFinished()
	{
		this.tweenPanel.GetComponent<TweenPosition>().onFinished = new UITweener.OnFinished(this.onFinishDestroy);
		this.labelContestHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getMsg("Red");
		this.labelFightHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getText("--");
		this.labelThiefHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getString("EARTH");
		this.labelPvPHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getMsg("CSV/");
		this.labelSelfRenowHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getLabel("/");
		this.labelEnemyRenowHeader.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getTitle("MSG_SYSTEM_MUSIC_HEADER");
		this.labelFightWonGetCardDesc.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getDesc("rank_SR");
		this.labelContestWonGetCardDesc.text = Main.gGlobal.DataCenter.GuiPhotoMgr.PackageMessage("MSG_TOURNAMENT_GET_PRIZE_");
		this.labelPvPWonGetCardDesc.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getWord("00");
		this.labelLoseCoinLostDesc.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getDesc("MSG_GUILD_PAGE_WAR_PEACE_INDRO");
		this.labelConfirmButton.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getText("buff011_p");
		this.labelCancelButton.text = Main.gGlobal.DataCenter.GuiPhotoMgr.getButtonText("      > ");
	}

	/// <summary>
	/// Both tweens play backward, and the position tween's end then calls whichever handler was
	/// assigned last.
	/// </summary>
	public void mDestroy()
	{
		this.tweenPanel.GetComponent<TweenPosition>().Play(false);
		this.blackPanel.GetComponent<TweenAlpha>().Play(false);
	}
}
