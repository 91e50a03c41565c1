/*
 * Refreshes a card widget's visuals from whichever data source is set, and opens a detail panel on
 * a long press. Each frame, Update picks the first non-null source in a fixed order:
 * conEnemyCharCSVInfo, then enemyCharCSVInfo, then a partner (live partnerInfo or table-only
 * partnerCSVInfo), then an item (live ItemInfo or table-only ItemCSVInfo). The chosen branch
 * rebuilds the picture, rarity, reinforcement markers, stats, name and skill texts. It does this
 * only when needUpdate is set, initData is unset, or the picture has no material, and then clears
 * those flags so later frames skip the work. Separately, the pressedTime field accumulates hold
 * time, and after two seconds it shows the partner or item detail panel.
 */
using UnityEngine;

public partial class SingleCard : MonoBehaviour
{
	/// <summary>
	/// Runs once per frame as a Unity callback. The rebuild half is gated so the work happens only
	/// on a change, while the long-press half runs on every frame that the card list is visible.
	/// </summary>
	private void Update()
	{
		// Enemy sources are checked before partner and item sources, so a card with several
		// sources set shows the enemy one.
		if (this.conEnemyCharCSVInfo != null)
		{
			// && binds tighter than ||, so this reads as: (picture exists but has no material) or
			// needUpdate or not yet initialised. Setting initData and clearing needUpdate below
			// keep later frames out of this block until needUpdate is set again.
			if (this.picTexture != null && this.picTexture.material == null || this.needUpdate || !this.initData)
			{
				this.initData = true;
				this.picTexture.enabled = true;
				this.itemType.enabled = false;
				this.itemTypeBg.enabled = false;
				this.needUpdate = false;
				// hideAllInfo runs before anything is enabled, so the steps below only switch on
				// what this source shows.
				this.hideAllInfo();
				if (this.picTexture.material == null)
				{
					// Creating the material here also makes the first guard condition false on
					// later frames.
					this.picTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				}
				Main.gImgManager.LoadPic(ImageManager.imagePath, this.conEnemyCharCSVInfo.imageName + ".png", this.picTexture);
				// rarity is unsigned, so only the upper bound limits it: values 0 to 7 index
				// rare[0] to rare[7], and a larger value activates no rarity marker here.
				if (this.conEnemyCharCSVInfo.rarity >= 0U && this.conEnemyCharCSVInfo.rarity < 8U)
				{
					this.rare[(int)this.conEnemyCharCSVInfo.rarity].SetActive(true);
					this.SetRarity((int)this.conEnemyCharCSVInfo.rarity);
				}
				// Counts 4 and 5 hide every per-step marker, show one rein4 or rein5 badge, and
				// play the awake particle unless the global awake-effect setting is off. Counts 1
				// to 3 light one marker per step. A count of 0 or above 5 changes none of these
				// objects.
				if (this.conEnemyCharCSVInfo.reinCount == 4U)
				{
					if (!Main.IsAwakeEffectOff())
					{
						this.particleAwake.gameObject.SetActive(true);
						this.particleAwake.Play();
					}
					for (int idx = 0; idx < this.reinnum.Length; idx++)
					{
						this.reinnum[idx].SetActive(false);
					}
					this.rein4.SetActive(true);
				}
				else if (this.conEnemyCharCSVInfo.reinCount == 5U)
				{
					if (!Main.IsAwakeEffectOff())
					{
						this.particleAwake.gameObject.SetActive(true);
						this.particleAwake.Play();
					}
					for (int i = 0; i < this.reinnum.Length; i++)
					{
						this.reinnum[i].SetActive(false);
					}
					this.rein5.SetActive(true);
				}
				else if (this.conEnemyCharCSVInfo.reinCount > 0U && this.conEnemyCharCSVInfo.reinCount <= 3U)
				{
					// For reinCount 3 the loop runs j = 1, 2, 3 and activates reinnum[0],
					// reinnum[1] and reinnum[2], so the array needs at least three entries.
					for (int j = 1; j <= (int)this.conEnemyCharCSVInfo.reinCount; j++)
					{
						this.reinnum[j - 1].SetActive(true);
					}
					this.rein4.SetActive(false);
					this.rein5.SetActive(false);
					// Stopping and deactivating the particle clears an awake effect started by an
					// earlier refresh with count 4 or 5.
					this.particleAwake.Stop();
					this.particleAwake.gameObject.SetActive(false);
				}
				// Enemy entries supply no stat values here, so all four value slots are switched
				// on and show "--".
				for (int k = 0; k < 4; k++)
				{
					this.infoValues[k].enabled = true;
					this.infoPrefix[k].enabled = true;
				}
				this.infoValues[3].text = "--";
				this.infoValues[0].text = "--";
				this.infoValues[1].text = "--";
				this.infoValues[2].text = "--";
				this.nameDisplay.text = this.conEnemyCharCSVInfo.name;
				this.nameDetail.text = this.conEnemyCharCSVInfo.name;
				// The army type becomes a message key, e.g. armyType 2 looks up MSG_ARMY_TYPE_2.
				this.armsType.text = Main.gGlobal.csvData.messageTable.GetMessage("MSG_ARMY_TYPE_" + this.conEnemyCharCSVInfo.armyType.ToString());
				this.armsType.enabled = true;
				// The class label and its background are enabled only for a positive partnerClass;
				// otherwise this method leaves them untouched.
				if (this.conEnemyCharCSVInfo.partnerClass > 0)
				{
					this.classType.text = Main.gGlobal.csvData.messageTable.GetMessage("MSG_PARTNER_CLASS_" + this.conEnemyCharCSVInfo.partnerClass.ToString());
					this.classType.enabled = true;
					this.class2Bg.enabled = true;
				}
				// Each of the three skill ids is resolved through the skill table. A missing skill
				// writes "--" but does not enable the text, so its visibility stays as it was.
				SkillCSVInfo charInfo = Main.gGlobal.csvData.skillTable.GetSkill(this.conEnemyCharCSVInfo.skillId1);
				if (charInfo != null)
				{
					this.skillText[0].text = charInfo.name;
					this.skillText[0].enabled = true;
				}
				else
				{
					this.skillText[0].text = "--";
				}
				charInfo = Main.gGlobal.csvData.skillTable.GetSkill(this.conEnemyCharCSVInfo.skillId2);
				if (charInfo != null)
				{
					this.skillText[1].text = charInfo.name;
					this.skillText[1].enabled = true;
				}
				else
				{
					this.skillText[1].text = "--";
				}
				charInfo = Main.gGlobal.csvData.skillTable.GetSkill(this.conEnemyCharCSVInfo.skillId3);
				if (charInfo != null)
				{
					this.skillText[2].text = charInfo.name;
					this.skillText[2].enabled = true;
				}
				else
				{
					this.skillText[2].text = "--";
				}
				// Enemy cards have no experience data, so the bar is set to 1.
				this.expSlider.sliderValue = 1f;
				// Enchantment slots belong to live items, so they are hidden for every non-item
				// source.
				if (this.EnchantBase != null)
				{
					this.EnchantBase.SetActive(false);
				}
			}
		}
		else if (this.enemyCharCSVInfo != null)
		{
			// Same flow as the branch above, reading enemyCharCSVInfo instead.
			if (this.picTexture != null && this.picTexture.material == null || this.needUpdate || !this.initData)
			{
				this.initData = true;
				this.picTexture.enabled = true;
				this.itemType.enabled = false;
				this.itemTypeBg.enabled = false;
				this.needUpdate = false;
				this.hideAllInfo();
				if (this.picTexture.material == null)
				{
					this.picTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				}
				Main.gImgManager.LoadPic(ImageManager.imagePath, this.enemyCharCSVInfo.imageName + ".png", this.picTexture);
				if (this.enemyCharCSVInfo.rarity >= 0U && this.enemyCharCSVInfo.rarity < 8U)
				{
					this.rare[(int)this.enemyCharCSVInfo.rarity].SetActive(true);
					this.SetRarity((int)this.enemyCharCSVInfo.rarity);
				}
				if (this.enemyCharCSVInfo.reinCount == 4U)
				{
					if (!Main.IsAwakeEffectOff())
					{
						this.particleAwake.gameObject.SetActive(true);
						this.particleAwake.Play();
					}
					for (int l = 0; l < this.reinnum.Length; l++)
					{
						this.reinnum[l].SetActive(false);
					}
					this.rein4.SetActive(true);
				}
				else if (this.enemyCharCSVInfo.reinCount == 5U)
				{
					if (!Main.IsAwakeEffectOff())
					{
						this.particleAwake.gameObject.SetActive(true);
						this.particleAwake.Play();
					}
					for (int m = 0; m < this.reinnum.Length; m++)
					{
						this.reinnum[m].SetActive(false);
					}
					this.rein5.SetActive(true);
				}
				else if (this.enemyCharCSVInfo.reinCount > 0U && this.enemyCharCSVInfo.reinCount <= 3U)
				{
					for (int idx = 1; idx <= (int)this.enemyCharCSVInfo.reinCount; idx++)
					{
						this.reinnum[idx - 1].SetActive(true);
					}
					this.rein4.SetActive(false);
					this.rein5.SetActive(false);
					this.particleAwake.Stop();
					this.particleAwake.gameObject.SetActive(false);
				}
				for (int i = 0; i < 4; i++)
				{
					this.infoValues[i].enabled = true;
					this.infoPrefix[i].enabled = true;
				}
				this.infoValues[3].text = "--";
				this.infoValues[0].text = "--";
				this.infoValues[1].text = "--";
				this.infoValues[2].text = "--";
				this.nameDisplay.text = this.enemyCharCSVInfo.name;
				this.nameDetail.text = this.enemyCharCSVInfo.name;
				this.armsType.text = Main.gGlobal.csvData.messageTable.GetMessage("MSG_ARMY_TYPE_" + this.enemyCharCSVInfo.armyType.ToString());
				this.armsType.enabled = true;
				if (this.enemyCharCSVInfo.partnerClass > 0)
				{
					this.classType.text = Main.gGlobal.csvData.messageTable.GetMessage("MSG_PARTNER_CLASS_" + this.enemyCharCSVInfo.partnerClass.ToString());
					this.classType.enabled = true;
					this.class2Bg.enabled = true;
				}
				SkillCSVInfo charInfo2 = Main.gGlobal.csvData.skillTable.GetSkill(this.enemyCharCSVInfo.skillId1);
				if (charInfo2 != null)
				{
					this.skillText[0].text = charInfo2.name;
					this.skillText[0].enabled = true;
				}
				else
				{
					this.skillText[0].text = "--";
				}
				charInfo2 = Main.gGlobal.csvData.skillTable.GetSkill(this.enemyCharCSVInfo.skillId2);
				if (charInfo2 != null)
				{
					this.skillText[1].text = charInfo2.name;
					this.skillText[1].enabled = true;
				}
				else
				{
					this.skillText[1].text = "--";
				}
				charInfo2 = Main.gGlobal.csvData.skillTable.GetSkill(this.enemyCharCSVInfo.skillId3);
				if (charInfo2 != null)
				{
					this.skillText[2].text = charInfo2.name;
					this.skillText[2].enabled = true;
				}
				else
				{
					this.skillText[2].text = "--";
				}
				this.expSlider.sliderValue = 1f;
				if (this.EnchantBase != null)
				{
					this.EnchantBase.SetActive(false);
				}
			}
		}
		else if (this.partnerInfo != null || this.partnerCSVInfo != null)
		{
			if (this.picTexture != null && this.picTexture.material == null || this.needUpdate || !this.initData)
			{
				this.initData = true;
				this.picTexture.enabled = true;
				this.itemType.enabled = false;
				this.itemTypeBg.enabled = false;
				this.needUpdate = false;
				this.hideAllInfo();
				if (this.picTexture.material == null)
				{
					this.picTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				}
				// csvOnly is true when only the table entry is known; level, stats and experience
				// then come from table values instead of a live instance.
				bool csvOnly = this.partnerInfo == null;
				bool isMaxLevel = false;
				// Both sources are reduced to one PartnerCSVInfo, so the shared display code below
				// reads a single record.
				PartnerCSVInfo partnerinfo = (!csvOnly) ? this.partnerInfo.csvInfo : this.partnerCSVInfo;
				Main.gImgManager.LoadPic(ImageManager.imagePath, partnerinfo.imageName + ".png", this.picTexture);
				if (!csvOnly)
				{
					// Passive, special and extra skills exist only on a live partner, so
					// table-only cards skip them.
					for (int j = 0; j < SaveDataMng.VALUE_PARTNER_PSKILL_NUM; j++)
					{
						this.SetPassiveSkill(j, this.partnerInfo.passiveSkills[j]);
					}
					this.SetSpecialSkill(99, this.partnerInfo.specialSkill);
					this.SetExtraSkill(80, this.partnerInfo.extraSkill);
				}
				if (partnerinfo != null)
				{
					if (partnerinfo.rarity >= 0 && partnerinfo.rarity < 8)
					{
						this.rare[(int)partnerinfo.rarity].SetActive(true);
						this.SetRarity(partnerinfo.rarity);
					}
					// The sign object is shown only when signFlag equals 1.
					this.sign.gameObject.SetActive(partnerinfo.signFlag == 1);
					if (partnerinfo.reinCount == 4U)
					{
						// Unlike the enemy branches, this branch also deactivates the particle
						// object when the awake effect is turned off.
						if (!Main.IsAwakeEffectOff())
						{
							this.particleAwake.gameObject.SetActive(true);
							this.particleAwake.Play();
						}
						else
						{
							this.particleAwake.gameObject.SetActive(false);
						}
						for (int k = 0; k < this.reinnum.Length; k++)
						{
							this.reinnum[k].SetActive(false);
						}
						this.rein4.SetActive(true);
					}
					else if (partnerinfo.reinCount == 5U)
					{
						if (!Main.IsAwakeEffectOff())
						{
							this.particleAwake.gameObject.SetActive(true);
							this.particleAwake.Play();
						}
						else
						{
							this.particleAwake.gameObject.SetActive(false);
						}
						for (int l = 0; l < this.reinnum.Length; l++)
						{
							this.reinnum[l].SetActive(false);
						}
						this.rein5.SetActive(true);
					}
					else if (partnerinfo.reinCount > 0U && partnerinfo.reinCount <= 3U)
					{
						for (int n = 1; n <= (int)partnerinfo.reinCount; n++)
						{
							this.reinnum[n - 1].SetActive(true);
						}
						this.rein4.SetActive(false);
						this.rein5.SetActive(false);
						this.particleAwake.Stop();
						this.particleAwake.gameObject.SetActive(false);
					}
					for (int i = 0; i < 4; i++)
					{
						this.infoValues[i].enabled = true;
						this.infoPrefix[i].enabled = true;
					}
					if (!csvOnly)
					{
						// Above 3 reinforcements the cap comes from the live levelCap instead of
						// the table's maxLevel; e.g. reinCount 4, level 60 and levelCap 60 counts
						// as max level.
						if (partnerinfo.reinCount > 3U)
						{
							isMaxLevel = (this.partnerInfo.level == this.partnerInfo.levelCap);
						}
						else
						{
							isMaxLevel = (this.partnerInfo.level == partnerinfo.maxLevel);
						}
						if (partnerinfo.reinCount > 3U)
						{
							// For such partners, a level of 100 or more prints " MAX" with a
							// leading space; otherwise, e.g., level 45 and levelCap 80 print
							// "45/80".
							if (this.partnerInfo.level >= 100)
							{
								this.infoValues[3].text = " MAX";
							}
							else
							{
								this.infoValues[3].text = this.partnerInfo.level.ToString() + "/" + this.partnerInfo.levelCap.ToString();
							}
						}
						else
						{
							this.infoValues[3].text = this.partnerInfo.level.ToString() + "/" + partnerinfo.maxLevel.ToString();
						}
						if (this.OutlookLv != null)
						{
							// OutlookLv mirrors the level text, so it reads e.g. "Lv.45/80" or
							// "Lv. MAX".
							this.OutlookLv.text = "Lv." + this.infoValues[3].text;
						}
						this.infoValues[0].text = this.partnerInfo.hp.ToString();
						this.infoValues[1].text = this.partnerInfo.atk.ToString();
						this.infoValues[2].text = this.partnerInfo.def.ToString();
					}
					else
					{
						// A table-only partner shows level 1, and each stat is base plus grow,
						// e.g. baseHp 500 and growHp 20 print "520".
						this.infoValues[3].text = "1/" + partnerinfo.maxLevel.ToString();
						this.infoValues[0].text = (partnerinfo.baseHp + partnerinfo.growHp).ToString();
						this.infoValues[1].text = (partnerinfo.baseAtk + partnerinfo.growAtk).ToString();
						this.infoValues[2].text = (partnerinfo.baseDef + partnerinfo.growDef).ToString();
					}
					// Each stat turns cyan when the live partner has a positive bonus for it;
					// table-only cards always use defaultValueColor.
					this.infoValues[0].color = ((!csvOnly && this.partnerInfo.hpBonus > 0U) ? Color.cyan : this.defaultValueColor);
					this.infoValues[1].color = ((!csvOnly && this.partnerInfo.atkBonus > 0U) ? Color.cyan : this.defaultValueColor);
					this.infoValues[2].color = ((!csvOnly && this.partnerInfo.defBonus > 0U) ? Color.cyan : this.defaultValueColor);
					this.nameDisplay.text = partnerinfo.name;
					this.nameDetail.text = partnerinfo.name;
					// Names are reset to white first so that cyan from an earlier refresh does not
					// stick; any one of the three bonuses turns both names cyan.
					this.nameDisplay.color = Color.white;
					this.nameDetail.color = Color.white;
					if (!csvOnly)
					{
						if (this.partnerInfo.hpBonus > 0U || this.partnerInfo.atkBonus > 0U || this.partnerInfo.defBonus > 0U)
						{
							this.nameDisplay.color = Color.cyan;
							this.nameDetail.color = Color.cyan;
						}
						// A live partner's army type is read from partnerInfo, not from its table
						// entry.
						this.armsType.text = Main.gGlobal.csvData.messageTable.GetMessage("MSG_ARMY_TYPE_" + this.partnerInfo.armyType.ToString());
					}
					else
					{
						this.armsType.text = Main.gGlobal.csvData.messageTable.GetMessage("MSG_ARMY_TYPE_" + partnerinfo.armyType.ToString());
					}
					this.armsType.enabled = true;
					if (partnerinfo.partnerClass > 0)
					{
						this.classType.text = Main.gGlobal.csvData.messageTable.GetMessage("MSG_PARTNER_CLASS_" + partnerinfo.partnerClass.ToString());
						this.classType.enabled = true;
						this.class2Bg.enabled = true;
					}
					SkillCSVInfo charInfo3 = Main.gGlobal.csvData.skillTable.GetSkill(partnerinfo.skillId1);
					if (charInfo3 != null)
					{
						this.skillText[0].text = charInfo3.name;
						this.skillText[0].enabled = true;
					}
					else
					{
						this.skillText[0].text = "--";
					}
					charInfo3 = Main.gGlobal.csvData.skillTable.GetSkill(partnerinfo.skillId2);
					if (charInfo3 != null)
					{
						this.skillText[1].text = charInfo3.name;
						this.skillText[1].enabled = true;
					}
					else
					{
						this.skillText[1].text = "--";
					}
					charInfo3 = Main.gGlobal.csvData.skillTable.GetSkill(partnerinfo.skillId3);
					if (charInfo3 != null)
					{
						this.skillText[2].text = charInfo3.name;
						this.skillText[2].enabled = true;
					}
					else
					{
						this.skillText[2].text = "--";
					}
					if (!csvOnly)
					{
						// At max level the slider is set to 100; otherwise it is exp divided by
						// nextExp, e.g. 30 / 120 = 0.25. A nextExp of 0 yields Infinity or NaN
						// from the float division rather than an exception.
						if (isMaxLevel)
						{
							this.expSlider.sliderValue = 100f;
						}
						else
						{
							this.expSlider.sliderValue = (float)this.partnerInfo.exp / (float)this.partnerInfo.nextExp;
						}
					}
					else
					{
						// A table-only partner has no experience, so the bar is empty.
						this.expSlider.sliderValue = 0f;
					}
				}
				if (this.EnchantBase != null)
				{
					this.EnchantBase.SetActive(false);
				}
			}
		}
		else if (this.ItemInfo != null || this.ItemCSVInfo != null)
		{
			// Items use the same gate but skip hideAllInfo. They enable the item type label and
			// its background and turn the class background off.
			if (this.picTexture != null && this.picTexture.material == null || this.needUpdate || !this.initData)
			{
				this.itemType.enabled = true;
				this.picTexture.enabled = true;
				this.itemTypeBg.enabled = true;
				this.class2Bg.enabled = false;
				this.needUpdate = false;
				this.initData = true;
				if (this.picTexture.material == null)
				{
					this.picTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				}
				// flag plays the role of csvOnly here: it is true when only ItemCSVInfo is set.
				bool flag = this.ItemInfo == null;
				bool loadflag4 = false;
				ItemCSVData iteminfo = (!flag) ? this.ItemInfo.itemCSVInfo : this.ItemCSVInfo;
				// Item pictures load from imagePathItem rather than imagePath.
				Main.gImgManager.LoadPic(ImageManager.imagePathItem, iteminfo.imageName + ".png", this.picTexture);
				if (!flag)
				{
					for (int k = 0; k < (int)SaveDataMng.VALUE_PARTNER_PSKILL_NUM; k++)
					{
						this.SetPassiveSkill(k, this.ItemInfo.passiveSkills[k]);
					}
					this.SetSpecialSkill(99, this.ItemInfo.specialSkill);
					this.SetExtraSkill(80, this.ItemInfo.extraSkill);
				}
				if (iteminfo != null)
				{
					// Items accept rarity 0 to 6 only, one value less than partners and enemies.
					if (iteminfo.rarity >= 0 && iteminfo.rarity < 7)
					{
						this.rare[(int)iteminfo.rarity].SetActive(true);
						this.SetRarity(iteminfo.rarity);
					}
					// The same item-type message is written to both itemType and armsType.
					this.itemType.text = Main.gGlobal.csvData.messageTable.GetMessage("MSG_ITEM_TYPE_" + iteminfo.itemType.ToString());
					this.armsType.text = Main.gGlobal.csvData.messageTable.GetMessage("MSG_ITEM_TYPE_" + iteminfo.itemType.ToString());
					this.armsType.enabled = true;
					// A live item uses its own hp; a table item uses baseHp + growHp. A value of 0
					// prints "--" without touching the enabled state, so only positive stats
					// switch their value and prefix labels on.
					uint hp = (uint)(flag ? (iteminfo.baseHp + iteminfo.growHp) : (int)this.ItemInfo.hp);
					if (hp > 0U)
					{
						this.infoValues[0].enabled = true;
						this.infoValues[0].text = hp.ToString();
						this.infoPrefix[0].enabled = true;
					}
					else
					{
						this.infoValues[0].text = "--";
					}
					uint atk = (uint)(flag ? (iteminfo.baseAtk + iteminfo.growAtk) : (int)this.ItemInfo.atk);
					if (atk > 0U)
					{
						this.infoValues[1].enabled = true;
						this.infoValues[1].text = atk.ToString();
						this.infoPrefix[1].enabled = true;
					}
					else
					{
						this.infoValues[1].text = "--";
					}
					uint def = (uint)(flag ? (iteminfo.baseDef + iteminfo.growDef) : (int)this.ItemInfo.def);
					if (def > 0U)
					{
						this.infoValues[2].enabled = true;
						this.infoValues[2].text = def.ToString();
						this.infoPrefix[2].enabled = true;
					}
					else
					{
						this.infoValues[2].text = "--";
					}
					// The level slot is always shown for items, unlike the three stat slots above.
					this.infoPrefix[3].enabled = true;
					this.infoValues[3].enabled = true;
					if (flag)
					{
						this.infoValues[3].text = "1/" + iteminfo.maxLevel.ToString();
					}
					else
					{
						// loadflag4 records whether the live item has reached its table maxLevel;
						// it decides the full experience bar below.
						loadflag4 = (this.ItemInfo.level == iteminfo.maxLevel);
						this.infoValues[3].text = this.ItemInfo.level.ToString() + "/" + iteminfo.maxLevel.ToString();
					}
					this.nameDisplay.enabled = true;
					this.nameDisplay.text = iteminfo.name;
					this.nameDetail.text = iteminfo.name;
					// A skill text of "0" in the table means no skill and is shown as "--".
					this.skillText[0].text = ((iteminfo.skill1Text != "0") ? iteminfo.skill1Text : "--");
					this.skillText[1].text = ((iteminfo.skill2Text != "0") ? iteminfo.skill2Text : "--");
					this.skillText[2].text = ((iteminfo.skill3Text != "0") ? iteminfo.skill3Text : "--");
					if (!flag)
					{
						// The bar uses the same rule as partners: 100 at max level, otherwise the
						// exp / nextExp ratio.
						if (loadflag4)
						{
							this.expSlider.sliderValue = 100f;
						}
						else
						{
							this.expSlider.sliderValue = (float)this.ItemInfo.exp / (float)this.ItemInfo.nextExp;
						}
					}
					else
					{
						this.expSlider.sliderValue = 0f;
					}
					// Enchant slots show only for a live item. Each of the five EnchantUnit
					// objects is active exactly when its matching enchant1 to enchant5 value is
					// nonzero. A table-only item hides EnchantBase instead.
					if (this.EnchantBase != null && this.ItemInfo != null)
					{
						this.EnchantBase.SetActive(true);
						if (this.ItemInfo.enchant1 != 0U)
						{
							this.EnchantUnit[0].SetActive(true);
						}
						else
						{
							this.EnchantUnit[0].SetActive(false);
						}
						if (this.ItemInfo.enchant2 != 0U)
						{
							this.EnchantUnit[1].SetActive(true);
						}
						else
						{
							this.EnchantUnit[1].SetActive(false);
						}
						if (this.ItemInfo.enchant3 != 0U)
						{
							this.EnchantUnit[2].SetActive(true);
						}
						else
						{
							this.EnchantUnit[2].SetActive(false);
						}
						if (this.ItemInfo.enchant4 != 0U)
						{
							this.EnchantUnit[3].SetActive(true);
						}
						else
						{
							this.EnchantUnit[3].SetActive(false);
						}
						if (this.ItemInfo.enchant5 != 0U)
						{
							this.EnchantUnit[4].SetActive(true);
						}
						else
						{
							this.EnchantUnit[4].SetActive(false);
						}
					}
					else if (this.EnchantBase != null)
					{
						this.EnchantBase.SetActive(false);
					}
				}
			}
		}
		// From here, the long-press check runs every frame for any source, whether or not a
		// refresh happened. While the card list root is missing or inactive, pressedTime is reset
		// to -1 and nothing else happens.
		if (Main.gUIManager.cardListRoot == null || !Main.gUIManager.cardListRoot.activeSelf)
		{
			this.pressedTime = -1f;
			return;
		}
		// Time accumulates only while the touch is held and pressedTime is already positive; this
		// method never moves it from -1 to a positive value.
		if (Main.gTouch.isPressed && this.pressedTime > 0f)
		{
			this.pressedTime += Time.deltaTime;
			// After more than two seconds the matching detail panel opens. Partners take
			// precedence over items, and enemy cards open nothing but still reset the timer.
			if (this.pressedTime > 2f)
			{
				if (this.partnerInfo != null || this.partnerCSVInfo != null)
				{
					Main.gUIManager.partnerDetailObj.SetActive(true);
					if (this.partnerInfo != null)
					{
						// A live partner passes its detailData, while a table-only partner passes
						// the table record itself.
						Main.gUIManager.partnerDetailPanel.SetData(this.partnerInfo.detailData);
					}
					else if (this.partnerCSVInfo != null)
					{
						Main.gUIManager.partnerDetailPanel.SetData(this.partnerCSVInfo);
					}
					// SetData, initialize and ShowPanel are called in that order on the same
					// panel.
					Main.gUIManager.partnerDetailPanel.initialize();
					Main.gUIManager.partnerDetailPanel.ShowPanel();
				}
				else if (this.ItemInfo != null || this.ItemCSVInfo != null)
				{
					Main.gUIManager.itemDetailObj.SetActive(true);
					if (this.ItemInfo != null)
					{
						// For a live item the card itself is handed to the panel, while a
						// table-only item passes its ItemCSVData.
						Main.gUIManager.itemDetailPanel.SetData(this);
					}
					else if (this.ItemCSVInfo != null)
					{
						Main.gUIManager.itemDetailPanel.SetData(this.ItemCSVInfo);
					}
					Main.gUIManager.itemDetailPanel.initialize();
					Main.gUIManager.itemDetailPanel.ShowPanel();
				}
				// Resetting to -1 stops accumulation, so one hold opens the panel only once.
				this.pressedTime = -1f;
			}
		}
	}
}
