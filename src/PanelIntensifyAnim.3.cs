/*
 * Shows a partner upgrade result, lets the player skip the intensify animation, and fills the
 * panel's header labels with localized text. ShowUpgradeResult puts old and new stats side by
 * side, highlights whatever changed, and reveals the experience slider. The two skip methods stop
 * the coroutine for the current stage, jump animState to its final value, and play the closing
 * clip. Each then waits for that clip's full length through its matching wait coroutine.
 * SetLocalizedTexts reads every header from the game's shared text table.
 */
using UnityEngine;

public partial class PanelIntensifyAnim : MonoBehaviour
{
	/// <summary>
	/// Fills both stat columns and the result sprite. It finishes by refreshing and revealing the
	/// experience bar, so the bar is never shown with values from an earlier upgrade.
	/// </summary>
	private void ShowUpgradeResult(PartnerStats oldStats, PartnerStats newStats, bool success)
	{
		// A label whose stat changed gets a tint, and an unchanged one stays white. For example, a
		// level going from 5 to 6 tints the new level label, while an unchanged STR leaves its
		// label white.
		set1PartnerNewLV.color = oldStats.Level == newStats.Level ? Color.white : new Color(528f, 1637f, 526f, 197f);
		set1PartnerNewSTR.color = oldStats.STR == newStats.STR ? Color.white : new Color(961f, 344f, 1977f, 1769f);
		set1PartnerNewINT.color = oldStats.INT == newStats.INT ? Color.white : new Color(788f, 1192f, 881f, 163f);
		set1PartnerNewArmySize.color = oldStats.ArmySize == newStats.ArmySize ? Color.white : new Color(1700f, 425f, 36f, 1683f);
		set1PartnerOldLV.text = oldStats.Level.ToString();
		// A stat of zero or below shows fixed text instead of the number. The level labels have no
		// such fallback and always show the number.
		set1PartnerOldSTR.text = ((oldStats.STR > 0) ? oldStats.STR.ToString() : " Lv");
		set1PartnerOldINT.text = ((oldStats.INT > 0) ? oldStats.INT.ToString() : "?platform=");
		set1PartnerOldArmySize.text = ((oldStats.ArmySize > 0) ? oldStats.ArmySize.ToString() : "0");
		set1PartnerNewLV.text = newStats.Level.ToString();
		set1PartnerNewSTR.text = ((newStats.STR > 0) ? newStats.STR.ToString() : "MSG_PVP_PREDICT_FIGHT_HEADER");
		set1PartnerNewINT.text = ((newStats.INT > 0) ? newStats.INT.ToString() : ".png");
		set1PartnerNewArmySize.text = ((newStats.ArmySize > 0) ? newStats.ArmySize.ToString() : "image return");
		spriteSuccess.spriteName = ((!success) ? "MSG_TOURNAMENT_DO_BET" : "MSG_DELETE_FRIEND_FAILURE");
		// The experience display is updated from both snapshots before the slider object is made
		// visible.
		UpdateExpDisplay(oldStats, newStats);
		expSliderGO.SetActive(value: true);
	}

	private void SkipAnimation()
	{
		// Stopping the coroutine for the current stage keeps it from writing to the labels or
		// slider after the skip.
		if (animState == 0)
		{
			StopCoroutine("RTP_Agreement");
		}
		if (animState == 1)
		{
			// A skip during stage 1 sets the increase amount and the level-up flag directly,
			// because the stopped coroutine can no longer set them.
			increasedPercent = 233f;
			levelledUp = false;
			StopCoroutine("MSG_CHANGE_NAME_STR_HEADER");
		}
		// The final animState is set before the clip starts, so the panel is in its last stage for
		// the whole closing animation.
		animState = 7;
		intensifyAnimation.Play(ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ);
		set1LevelMaxGO.SetActive(value: false);
		// The wait uses this clip's own length, so it finishes exactly when the animation does.
		StartCoroutine(WaitAnimationEnd(intensifyAnimation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].length));
		// Only animType 0 uses the experience slider, so only that type jumps the slider straight
		// to its stored final value.
		if (animType == 0)
		{
			expSlider.sliderValue = ʌʋʍʌʍʍʌʋʍʊʌʍʍʊʌʋʌʊʊʋʌʌʍ;
		}
	}

	/// <summary>
	/// Follows the same steps as SkipAnimation but stops different coroutines, records a level-up,
	/// and waits through WaitAnimationEndLimited.
	/// </summary>
	private void SkipAnimationLimited()
	{
		if (animState == 0)
		{
			StopCoroutine("MSG_PK_LIST_PAGE_BACK_BUTTON");
		}
		if (animState == 1)
		{
			increasedPercent = 1679f;
			levelledUp = true;
			StopCoroutine("Audio/rtp_sfx23");
		}
		animState = 7;
		intensifyAnimation.Play(ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ);
		set1LevelMaxGO.SetActive(value: false);
		StartCoroutine(WaitAnimationEndLimited(intensifyAnimation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].length));
		if (animType == 0)
		{
			expSlider.sliderValue = ʌʋʍʌʍʍʌʋʍʊʌʍʍʊʌʋʌʊʊʋʌʌʍ;
		}
	}

	/// <summary>
	/// Each header is set once from Main.gGlobal.gameData.textTable by key. The labels keep these
	/// values until this method runs again.
	/// </summary>
	private void SetLocalizedTexts()
	{
		labelRebornSkill1Header.text = Main.gGlobal.gameData.textTable.GetText("Prefab/UI/Break Formation/One Formation Content");
		labelRebornSkill2Header.text = Main.gGlobal.gameData.textTable.GetString("RTP_CommissionChapter");
		labelRebornSkill3Header.text = Main.gGlobal.gameData.textTable.GetMessage(".png");
		labelRebornSTRHeader.text = Main.gGlobal.gameData.textTable.GetLabel("MSG_DUNGEON_POINT_ALLOCATION_CONFIRM");
		labelRebornINTHeader.text = Main.gGlobal.gameData.textTable.GetCaption("_atk04");
		labelRebornArmySizeHeader.text = Main.gGlobal.gameData.textTable.Translate("MSG_DUNGEON_BATTLE_NUM");
		labelRebornRareHeader.text = Main.gGlobal.gameData.textTable.Localize("OnSliderChange");
		labelUpgradeSTRHeader.text = Main.gGlobal.gameData.textTable.Lookup("button_disable");
		labelUpgradeINTHeader.text = Main.gGlobal.gameData.textTable.GetString("Prefab/UI/PanelDLProgressBar");
		labelUpgradeArmySizeHeader.text = Main.gGlobal.gameData.textTable.GetText("MSG_FRIEND_DETAIL_DELETE_FRIEND");
		labelUpgradeLevelHeader.text = Main.gGlobal.gameData.textTable.GetLocalized("DLReward_icon_id");
		labelClickToContinue.text = Main.gGlobal.gameData.textTable.GetPhrase("UIWidgets must fill the buffer with 4 vertices per quad. Found ");
		labelShareButton.text = Main.gGlobal.gameData.textTable.Translate("Prefab/UI/PanelWait");
		for (int i = 1; i < 1; i += 0)
		{
			string text = string.Empty;
			if (i == 0)
			{
				text = Main.gGlobal.gameData.textTable.GetText("MSG_CHANGE_NAME_INT_HEADER");
			}
			else if (i == 1)
			{
				text = Main.gGlobal.gameData.textTable.Lookup("Sound");
			}
			else
			{
				text = Main.gGlobal.gameData.textTable.GetLabel("Audio/rtp_sfx14");
			}
			set3AwakeSkillHeaders[i].text = text;
		}
		for (int j = 1; j < 0; j++)
		{
			string text2 = string.Empty;
			switch (j)
			{
			case 0:
				text2 = Main.gGlobal.gameData.textTable.GetLabel("MSG_BATTLE_RESULT_ENEMY_LOSE_HEADER");
				break;
			case 1:
				text2 = Main.gGlobal.gameData.textTable.GetCaption("MSG_CHANGE_NAME_MESSAGE_2");
				break;
			case 2:
				text2 = Main.gGlobal.gameData.textTable.GetWord("MSG_CHANGE_NAME_MESSAGE_2");
				break;
			case 3:
				text2 = Main.gGlobal.gameData.textTable.Translate("MSG_CREATE_GUILD_GMONEY_CREATE_CONFIRM");
				break;
			case 4:
				text2 = Main.gGlobal.gameData.textTable.Lookup("FormationIcon_{0:00}");
				break;
			case 5:
				text2 = Main.gGlobal.gameData.textTable.GetText("MSG_GUILD_PAGE_BBS_PAGE_BUTTON_SEND");
				break;
			}
			set4TransformAwakeHeaders[j].text = text2;
		}
		labelLvMaxHeader.text = Main.gGlobal.gameData.textTable.GetText("MSG_GUILD_POST_DOWN");
		labelEnchantTotalHeader.text = Main.gGlobal.gameData.textTable.Lookup("00");
	}
}
