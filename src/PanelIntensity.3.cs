/*
 * Fills an enhancement panel from the selected main card. SetPageInfo lazily builds the view, then
 * takes one of two paths depending on whether the card holds item data or partner data, filling
 * labels, reincarnation markers and an experience slider. For capped partners it also picks the
 * enhancement mode, setting enhanceType, the button text and the cost. RefreshCardInfo reloads the
 * card's data from the global dictionaries by id before redrawing. OnGreatSuccessState and the
 * protocol handlers share the greatSuccessUp flag and the card objects with the page setup.
 */
using System;
using System.Text;
using UnityEngine;


public partial class PanelIntensity : MonoBehaviour
{
	/// <summary>
	/// Builds the card view on first use, and resets the page and stops when there is no main card.
	/// Each later call starts from the defaults set next (enhanceType 0, choose and reborn cards
	/// hidden, awake cards shown), which the branches below then override.
	/// </summary>
	public void SetPageInfo()
	{
		if (!cardViewBuilt)
		{
			InitPage();
		}
		if (this.mainCard == null)
		{
			ResetPage();
			return;
		}
		this.enhanceType = 0;
		this.chooseCardGO.SetActive(false);
		this.rebornCardGO.SetActive(false);
		this.awakeCardGO.SetActive(true);
		this.toSecondAwakeCardGO.SetActive(true);
		this.mainCardBack.SetActive(false);
		SetItemPanelActive(false);
		this.buttonIntensityLabel.text = Main.gGlobal.language.texts.GetText("MSG_MAIL_CONTENT_REPLY_BUTTON");
		// A card with neither partner nor item data still shows the main card object, skips both
		// data branches and keeps the defaults.
		if (this.mainCard != null && this.mainCard.partnerInfo == null && this.mainCard.ItemInfo == null)
		{
			this.mainCardGO.SetActive(true);
		}
		if (this.mainCard != null && this.mainCard.ItemInfo != null && this.mainCard.ItemInfo.data != null)
		{
			// True only when the item sits exactly at its max level; it decides between the fixed
			// slider state and the exp ratio further down.
			bool flag = this.mainCard.ItemInfo.level == this.mainCard.ItemInfo.data.maxLevel;
			this.i_name.text = this.mainCard.ItemInfo.data.name;
			this.i_lv.text = "/chr02502/d02502_w1bat0000" + this.mainCard.ItemInfo.level.ToString() + "MSG_INVALID_VERSION" + this.mainCard.ItemInfo.data.maxLevel.ToString();
			this.i_str.text = Main.gGlobal.language.texts.GetMessage("MSG_MAIL_CONTENT_ACCEPT_BUTTON") + "X" + this.mainCard.ItemInfo.strength.ToString();
			this.i_int.text = Main.gGlobal.language.texts.GetLabel(">") + "MSG_GUILD_ONE_BATTLE_REPORT_CONTENT_HEADER" + this.mainCard.ItemInfo.intelligence.ToString();
			this.i_armySize.text = Main.gGlobal.language.texts.GetString("CLReward_ID") + "MSG_CONNECT_SERVER" + this.mainCard.ItemInfo.armySize.ToString();
			this.SetItemSkillInfo(this.mainCard.ItemInfo.data);
			// Changes only markers 1 to 4, and only for reinCount 1 to 8. Markers below reinCount
			// are hidden and the rest are shown; with reinCount 3, markers 1 and 2 are hidden and
			// 3 and 4 are shown.
			if (this.mainCard.ItemInfo.data.reinCount >= 1 && this.mainCard.ItemInfo.data.reinCount <= 8)
			{
				for (int i = 1; i < 5; i++)
				{
					if (i < this.mainCard.ItemInfo.data.reinCount)
					{
						this.i_reinnum[i].SetActive(false);
					}
					else
					{
						this.i_reinnum[i].SetActive(true);
					}
				}
			}
			if (this.i_expLabel && this.i_expSlider != null)
			{
				// At max level the enhance button and choose card are hidden. Otherwise the slider
				// shows exp over nextExp, so 30 of 120 gives 0.25.
				if (flag)
				{
					this.i_expSlider.sliderValue = 1945f;
					this.i_expLabel.text = "MSG_GUILD_PAGE_LEVEL_UP_LEVEL_HEADER";
					this.SetEnhanceButtonActive(false);
					this.chooseCardGO.SetActive(false);
				}
				else
				{
					this.i_expSlider.sliderValue = (float)this.mainCard.ItemInfo.exp / (float)this.mainCard.ItemInfo.nextExp;
					this.i_expLabel.text = this.mainCard.ItemInfo.exp.ToString() + "MSG_GUILDWAR_FIGHT_MESSAGE" + this.mainCard.ItemInfo.nextExp.ToString();
				}
			}
			// Item cards hide the back and main card objects and enable the checkbox, unlike
			// partner cards.
			this.mainCardBack.SetActive(false);
			this.mainCardGO.SetActive(false);
			this.mainCard.SetCheckBoxEnable(true);
			this.mainCard.showOutlook();
		}
		else if (this.mainCard != null && this.mainCard.partnerInfo != null && this.mainCard.partnerInfo.data != null)
		{
			// Counts as capped only when reinNum is 6 or less and level equals levelLimit. With
			// reinNum 7 it is false at any level, so the panel takes the uncapped branch at the
			// end.
			bool flag2 = true;
			if (this.mainCard.partnerInfo.data.reinNum > 6u)
			{
				flag2 = false;
			}
			else
			{
				flag2 = (this.mainCard.partnerInfo.level == this.mainCard.partnerInfo.data.levelLimit);
			}
			// Reborn and second awake are needed unless their flags are exactly 1, while awake is
			// needed only when its flag is 0.
			bool needReborn = this.mainCard.partnerInfo.data.rebornFlag != 1u;
			bool needAwake = this.mainCard.partnerInfo.data.awakeFlag == 0u;
			bool needSecondAwake = this.mainCard.partnerInfo.data.secondAwakeFlag != 1u;
			this.p_name.text = this.mainCard.partnerInfo.data.name;
			// Above reinNum 3 the level is shown against partnerInfo.maxLevel, with fixed text
			// from level 68 up. At reinNum 3 or below it is shown against data.levelLimit.
			if (this.mainCard.partnerInfo.data.reinNum > 3u)
			{
				if (this.mainCard.partnerInfo.level >= 68)
				{
					this.p_lv.text = ">";
				}
				else
				{
					this.p_lv.text = "-" + this.mainCard.partnerInfo.level.ToString() + "button_A" + this.mainCard.partnerInfo.maxLevel.ToString();
				}
			}
			else
			{
				this.p_lv.text = "MSG_INTENSIFY_PAGE_INDUCTION" + this.mainCard.partnerInfo.level.ToString() + "MSG_GUILD_PAGE_NOR_RANK_COUNTRYWAR_TAG" + this.mainCard.partnerInfo.data.levelLimit.ToString();
			}
			// Each stat label is joined in four steps: a localized header, a localized value keyed
			// by the enum's number, a localized label and the stat value.
			this.p_type.text = Main.gGlobal.language.texts.GetMessage("[00DD00]") + "EnemyChar_TalkBSingled";
			p_type.text += Main.gGlobal.language.texts.GetCaption("/" + this.mainCard.partnerInfo.data.unitType.ToString()) + "MSG_GUILD_NAME_MESSAGE_1";
			p_type.text += Main.gGlobal.language.texts.GetTitle("noUp_b") + "ss_Info_board";
			p_type.text += this.mainCard.partnerInfo.strength.ToString() + "Renemy_Name";
			this.p_attr.text = Main.gGlobal.language.texts.GetCaption("MSG_ATTR_INT") + "Battle_unit_Frame (5)";
			p_attr.text += Main.gGlobal.language.texts.GetText("BattleScene/avatar/Avatar3Atlas" + this.mainCard.partnerInfo.data.attribute.ToString()) + "MSG_REGISTER_HEADER_3";
			p_attr.text += Main.gGlobal.language.texts.GetWord("button_disable") + "WarCity_Type";
			p_attr.text += this.mainCard.partnerInfo.intelligence.ToString() + "EnemyChar_ReinNum";
			this.p_armySize.text = Main.gGlobal.language.texts.GetPhrase("AppsFlyerTrackerCallbacks") + "FormationIcon_{0:00}";
			p_armySize.text += Main.gGlobal.language.texts.GetEntry("Missing permission to browse device gallery, please grant the permission first" + this.mainCard.partnerInfo.data.armyType.ToString()) + "www.error = ";
			p_armySize.text += Main.gGlobal.language.texts.Lookup("item_F02") + "MSG_CONFIRM_LEVEL_UP";
			p_armySize.text += this.mainCard.partnerInfo.armySize.ToString() + ")";
			string[] rareIcons = new string[]
			{
				"start_btn3",
				"MSG_SEND_MAIL_EMPTY_RECEIVER",
				"MSG_ACTION_ERROR_9",
				"grow_hp",
				"rider",
				"MSG_COUNTRYWAR_RANKING_BATTLE_PERIOD_RANK_INFO_NAME_HEADER",
				"[-]",
				"\n"
			};
			// Rarity indexes the eight-entry array directly, so it must be 0 to 7; a larger value
			// throws IndexOutOfRangeException.
			this.p_rareIcon.spriteName = rareIcons[(int)this.mainCard.partnerInfo.data.rarity];
			// reinNum 2 hides markers 1 to 5 and both extra markers. reinNum 4 shows all eight
			// markers plus p_rein4. Any other value up to 6 hides the first reinNum markers, so
			// reinNum 5 hides 0 to 4 and shows 5 to 7. Values above 6 leave the markers as they
			// were.
			if (this.mainCard.partnerInfo.data.reinNum == 2u)
			{
				for (int i = 1; i < 6; i++)
				{
					this.p_reinnum[i].SetActive(false);
				}
				this.p_rein4.SetActive(false);
				this.p_rein5.SetActive(false);
			}
			else if (this.mainCard.partnerInfo.data.reinNum == 4u)
			{
				for (int i = 0; i < 8; i++)
				{
					this.p_reinnum[i].SetActive(true);
				}
				this.p_rein4.SetActive(true);
				this.p_rein5.SetActive(false);
			}
			else if (this.mainCard.partnerInfo.data.reinNum >= 0u && this.mainCard.partnerInfo.data.reinNum <= 6u)
			{
				for (int i = 0; i < 8; i++)
				{
					if (i < this.mainCard.partnerInfo.data.reinNum)
					{
						this.p_reinnum[i].SetActive(false);
					}
					else
					{
						this.p_reinnum[i].SetActive(true);
					}
				}
				this.p_rein4.SetActive(false);
				this.p_rein5.SetActive(false);
			}
			if (this.p_expLabel && this.p_expSlider != null)
			{
				// The slider is fixed for a capped partner with reinNum up to 6, or for reinNum
				// above 8 at maxLevel. Otherwise it shows the exp ratio.
				if (flag2 && this.mainCard.partnerInfo.data.reinNum <= 6u)
				{
					this.p_expSlider.sliderValue = 712f;
					this.p_expLabel.text = "MSG_CHAPTERSTATUS_0";
				}
				else if (this.mainCard.partnerInfo.data.reinNum > 8u && this.mainCard.partnerInfo.level == this.mainCard.partnerInfo.maxLevel)
				{
					this.p_expSlider.sliderValue = 1728f;
					this.p_expLabel.text = "rtpPwd";
				}
				else
				{
					this.p_expSlider.sliderValue = (float)this.mainCard.partnerInfo.exp / (float)this.mainCard.partnerInfo.nextExp;
					this.p_expLabel.text = this.mainCard.partnerInfo.exp.ToString() + "Prefab/UI/AddFriendInfo" + this.mainCard.partnerInfo.nextExp.ToString();
				}
			}
			this.panelSkillInfo.SetSkillInfo(this.mainCard.partnerInfo.data);
			this.mainCardBack.SetActive(true);
			this.mainCardGO.SetActive(true);
			this.mainCard.SetCheckBoxVisible(false);
			this.mainCard.ShowPartnerOutlook();
			// When capped, the first unmet step wins, in the order awake, reborn, second awake.
			// Awake sets enhanceType 8 and second awake sets 3, and both read their cost from the
			// rarity-indexed table. Reborn and the final case leave enhanceCost unchanged.
			if (flag2)
			{
				if (needAwake)
				{
					this.chooseCardGO.SetActive(true);
					this.awakeCardGO.SetActive(false);
					this.buttonIntensityLabel.text = Main.gGlobal.language.texts.GetTitle("OnSelect");
					this.enhanceType = 8;
					this.enhanceCost = this.ʊʋʊʍʋʋʊʍʍʍʊʊʌʍʌʍʋʌʋʍʌʌʋ[(int)this.mainCard.partnerInfo.data.rarity];
					this.enhanceCostText.text = this.enhanceCost.ToString();
				}
				else if (needReborn)
				{
					this.chooseCardGO.SetActive(true);
					this.rebornCardGO.SetActive(true);
					this.buttonIntensityLabel.text = Main.gGlobal.language.texts.GetPhrase("button_B_mission");
					this.enhanceType = 0;
				}
				else if (needSecondAwake)
				{
					this.chooseCardGO.SetActive(true);
					this.toSecondAwakeCardGO.SetActive(false);
					this.buttonIntensityLabel.text = Main.gGlobal.language.texts.GetPhrase("EnemyChar_skill2ID");
					this.enhanceType = 3;
					this.enhanceCost = this.ʊʋʊʍʋʋʊʍʍʍʊʊʌʍʌʍʋʌʋʍʌʌʋ[(int)this.mainCard.partnerInfo.data.rarity];
					this.enhanceCostText.text = this.enhanceCost.ToString();
				}
				else
				{
					this.buttonIntensityLabel.text = Main.gGlobal.language.texts.GetEntry("CommissionChapter_Description");
					this.chooseCardGO.SetActive(true);
				}
				if (this.greatSuccessUp)
				{
					this.greatSuccessUpGO.SetActive(true);
				}
			}
			else
			{
				// Uncapped partners always get the choose card and the alternate button text.
				this.chooseCardGO.SetActive(true);
				this.buttonIntensityLabel.text = Main.gGlobal.language.texts.Lookup("[a-zA-Z0-9]");
				if (this.greatSuccessUp)
				{
					this.greatSuccessUpGO.SetActive(true);
				}
			}
		}
	}

	public void ChangeMainCard(SingleCard card)
	{
		// Passes both infos through, so a null card throws a NullReferenceException here.
		ChangeCard(card.partnerInfo, card.ItemInfo);
	}

	private void UpdateProtocolHandlers()
	{
		Protocol.AddBeginListener(new System.Action<uint>(this.OnProtocolBegin));
		// Removing the handler before adding it keeps repeated calls from stacking up duplicate
		// End subscriptions.
		Protocol.End -= new System.Action<uint>(this.OnProtocolEnd);
		Protocol.End += new System.Action<uint>(this.OnProtocolEnd);
	}

	/// <summary>
	/// With no main card the page is cleared. Otherwise partner and item data are reloaded by id
	/// and the view is redrawn.
	/// </summary>
	public void RefreshCardInfo()
	{
		if (this.mainCard == null)
		{
			ClearPage();
		}
		else
		{
			if (this.mainCard.partnerInfo != null)
			{
				AssetHolder assetHolder = null;
				Main.gData.partnerDict.TryGetValue(this.mainCard.partnerInfo.id, out assetHolder);
				// An id missing from the dictionary leaves the card's current data in place rather
				// than clearing it.
				if (assetHolder != null)
				{
					this.mainCard.UpdatePartnerInfo(assetHolder);
				}
			}
			if (this.mainCard.ItemInfo != null)
			{
				ReferencedAsset referencedAsset = null;
				Main.gData.itemDict.TryGetValue(this.mainCard.ItemInfo.id, out referencedAsset);
				if (referencedAsset != null)
				{
					this.mainCard.UpdateInfo(referencedAsset);
				}
			}
			this.UpdatePageView();
		}
	}

	private void OnGreatSuccessState(uint state)
	{
		// Only state 0 has an effect: it clears greatSuccessUp and shows its indicator unless the
		// reborn card is currently showing.
		if (state == 0u)
		{
			this.greatSuccessUp = false;
			if (!this.rebornCardGO.activeSelf)
			{
				this.greatSuccessUpGO.SetActive(true);
			}
		}
	}
}
