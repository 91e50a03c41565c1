/*
 * Fills a pre-battle prediction panel for one opponent: the win and loss rewards for the stored
 * battle type, the player's and the opponent's names, renown and portraits. PVPpredictByPopupEvent
 * stores that battle type in the panel and on the fight button, so it must run before setInfo,
 * which reads it. Init and PopupEvent each fill the same header and button labels from different
 * keys and set which method runs when the panel's position tween ends. The confirm and cancel
 * handlers close panels only under the same three-part guard.
 */
using AnimationOrTween;
using UnityEngine;

public partial class PanelPKpredict : MonoBehaviour
{
	public void setInfo(PKTargetInfo target)
	{
		// Only the group matching the stored battle type is shown. Each type turns on one group, and a
		// type with no match leaves every group hidden.
		objectSetPVP.SetActive(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_PVP);
		objectSetThief.SetActive(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_SNATCH);
		objectSetContest.SetActive(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_GUILDWAR);
		objectSetPvPFriend.SetActive(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_PVP2);
		// The branches test the same stored type as the group toggles above, so only the visible
		// group's labels are rewritten. Labels in hidden groups keep whatever text they had
		// before.
		if (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_PVP)
		{
			labelPVPWonExpEarn.text = "dailymission_id" + target.WinExp;
			// WinGold is unsigned, so this test catches only 0 and 1. For example, 1 shows the
			// fixed string, while 2 shows the prefix followed by "2".
			labelPVPWonCoinEarn.text = ((target.WinGold <= 1u) ? "shopItem035" : ("mission_frame1" + target.WinGold));
			labelPVPLostExpEarn.text = "item_type" + target.LoseExp;
			// The loss label follows the same rule: LoseGold of 0 or 1 shows the fixed string
			// instead of a number.
			labelPVPLostCoinLost.text = ((target.LoseGold <= 1u) ? "MSG_BOSS_DETAIL_REMAIN_TIME_HEADER" : ("MSG_RANKING_RANK" + target.LoseGold));
		}
		else if (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_SNATCH)
		{
			// The partner comes from the player's stored treasure target partner, not from target.
			// If no info is found, the item label keeps its previous text.
			PartnerInfo info = Main.gGlobal.dataManager.partnerInfoManager.GetInfo(Main.gPlayerData.mTreasureTargetPartner);
			if (info != null)
			{
				labelThiefTargetItem.text = Main.gGlobal.dataManager.classGlobalDataName.GetSymbol("Audio/rtp_sfx26") + "MSG_TOURNAMENT_PREMATCH_NO_LEADER" + info.name + "Prefab/UI/LineEffect";
			}
			labelThiefWonExpEarn.text = "effect013_fireSparkP" + target.WinExp;
			labelThiefLostExpEarn.text = "Failed to load " + target.LoseExp;
			// Here only 0 picks the fixed string, so a LoseGold of 1 is shown as a number.
			labelThiefLostCoinLost.text = ((target.LoseGold <= 0u) ? "Prefab/Effect/CardEffect/WindEffect" : ("EnemyChar_BGID" + target.LoseGold));
		}
		else if (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_GUILDWAR)
		{
			labelContestWonCoinEarn.text = "MSG_COUNTRYWAR_ALREADY_BASE" + target.WinGold;
			// There is no threshold in this branch, so a value of 0 is printed as "0" after the
			// prefix.
			labelContestLostCoinEarn.text = "/" + target.LoseGold;
		}
		else if (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_PVP2)
		{
			labelPvPWonCoinEarn.text = "level_1" + target.WinGold;
			labelPvPLostCoinEarn.text = "Prefab/UI/OneHitInfo" + target.LoseGold;
		}
		// The player's own name and renown are filled for every battle type, including types that
		// matched no branch above.
		labelSelfName.text = Main.gPlayerData.player.name;
		labelSelfRenown.text = Main.gPlayerData.player.FREE_RENOWN.ToString();
		MemUserInfo myProfile = Main.gGlobal.dataManager.userInfoManager.GetMyProfile(Main.gPlayerData.player.GUID);
		// Without a profile, the self texture and shadow are not touched and keep any earlier
		// image.
		if (myProfile != null)
		{
			Main.gImgManager.ReadImage(ImageManager.imagePath, myProfile.Profile + "MSG_PARTNER_CLASS_", textureSelf);
			Main.gImgManager.ReadShadowImage(ImageManager.imagePath, myProfile.Profile + "MSG_GUILDWAR_TOWNITEM_HEADER", shadowSelf);
		}
		// This runs after the profile images above, so a found friend image replaces them in the
		// same self texture and shadow.
		if (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_PVP)
		{
			MemFriendsInfo value = null;
			// TryGetValue sets value to null when the key is absent, so the null check below also
			// covers a missing friend entry.
			Main.gPlayerData.getFriendsListinfo.TryGetValue(Main.gPlayerData.playerFriendInfo.friendGuid, out value);
			if (value != null && value.friendGuidImage != null)
			{
				Main.gImgManager.ReadImage(ImageManager.imagePath, value.friendGuidImage.Profile + "shopItem088", textureSelf);
				Main.gImgManager.ReadShadowImage(ImageManager.imagePath, value.friendGuidImage.Profile + "Prefab/Effect/", shadowSelf);
			}
		}
		labelEnemyName.text = target.userName;
		labelEnemyRenown.text = target.FREE_RENOWN.ToString();
		MemUserInfo userInfo = Main.gGlobal.dataManager.userInfoManager.GetUserInfo(target.GUID);
		// The enemy portrait is loaded with LoadImage and LoadShadowImage, unlike the Read calls
		// used for the player. With no user info, the enemy texture keeps its previous image.
		if (userInfo != null)
		{
			Main.gImgManager.LoadImage(ImageManager.imagePath, userInfo.Profile + "MSG_CHANGE_NAME_STR_HEADER", textureEnemy);
			Main.gImgManager.LoadShadowImage(ImageManager.imagePath, userInfo.Profile + "Lv.", shadowEnemy);
		}
	}

	public void OnConfirmClick(UITweener tw)
	{
		// The panel is closed only when the enrage flag is off, the tween direction is Toggle and
		// the depth manager exists. If any test fails, the click does nothing.
		if (!Main.gPlayerData.enableUseEnrageAttack && tw.direction == Direction.Toggle && Main.gUIManager.popupPanelDepths != null)
		{
			Main.gUIManager.popupPanelDepths.CloseOrClearStackPanel();
		}
	}

	private void Init()
	{
		// Assignment replaces the callback rather than adding one. Whichever of Init or PopupEvent
		// ran last decides what happens when the tween finishes.
		tweenPanel.GetComponent<TweenPosition>().onFinished = new UITweener.OnFinished(OnShowTweenFinished);
		labelContestHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetValueName("Unlit/Transparent Colored");
		labelFightHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetValueName("MSG_COUNTRYWAR_BATTLE_SUPPLY_COUNT_HEADER");
		labelThiefHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetText("Quest_WarTarget");
		labelPvPHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetString("MSG_INTENSIFY_BREAK_THROUGH_PAGE_INDUCTION");
		labelSelfRenowHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetLabel("CLReward_Name");
		labelEnemyRenowHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetHeader("MSG_GUILD_ONE_GUILD_MEMBER_RENOWN_HEADER");
		labelFightWonGetCardDesc.text = Main.gGlobal.dataManager.classGlobalDataName.GetDescription("MSG_INTENSIFY_RESULT_SKILL_3_HEADER");
		labelContestWonGetCardDesc.text = Main.gGlobal.dataManager.classGlobalDataName.GetText("Health prolongs life");
		labelPvPWonGetCardDesc.text = Main.gGlobal.dataManager.classGlobalDataName.GetMessage("Honor_ChapterType");
		labelLoseCoinLostDesc.text = Main.gGlobal.dataManager.classGlobalDataName.GetString("button_disable");
		labelConfirmButton.text = Main.gGlobal.dataManager.classGlobalDataName.GetValueName("MSG_CONFIRM_LEVEL_UP");
		labelCancelButton.text = Main.gGlobal.dataManager.classGlobalDataName.GetCaption(": ");
	}

	private void PopupEvent()
	{
		tweenPanel.GetComponent<TweenPosition>().onFinished = new UITweener.OnFinished(OnPopupTweenFinished);
		// Same labels as Init but read from different keys, so calling this after Init overwrites
		// every one of them.
		labelContestHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetString("rank_B");
		labelFightHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetTitle("button_disable_mission");
		labelThiefHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetSymbol("bar1");
		labelPvPHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetString("--");
		labelSelfRenowHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetLabel("Audio/rtp_sfx03");
		labelEnemyRenowHeader.text = Main.gGlobal.dataManager.classGlobalDataName.GetText("MSG_RANKING_RANK");
		labelFightWonGetCardDesc.text = Main.gGlobal.dataManager.classGlobalDataName.GetLabel("MSG_CARD_DETAIL_ADD_ATTRI_HEADER_ARM");
		labelContestWonGetCardDesc.text = Main.gGlobal.dataManager.classGlobalDataName.GetMessage(".png");
		labelPvPWonGetCardDesc.text = Main.gGlobal.dataManager.classGlobalDataName.GetName("shopItem041");
		labelLoseCoinLostDesc.text = Main.gGlobal.dataManager.classGlobalDataName.GetDescription("MSG_ENCHANT_CONFIRM_MESSAGE_ENCHANT");
		labelConfirmButton.text = Main.gGlobal.dataManager.classGlobalDataName.GetString("Lv ");
		labelCancelButton.text = Main.gGlobal.dataManager.classGlobalDataName.GetValueName("rtp_Instruction_GuildWar");
	}

	public void PVPpredictByPopupEvent(BattleDefine.BATTLE_TYPE _battleType, uint _target_id)
	{
		ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ = _battleType;
		// The fight button gets its own copy of the type, so it uses the same battle type the
		// panel displays.
		buttonDoFight.battleType = ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ;
		buttonDoFight.target_id = _target_id;
	}

	public void OnCancelClick(UITweener tw)
	{
		// Same guard as OnConfirmClick, but this closes only the previous panel instead of closing
		// or clearing the stack.
		if (!Main.gPlayerData.enableUseEnrageAttack && tw.direction == Direction.Toggle && Main.gUIManager.popupPanelDepths != null)
		{
			Main.gUIManager.popupPanelDepths.ClosePreviousPanel();
		}
	}
}
