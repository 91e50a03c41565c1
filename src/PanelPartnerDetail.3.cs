/*
 * Fills a partner detail panel from a StructPartnerInfo. It picks the SS card view when rare is 6
 * and the normal view otherwise, loads the card image, and builds the type and attribute labels by
 * appending message-table strings one piece at a time. It then shows reinforcement markers that
 * match reinCount and passes the info to the skill panel. ClosePanel reverses the panel tweens,
 * and OnLockChanged sends the lock checkbox state for partnerData's serial to the card list panel.
 */
using UnityEngine;

public partial class PanelPartnerDetail : MonoBehaviour
{
	private void ShowPartnerInfo(StructPartnerInfo info)
	{
		expLabelGO.SetActive(false);
		setCardBook.SetActive(true);
		setCardList.SetActive(false);
		if (info.rare == 6)
		{
			PanelNonSSCard.SetActive(false);
			PanelSSCard.SetActive(true);
			// The effect list is cleared before it is filled, so effect IDs from a previously
			// shown card do not carry over.
			SSCardViewExpandAnim.CardEffectID.Clear();
			foreach (ushort effectID in info.cardEffectIDs)
			{
				SSCardViewExpandAnim.CardEffectID.Add(effectID);
			}
			ssPartnerCard.enabled = true;
			Main.gImgManager.LoadPic(ImageManager.imagePath, info.ssImageName + ".png", ssPartnerCard);
		}
		else
		{
			PanelSSCard.SetActive(false);
			PanelNonSSCard.SetActive(true);
			partnerCard.enabled = true;
			Main.gImgManager.LoadPic(ImageManager.imagePath, info.imageName + ".png", partnerCard);
		}
		mainCardName.text = info.name;
		// The level is always shown from 1, so a maxLevel of 50 displays "1/50".
		mainCardLv.text = "1/" + info.maxLevel;
		displayID.text = "No. " + info.displayID;
		// This assignment resets typeText. Each local below aliases the same label and appends to
		// it, giving army type, class and force lines, with no newline after force.
		typeText.text = Main.gGlobal.gameData.msgTable.GetMsg("MSG_ARMY_TYPE_TITLE") + ": ";
		UILabel armyTypeLabel = typeText;
		armyTypeLabel.text = armyTypeLabel.text + Main.gGlobal.gameData.msgTable.GetMsg("MSG_ARMY_TYPE_LONG_" + info.armyType.ToString()) + "\n";
		UILabel classTitleLabel = typeText;
		classTitleLabel.text = classTitleLabel.text + Main.gGlobal.gameData.msgTable.GetMsg("MSG_PARTNER_CLASS_TITLE") + ": ";
		UILabel classLabel = typeText;
		classLabel.text = classLabel.text + Main.gGlobal.gameData.msgTable.GetMsg("MSG_PARTNER_CLASS_" + info.partnerClass.ToString()) + "\n";
		UILabel forceTitleLabel = typeText;
		forceTitleLabel.text = forceTitleLabel.text + Main.gGlobal.gameData.msgTable.GetMsg("MSG_PARTNER_FORCE_TITLE") + ": ";
		typeText.text += Main.gGlobal.gameData.msgTable.GetMsg("MSG_PARTNER_FORCE_" + info.force.ToString());
		UpdateAttributeText();
		attrText.text = Main.gGlobal.gameData.msgTable.GetMsg("MSG_ATTR_STR") + ": ";
		UILabel strLabel = attrText;
		// Each stat is shown as base plus bonus, so str 80 with strPlus 15 displays 95.
		strLabel.text = strLabel.text + (info.str + info.strPlus).ToString() + "\n";
		UILabel intTitleLabel = attrText;
		intTitleLabel.text = intTitleLabel.text + Main.gGlobal.gameData.msgTable.GetMsg("MSG_ATTR_INT") + ": ";
		UILabel intLabel = attrText;
		intLabel.text = intLabel.text + (info.intel + info.intelPlus).ToString() + "\n";
		UILabel sizeTitleLabel = attrText;
		sizeTitleLabel.text = sizeTitleLabel.text + Main.gGlobal.gameData.msgTable.GetMsg("MSG_ARMY_SIZE") + ": ";
		attrText.text += (info.armySize + info.armySizePlus).ToString();
		// rare indexes this array directly, so 6 gives rank_SS, which matches the SS layout chosen
		// above.
		string[] rankSprites = new string[8] { "rank_E", "rank_D", "rank_C", "rank_B", "rank_A", "rank_S", "rank_SS", "rank_SR" };
		rareIcon.spriteName = rankSprites[info.rare];
		// Counts 4 and 5 hide the three step markers and show their own icon. Counts 0 to 3 light
		// that many markers, so 2 lights reinnum[0] and reinnum[1].
		if (info.reinCount == 4)
		{
			for (int i = 0; i < 3; i++)
			{
				reinnum[i].SetActive(false);
			}
			rein4.SetActive(true);
			rein5.SetActive(false);
			awakeEffectGO.SetActive(!Main.IsAwakeEffectOff());
		}
		else if (info.reinCount == 5)
		{
			for (int i = 0; i < 3; i++)
			{
				reinnum[i].SetActive(false);
			}
			rein4.SetActive(false);
			rein5.SetActive(true);
			awakeEffectGO.SetActive(!Main.IsAwakeEffectOff());
		}
		else if (info.reinCount >= 0 && info.reinCount <= 3)
		{
			for (int i = 0; i < 3; i++)
			{
				if (i < info.reinCount)
				{
					reinnum[i].SetActive(true);
				}
				else
				{
					reinnum[i].SetActive(false);
				}
			}
			awakeEffectGO.SetActive(false);
			rein4.SetActive(false);
			rein5.SetActive(false);
		}
		// Only the entry at reinCount - 1 is active, so a reinCount of 0 leaves all five off.
		for (int i = 0; i < 5; i++)
		{
			switchReinSet[i].SetActive(info.reinCount - 1 == i);
		}
		if ((bool)expLabel && expSlider != null)
		{
			expSlider.sliderValue = 0f;
		}
		panelSkillInfo.SetSkillInfo(info);
	}

	public void ClosePanel()
	{
		// Playing backward reverses the slide and fade-in.
		tweenPanel.GetComponent<TweenPosition>().Play(forward: false);
		blackPanel.GetComponent<TweenAlpha>().Play(forward: false);
	}

	private void OnLockChanged()
	{
		Main.gUIManager.cardListPanel.SafeLockCard(partnerData.serialID, 0, checkboxLock.isChecked);
	}
}
