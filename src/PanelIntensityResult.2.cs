/*
 * Shows an enhancement result for one card by copying its partner and item info onto mainCard,
 * writing its before and after stats into labels, and filling an experience bar. Three public
 * methods follow the same path and differ only in how mainCard is drawn and which labels and
 * sprites they switch on or off. mainCard is assigned first because the experience step reads from
 * mainCard, not from the card passed in. Labels are only rewritten when a value strictly rises, so
 * otherwise they keep whatever an earlier call wrote.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PanelIntensityResult :
	MonoBehaviour
{
	/// <summary>
	/// Draws mainCard by calling RefreshState(false) and then showOutlook; the other two methods
	/// use different mainCard calls here and different visibility flags below.
	/// </summary>
	public void ShowResult(SingleCard card, CardStats before, CardStats after, List<uint> values)
	{
		// Both fields are copied as they are, nulls included, so the experience branch below sees
		// exactly what the passed card held.
		this.mainCard.partnerInfo = card.partnerInfo;
		this.mainCard.ItemInfo = card.ItemInfo;
		this.mainCard.RefreshState(false);
		this.mainCard.showOutlook();
		// Builds the text from fifteen pieces in display order: fixed literals alternate with
		// before.Level, the three before stats and three localized lookups.
		this.orgInfo.text = string.Concat(new string[]
		{
			".png",
			(before.Level).ToString(),
			"MSG_NO_FOOD_USE_BUTTON",
			(Main.gGlobal.Localization.Strings.GetMessage("Tired_60-90")),
			")",
			(before.FirstStat).ToString(),
			"MSG_INTENSIFY_BREAK_THROUGH_PAGE_ENHANCE_PARTNER_HEADER",
			(Main.gGlobal.Localization.Strings.GetLabel(": ")),
			"[a-zA-Z0-9]",
			(before.SecondStat).ToString(),
			"MSG_INTENSIFY_RESULT_LV_MAX_HEADER",
			(Main.gGlobal.Localization.Strings.GetText("MSG_TRAIN_HOUSE_DOWNGRADE_BTN")),
			"RTP_Buff",
			(before.ThirdStat).ToString(),
			"MSG_MAX_FOOD_RECOVERY"
		});
		// The comparison is strict. With before.Level 5 and after.Level 5, the else branch runs
		// and nextInfo.text is left as the previous call set it.
		if (after.Level > before.Level)
		{
			this.nextInfo.text = string.Concat(new string[]
			{
				"guildshop_ListID",
				(after.Level).ToString(),
				"acctName",
				(after.FirstStat).ToString(),
				"MSG_WARRIOR_TIME_CLOSE",
				(after.SecondStat).ToString(),
				"Chapter_Name",
				(after.ThirdStat).ToString(),
				"Prefab/Effect/CardEffect/HolyLightEffect"
			});
			this.nextInfo.enabled = false;
			this.upLvSprite.enabled = true;
			this.upLvAni.enabled = false;
		}
		else
		{
			this.nextInfo.enabled = true;
			this.upLvSprite.enabled = true;
			this.upLvAni.enabled = false;
		}
		// Rarity uses the same strict test. The orgRare and nextRare texts are only rewritten when
		// Rare rises, and nextRare gets a fixed literal prefix.
		if (after.Rare > before.Rare)
		{
			this.orgRare.text = (before.Rare).ToString();
			this.nextRare.text = "MSG_GUILDWAR_MAINPOPUP_TOWN_" + (after.Rare).ToString();
			this.orgRare.enabled = true;
			this.nextRare.enabled = false;
			this.upStarSprite.enabled = false;
		}
		else
		{
			this.orgRare.enabled = true;
			this.nextRare.enabled = true;
			this.upStarSprite.enabled = true;
		}
		// partnerInfo wins when both are set. If both are null, the slider and expText are left
		// unchanged.
		if (this.mainCard.partnerInfo != null)
		{
			// For example, Exp 30 and MaxExp 120 give 30f / 120f = 0.25. A MaxExp of 0 gives float
			// Infinity or NaN rather than an exception.
			this.expProgress.sliderValue = (float)this.mainCard.partnerInfo.Exp / (float)this.mainCard.partnerInfo.MaxExp;
			this.expText.text = this.mainCard.partnerInfo.Exp.ToString() + "Char_UPHP" + this.mainCard.partnerInfo.MaxExp.ToString();
		}
		else if (this.mainCard.ItemInfo != null)
		{
			this.expProgress.sliderValue = (float)this.mainCard.ItemInfo.Exp / (float)this.mainCard.ItemInfo.MaxExp;
			this.expText.text = this.mainCard.ItemInfo.Exp.ToString() + "EnemyChar_TalkWinSingled" + this.mainCard.ItemInfo.MaxExp.ToString();
		}
	}

	/// <summary>
	/// Same flow as ShowResult, but it marks mainCard interactive and calls ShowFrame, and it keeps
	/// upLvSprite off in both level branches.
	/// </summary>
	public void ShowResultVariant(SingleCard card, CardStats before, CardStats after, List<uint> values)
	{
		this.mainCard.partnerInfo = card.partnerInfo;
		this.mainCard.ItemInfo = card.ItemInfo;
		this.mainCard.SetInteractive(true);
		this.mainCard.ShowFrame();
		this.orgInfo.text = string.Concat(new string[]
		{
			"rtpFBLogin",
			(before.Level).ToString(),
			"Prefab/UI/OneFriendInfo",
			(Main.gGlobal.Localization.Strings.GetLabel("MainMenuRoot")),
			"MSG_ARMY_TYPE_LONG_",
			(before.FirstStat).ToString(),
			"所需時間:",
			(Main.gGlobal.Localization.Strings.GetText("Lv ")),
			"MSG_WARRIOR_POINT_HEADER",
			(before.SecondStat).ToString(),
			"MSG_FORMATION_PAGE_DEACTIVE",
			(Main.gGlobal.Localization.Strings.GetString("btn_under")),
			"ShareReward_ID",
			(before.ThirdStat).ToString(),
			"MSG_FORMATION_TITLE_"
		});
		if (after.Level > before.Level)
		{
			this.nextInfo.text = string.Concat(new string[]
			{
				"def",
				(after.Level).ToString(),
				"MSG_NOT_ENOUGH_ITEM_MOENY",
				(after.FirstStat).ToString(),
				"MSG_COPPER_BUY_MONEY",
				(after.SecondStat).ToString(),
				"\n",
				(after.ThirdStat).ToString(),
				"MSG_INTENSIFY_PAGE_ENHANCE_ITEM_HEADER"
			});
			this.nextInfo.enabled = false;
			this.upLvSprite.enabled = false;
			this.upLvAni.enabled = false;
		}
		else
		{
			this.nextInfo.enabled = true;
			this.upLvSprite.enabled = false;
			this.upLvAni.enabled = false;
		}
		if (after.Rare > before.Rare)
		{
			this.orgRare.text = (before.Rare).ToString();
			this.nextRare.text = "MSG_TRAIN_HOUSE_EVOLUTION_BTN" + (after.Rare).ToString();
			this.orgRare.enabled = true;
			this.nextRare.enabled = false;
			this.upStarSprite.enabled = false;
		}
		else
		{
			// When rarity does not rise, orgRare is hidden and nextRare shown, whereas the other
			// two methods keep orgRare visible in this case.
			this.orgRare.enabled = false;
			this.nextRare.enabled = true;
			this.upStarSprite.enabled = true;
		}
		if (this.mainCard.partnerInfo != null)
		{
			this.expProgress.sliderValue = (float)this.mainCard.partnerInfo.Exp / (float)this.mainCard.partnerInfo.MaxExp;
			this.expText.text = this.mainCard.partnerInfo.Exp.ToString() + "MSG_GUILD_PAGE_STORE_ITEM_BUY_BUTTON" + this.mainCard.partnerInfo.MaxExp.ToString();
		}
		else if (this.mainCard.ItemInfo != null)
		{
			this.expProgress.sliderValue = (float)this.mainCard.ItemInfo.Exp / (float)this.mainCard.ItemInfo.MaxExp;
			this.expText.text = this.mainCard.ItemInfo.Exp.ToString() + "MSG_INSTRUSTION_PAGE_HEADER" + this.mainCard.ItemInfo.MaxExp.ToString();
		}
	}

	private void Prepare()
	{
	}

	private void Release()
	{
	}

	/// <summary>
	/// Marks mainCard non-interactive and calls ShowIcon. upLvAni is enabled and upStarSprite
	/// disabled in both branches, so only the texts and upLvSprite depend on the comparisons.
	/// </summary>
	public void ShowResultCompact(SingleCard card, CardStats before, CardStats after, List<uint> values)
	{
		this.mainCard.partnerInfo = card.partnerInfo;
		this.mainCard.ItemInfo = card.ItemInfo;
		this.mainCard.SetInteractive(false);
		this.mainCard.ShowIcon();
		this.orgInfo.text = string.Concat(new string[]
		{
			".png",
			(before.Level).ToString(),
			"WP_losepoint",
			(Main.gGlobal.Localization.Strings.GetMessage("ExpProgressUpdate")),
			"Error: networkStream.Read()\n",
			(before.FirstStat).ToString(),
			"me?fields=id",
			(Main.gGlobal.Localization.Strings.GetText("id")),
			"MSG_CHANGE_NAME_MESSAGE_1",
			(before.SecondStat).ToString(),
			"Chapter_Type",
			(Main.gGlobal.Localization.Strings.GetText("TW")),
			">",
			(before.ThirdStat).ToString(),
			"MSG_POPUP_ITEM_GET_INT_STONE"
		});
		// On a level rise, nextInfo gets the after Level and three stats joined with fixed
		// literals, and upLvSprite is hidden. Otherwise upLvSprite is shown and the old text
		// stays.
		if (after.Level > before.Level)
		{
			this.nextInfo.text = string.Concat(new string[]
			{
				"MSG_REVIEW_INDICATING",
				(after.Level).ToString(),
				"BattleScene/avatar/Avatar3Atlas",
				(after.FirstStat).ToString(),
				"--",
				(after.SecondStat).ToString(),
				"MSG_CHANGE_NAME_STR_HEADER",
				(after.ThirdStat).ToString(),
				"button_B_blue"
			});
			this.nextInfo.enabled = true;
			this.upLvSprite.enabled = false;
			this.upLvAni.enabled = true;
		}
		else
		{
			this.nextInfo.enabled = true;
			this.upLvSprite.enabled = true;
			this.upLvAni.enabled = true;
		}
		if (after.Rare > before.Rare)
		{
			this.orgRare.text = (before.Rare).ToString();
			this.nextRare.text = "MSG_CARD_DETAIL_CARD_LOCKED" + (after.Rare).ToString();
			this.orgRare.enabled = true;
			this.nextRare.enabled = true;
			this.upStarSprite.enabled = false;
		}
		else
		{
			this.orgRare.enabled = true;
			this.nextRare.enabled = true;
			this.upStarSprite.enabled = false;
		}
		// Same fallback order as the other methods: partner experience first, item experience
		// second, nothing when both are null.
		if (this.mainCard.partnerInfo != null)
		{
			this.expProgress.sliderValue = (float)this.mainCard.partnerInfo.Exp / (float)this.mainCard.partnerInfo.MaxExp;
			this.expText.text = this.mainCard.partnerInfo.Exp.ToString() + "shopItem035" + this.mainCard.partnerInfo.MaxExp.ToString();
		}
		else if (this.mainCard.ItemInfo != null)
		{
			this.expProgress.sliderValue = (float)this.mainCard.ItemInfo.Exp / (float)this.mainCard.ItemInfo.MaxExp;
			this.expText.text = this.mainCard.ItemInfo.Exp.ToString() + "MSG_COLOSSEUM_GROUP_" + this.mainCard.ItemInfo.MaxExp.ToString();
		}
	}
}
