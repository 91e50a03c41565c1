/*
 * Sets up and starts a battle replay from server data. It resets scene state, shows terrain and
 * weather, labels both sides, and fills one BattleArmy and UnitInfoPanel per unit in unitList,
 * picking weapon art and animations by the equip type. It then folds waveList into AttackQueueItem
 * entries appended to attakQueueList, and finally primes the action timer, dead-unit data and the
 * black mask tween. The armys and battleUnits arrays are filled lazily and reused across calls
 * rather than rebuilt.
 */
using System;
using UnityEngine;

using Dradenia.Network;

public partial class BattleScene : MonoBehaviour  {
	/// <summary>
	/// equipType picks the item table that describes units with UnitId 9 or more: 1 uses the box
	/// table, 2 the enchant table, and any other value the prop table. The leader portrait uses a
	/// different mapping further down. A rank of 0 hides the rank and title lines on both starting
	/// labels.
	/// </summary>
	private void ShowTestBattle (NetList unitList, NetList waveList, byte equipType, uint battleFlag, string oriDefUserName, string targetBaseName, uint rank, string titleName, ChainBattleResult chainResult, uint helperUID, uint helperCharacterID, uint helperSkillID, string oriSkillPartnerName, uint chainWeather, uint chainTerrain)  {
		// Placeholder turn text, replaced by the first wave's turn whenever waveList has at least
		// one entry.
		this.turnNum.text = "40";
		this.curbattleResult = chainResult;
		this.stopBattle = false;
		// LeaveScene and ResetBattleState run before the new values are stored, so whatever they
		// reset cannot overwrite the fields assigned after them.
		this.LeaveScene();
		this.ResetBattleState();
		this.battleWaveEnded = false;
		this.isBreakthrough = false;
		this.useEquip = equipType;
		this.battleUnitList = unitList;
		this.battleWaveList = waveList;
		this.oriDefUserName = oriDefUserName;
		this.targetBaseName = targetBaseName;
		this.battleRank = rank;
		this.titleName = titleName;
		this.battleFlag = battleFlag;
		this.chainTerrain = chainTerrain;
		// lastChainWeather and chainWeather both start out equal to the incoming weather.
		this.lastChainWeather = chainWeather;
		this.chainWeather = chainWeather;
		// Terrain 0 hides the terrain label; any other id is shown by its name from the terrain
		// table.
		if (chainTerrain != 0u) {
			this.battleTerrain.text = Main.gGlobal.mGameText.mTerrainTable.GetInfo (chainTerrain).Name;
			this.battleTerrainGO.SetActive (true);
		} else {
			this.battleTerrainGO.SetActive (false);
		}
		// The previous weather effect is destroyed before a new one may be created, so repeated
		// calls do not stack effects.
		if (this.chainWeatherObj != null) {
			UnityEngine.Object.Destroy (this.chainWeatherObj);
		}
		if (chainWeather != 0u) {
			this.battleWeather.text = Main.gGlobal.mGameText.mWeatherTable.GetInfo (chainWeather).Name;
			this.battleWeatherGO.SetActive (true);
			// Weather ids 1 to 5 each load one effect prefab. Other nonzero ids still show the
			// weather name but create no new effect here.
			if (chainWeather == 1u) {
				this.chainWeatherObj = (GameObject)UnityEngine.Object.Instantiate ((Resources.Load ("Prefab/Effect/WeatherEffect/HolyLightEffect") as GameObject), new Vector3 (0f, 0f, 0f), Quaternion.identity);
			} else if (chainWeather == 2u) {
				this.chainWeatherObj = (GameObject)UnityEngine.Object.Instantiate ((Resources.Load ("Prefab/Effect/WeatherEffect/FogEffect") as GameObject), new Vector3 (0f, 0f, 0f), Quaternion.identity);
			} else if (chainWeather == 3u) {
				this.chainWeatherObj = (GameObject)UnityEngine.Object.Instantiate ((Resources.Load ("Prefab/Effect/WeatherEffect/LightRainEffect") as GameObject), new Vector3 (0f, 0f, 0f), Quaternion.identity);
			} else if (chainWeather == 4u) {
				this.chainWeatherObj = (GameObject)UnityEngine.Object.Instantiate ((Resources.Load ("Prefab/Effect/WeatherEffect/RainingEffect") as GameObject), new Vector3 (0f, 0f, 0f), Quaternion.identity);
			} else if (chainWeather == 5u) {
				this.chainWeatherObj = (GameObject)UnityEngine.Object.Instantiate ((Resources.Load ("Prefab/Effect/WeatherEffect/WindEffect") as GameObject), new Vector3 (0f, 0f, 0f), Quaternion.identity);
			}
			if (this.chainWeatherObj != null) {
				// The effect is parented to the scene, placed at local z -250 and scaled by 1.4 on
				// x and y.
				this.chainWeatherObj.transform.parent = base.transform;
				this.chainWeatherObj.transform.localPosition = new Vector3 (0f, 0f, -250f);
				this.chainWeatherObj.transform.localScale = new Vector3 (1.4f, 1.4f, 1f);
			}
		} else {
			this.battleWeatherGO.SetActive (false);
		}
		this.helperUID = helperUID;
		this.helperCharacterID = helperCharacterID;
		this.helperSkillID = helperSkillID;
		this.SwitchCharacterColorFilter(this.battleFlag);
		// The chain panel follows isChainBattle, which this method does not set. Its labels treat
		// currWaveIdx as zero-based: with currWaveIdx 2 the wave label shows 3 and the skill
		// decrease shows 10.
		this.setChainBattle.SetActive(this.isChainBattle);
		if (this.setChainBattle.activeSelf)
		{
			this.labelWave.text = string.Format(Main.gGlobal.mGameText.mTextTable.GetInfo("MSG_DUNGEON_BATTLE_NUM"), (this.currWaveIdx + 1).ToString(), this.totalWaveCount.ToString());
			this.labelSkillDrop.text = string.Format(Main.gGlobal.mGameText.mTextTable.GetInfo("MSG_DUNGEON_SKILL_DECREASE"), (this.currWaveIdx * 5).ToString());
		}
		if (Main.gPlayer != null && Main.gPlayer.mPrimaryCharacter != null) {
			this.selfNameLabel.text = Main.gPlayer.mPrimaryCharacter.mName;
			// Guild name in color markup on its own line if present, then the character name, then
			// the level title only when rank is nonzero.
			this.startingNameLeft.text = ((!string.IsNullOrEmpty(Main.gPlayer.mPrimaryCharacter.mGuildName)) ? ("[00FFFF]" + Main.gPlayer.mPrimaryCharacter.mGuildName + "[-]\n") : string.Empty) + Main.gPlayer.mPrimaryCharacter.mName + ((rank == 0u) ? string.Empty : "\n[FFD700]" + Main.gPlayer.mPrimaryCharacter.mLvTitle + "[-]");
		}
		this.targetNameLabel.text = this.targetBaseName;
		// A nonempty oriDefUserName replaces both self labels, dropping the guild and title lines
		// built above.
		if (!string.IsNullOrEmpty(this.oriDefUserName)) {
			this.selfNameLabel.text = this.oriDefUserName;
			this.startingNameLeft.text = this.oriDefUserName;
		}
		// The right label is the partner name if given. Otherwise it is an optional red title
		// line, the target name, and the rank number when rank is nonzero.
		if (!string.IsNullOrEmpty(oriSkillPartnerName)) {
			this.startingNameRight.text = oriSkillPartnerName;
		} else {
			this.startingNameRight.text = ((!string.IsNullOrEmpty(this.titleName)) ? ("[FF0000]" + this.titleName + "[-]\n") : string.Empty) + this.targetBaseName + ((rank == 0u) ? string.Empty : ("\n[FFD700]" + rank + "[-]"));
		}
		if (this.armys == null) {
			// Created once at BATTLE_UNIT_MAX and reused. Both armys and battleUnits are indexed
			// by i, so unitList must not hold more entries than either array.
			this.armys = new BattleArmy[BattleScene.BATTLE_UNIT_MAX];
		}
		// Cleared so that both leaders come only from this unitList.
		this.selfLeader = null;
		this.targetLeader = null;
		for (int i = 0; i < unitList.Count(); i++) {
			UnitInfo unitInfo = (UnitInfo)unitList.Get(i);
			if (this.selfLeader == null && unitInfo.UserId == UserSession.USER_ID) {
				this.selfLeader = unitInfo;
			}
			if (this.armys[i] == null) {
				this.armys[i] = new BattleArmy();
			}
			this.armys[i].unitInfo = unitInfo;
			this.armys[i].leftHP = (int)unitInfo.HP;
			this.armys[i].maxHP = (int)unitInfo.MaxHp;
			this.armys[i].startHP = (int)unitInfo.StartHp;
			// Row UnitId of unitPositions gives the base position: column 0 is x and column 1 is
			// y.
			this.armys[i].x = this.unitPositions[(int)unitInfo.UnitId, 0];
			this.armys[i].y = this.unitPositions[(int)unitInfo.UnitId, 1];
			// targetLeader is the first unit with UnitId 9 or more whose UserId also matches the
			// session user. If there is none, the leader portraits below are skipped.
			if (this.targetLeader == null && unitInfo.UnitId >= 9 && unitInfo.UserId == UserSession.USER_ID) {
				this.targetLeader = unitInfo;
			}
			// Panels are instantiated only when a slot is empty and are kept for later calls.
			if (this.battleUnits [i] == null) {
				GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Prefab/UI/UnitInfoPanel") as GameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
				this.battleUnits [i] = gameObject.GetComponent<UnitInfoPanel> ();
			}
			this.battleUnits [i].enabled = true;
			this.armys[i].panel = this.battleUnits[i];
			this.armys[i].panel.ownPanelGO.SetActive(true);
			this.armys[i].panel.ShowAppear();
			this.armys[i].panel.transform.parent = this.panelBattle.transform;
			// Example: with x 300 and y 100, a unit with UnitId 9 or more gets its panel at (250,
			// 180); any other unit gets it at (280, 180). Both sit at z -250.
			if (unitInfo.UnitId >= 9) {
				this.armys[i].panel.transform.localPosition = new Vector3 ((float)(this.armys[i].x - 50), (float)(this.armys[i].y + 80), -250f);
			} else {
				this.armys[i].panel.transform.localPosition = new Vector3 ((float)(this.armys[i].x - 20), (float)(this.armys[i].y + 80), -250f);
			}
			this.armys[i].panel.transform.localScale = new Vector3 (1f, 1f, 1f);
			// All three item slots are hidden on every call so a reused panel does not keep icons
			// from the previous battle.
			this.armys[i].panel.Item_Enchant [0].gameObject.SetActive (false);
			this.armys[i].panel.Item_Base [0].gameObject.SetActive (false);
			this.armys[i].panel.Item_Enchant [1].gameObject.SetActive (false);
			this.armys[i].panel.Item_Base [1].gameObject.SetActive (false);
			this.armys[i].panel.Item_Enchant [2].gameObject.SetActive (false);
			this.armys[i].panel.Item_Base [2].gameObject.SetActive (false);
			bool flag = unitInfo.UnitId >= 9;
			// num stays -1 when the table lookup returns null, which skips all animation setup
			// below for this unit.
			int num = -1;
			string text = string.Empty;
			if (this.useEquip == 1 && flag) {
				ItemBoxInfo itemBoxInfo = Main.gGlobal.mGameText.mItemBoxTable.GetInfo (unitInfo.EquipWeapon);
				if (itemBoxInfo != null) {
					this.armys [i].panel.nameLabel.text = itemBoxInfo.BetterName;
					Main.gImgManager.LoadPic (ImageManager.imagePath, itemBoxInfo.Icon + ".png", this.armys [i].panel.rolePic);
					num = itemBoxInfo.Gid;
					// The "E_" prefix is set only for box items and is put in front of every
					// animation name built below.
					text = "E_";
					if (itemBoxInfo.Kind > 3u) {
						this.armys[i].panel.Avatar_base.gameObject.SetActive (true);
						// The frame is picked by the first TitleId threshold met, checked from the
						// top. For example, TitleId 65 gets frame (6), TitleId 2 to 19 gets frame
						// (3), and anything below 2 hides the frame.
						if (unitInfo.TitleId >= 100) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (2)";
						} else if (unitInfo.TitleId >= 90) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (1)";
						} else if (unitInfo.TitleId >= 80) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (8)";
						} else if (unitInfo.TitleId >= 70) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (7)";
						} else if (unitInfo.TitleId >= 60) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (6)";
						} else if (unitInfo.TitleId >= 50) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (5)";
						} else if (unitInfo.TitleId >= 20) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (4)";
						} else if (unitInfo.TitleId >= 2) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (3)";
						} else {
							this.armys[i].panel.Avatar_base.gameObject.SetActive (false);
						}
					} else {
						this.armys[i].panel.Avatar_base.gameObject.SetActive (false);
					}
				}
			} else if (this.useEquip == 2 && flag) {
				ItemEnchantInfo itemEnchantInfo = Main.gGlobal.mGameText.mItemEnchantTable.GetInfo (unitInfo.EquipWeapon);
				if (itemEnchantInfo != null) {
					this.armys [i].panel.nameLabel.text = itemEnchantInfo.BetterName;
					Main.gImgManager.LoadPic (ImageManager.imagePath, itemEnchantInfo.Icon + ".png", this.armys [i].panel.rolePic);
					// For enchant items num comes from Gid, and the animation prefix stays empty.
					num = itemEnchantInfo.Gid;
					if (itemEnchantInfo.Kind > 3u) {
						this.armys[i].panel.Avatar_base.gameObject.SetActive (true);
						if (unitInfo.TitleId >= 100) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (2)";
						} else if (unitInfo.TitleId >= 90) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (1)";
						} else if (unitInfo.TitleId >= 80) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (8)";
						} else if (unitInfo.TitleId >= 70) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (7)";
						} else if (unitInfo.TitleId >= 60) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (6)";
						} else if (unitInfo.TitleId >= 50) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (5)";
						} else if (unitInfo.TitleId >= 20) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (4)";
						} else if (unitInfo.TitleId >= 2) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (3)";
						} else {
							this.armys[i].panel.Avatar_base.gameObject.SetActive (false);
						}
					} else {
						this.armys[i].panel.Avatar_base.gameObject.SetActive (false);
					}
				}
			} else {
				ItemPropInfo itemPropInfo = Main.gGlobal.mGameText.mItemPropTable.GetInfo (unitInfo.EquipWeapon);
				if (itemPropInfo != null) {
					this.armys [i].panel.nameLabel.text = itemPropInfo.BetterName;
					Main.gImgManager.LoadPic (ImageManager.imagePath, itemPropInfo.Icon + ".png", this.armys [i].panel.rolePic);
					// For prop items num comes from the unit's ModelId rather than from the item's
					// Gid.
					num = (int)unitInfo.ModelId;
					if (itemPropInfo.Kind > 3u) {
						this.armys[i].panel.Avatar_base.gameObject.SetActive (true);
						if (unitInfo.TitleId >= 100) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (2)";
						} else if (unitInfo.TitleId >= 90) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (1)";
						} else if (unitInfo.TitleId >= 80) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (8)";
						} else if (unitInfo.TitleId >= 70) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (7)";
						} else if (unitInfo.TitleId >= 60) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (6)";
						} else if (unitInfo.TitleId >= 50) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (5)";
						} else if (unitInfo.TitleId >= 20) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (4)";
						} else if (unitInfo.TitleId >= 2) {
							this.armys[i].panel.Avatar_base.spriteName = "Battle_unit_Frame (3)";
						} else {
							this.armys[i].panel.Avatar_base.gameObject.SetActive (false);
						}
					} else {
						this.armys[i].panel.Avatar_base.gameObject.SetActive (false);
					}
				}
			}
			// Each army has nine shadow and nine weapon model slots, bound to the panel's matching
			// GameObjects and skeletons. Shadow depth is set two below weapon depth.
			for (int j = 0; j < 9; j++) {
				if (this.armys [i].shadowModels [j] == null) {
					this.armys [i].shadowModels [j] = new BattleModelManager ();
				}
				this.armys [i].shadowModels [j].InitAnimation ();
				this.armys [i].shadowModels [j].modelGameObject = this.armys [i].panel.shadowModelGO [j];
				this.armys [i].shadowModels [j].skeletonAnimation = this.armys [i].panel.shadowModel [j];
				this.armys[i].shadowModels[j].skeletonAnimation.depth = -BattleModelManager.baseDepth - 2;
				if (this.armys [i].weaponModels [j] == null) {
					this.armys [i].weaponModels [j] = new BattleModelManager ();
				}
				this.armys [i].weaponModels [j].InitAnimation ();
				this.armys [i].weaponModels [j].modelGameObject = this.armys [i].panel.armsModelGO [j];
				this.armys [i].weaponModels [j].skeletonAnimation = this.armys [i].panel.armsModel [j];
				this.armys[i].weaponModels[j].skeletonAnimation.depth = -BattleModelManager.baseDepth;
				// num indexes amryfilesPrefix, so animations are added only when it is below 24
				// and not -1. When num is -1, the skeletons keep whatever enabled state they
				// already had.
				if (num != -1 && num < 24) {
					this.armys [i].shadowModels [j].AddAnimation (BattleModelManager.ActionState.Idle, new string[]{
						"battleShadow"
					});
					// For the listed model ids only even slots 0, 2, 4, 6 and 8 get animations and
					// are enabled, while odd slots are disabled. Any other id enables all nine
					// slots.
					if ((num != 2 && num != 8 && num != 9 && num != skipWeaponModelIdA && num != 15 && num != skipWeaponModelIdB && num != 17 && num != 22) || j % 2 == 0) {
						this.armys [i].weaponModels [j].AddAnimation (BattleModelManager.ActionState.Attack, new string[]{
							text + this.amryfilesPrefix [num] + "_atk01",
							text + this.amryfilesPrefix [num] + "_atk02",
							text + this.amryfilesPrefix [num] + "_atk03",
							text + this.amryfilesPrefix [num] + "_atk04",
							text + this.amryfilesPrefix [num] + "_atk05"
						});
						this.armys [i].weaponModels [j].AddAnimation (BattleModelManager.ActionState.Walk, new string[]{
							text + this.amryfilesPrefix [num] + "_walk01",
							text + this.amryfilesPrefix [num] + "_walk02",
							text + this.amryfilesPrefix [num] + "_walk03",
							text + this.amryfilesPrefix [num] + "_walk04"
						});
						this.armys [i].weaponModels [j].AddAnimation (BattleModelManager.ActionState.Idle, new string[]{
							text + this.amryfilesPrefix [num] + "_idle"
						});
						this.armys [i].weaponModels [j].skeletonAnimation.enabled = true;
						this.armys [i].shadowModels [j].skeletonAnimation.enabled = true;
					} else {
						this.armys [i].weaponModels [j].skeletonAnimation.enabled = false;
						this.armys [i].shadowModels [j].skeletonAnimation.enabled = false;
					}
				}
			}
			// The base position is stored before the side offset below is applied to the models.
			this.armys [i].baseX = this.armys [i].x;
			this.armys [i].baseY = this.armys [i].y;
			// Models of units below UnitId 9 start 480 units to the left: for example, x 300
			// becomes -180. Other units' models stay at their x.
			int posX = this.armys [i].x + ((unitInfo.UnitId >= 9) ? 0 : -480);
			int y = this.armys [i].y;
			this.armys [i].SetModelPosition (posX, y);
			this.armys [i].SetModelRotation ();
			this.armys [i].panel.nameLabel.color = Color.white;
		}
		// Leader portraits are set only when both leaders were found. The self icon always comes
		// from the prop table.
		if (this.selfLeader != null && this.targetLeader != null) {
			string empty = string.Empty;
			ItemPropInfo info = Main.gGlobal.mGameText.mItemPropTable.GetInfo (this.selfLeader.EquipWeapon);
			if (info != null) {
				Main.gImgManager.LoadPic (ImageManager.imagePath, info.Icon + ".png", this.selfOutlook);
				Main.gImgManager.LoadPic (ImageManager.imagePath, info.Icon + ".png", this.selfOutlookShadow);
				empty = info.Icon;
			}
			string targetIcon = string.Empty;
			// The table for the target icon depends on equipType: 0 and 3 use the prop table, 2
			// the enchant table, and any other value, 1 included, the box table.
			if (equipType == 0) {
				info = Main.gGlobal.mGameText.mItemPropTable.GetInfo (this.targetLeader.EquipWeapon);
				if (info != null) {
					targetIcon = info.Icon;
				}
			} else if (equipType == 2) {
				ItemEnchantInfo enchantInfo = Main.gGlobal.mGameText.mItemEnchantTable.GetInfo (this.targetLeader.EquipWeapon);
				if (enchantInfo != null) {
					targetIcon = enchantInfo.Icon;
				}
			} else if (equipType == 3) {
				info = Main.gGlobal.mGameText.mItemPropTable.GetInfo (this.targetLeader.EquipWeapon);
				if (info != null) {
					targetIcon = info.Icon;
				}
			} else {
				ItemBoxInfo boxInfo = Main.gGlobal.mGameText.mItemBoxTable.GetInfo (this.targetLeader.EquipWeapon);
				if (boxInfo != null) {
					targetIcon = boxInfo.Icon;
				}
			}
			if (targetIcon != string.Empty) {
				Main.gImgManager.LoadPic (ImageManager.imagePath, targetIcon + ".png", this.targetOutlook);
				Main.gImgManager.LoadPic (ImageManager.imagePath, targetIcon + ".png", this.targetOutlookShadow);
				// Partner pictures are set only when both icons are nonempty.
				if (empty != string.Empty) {
					this.panelBattleStartingClass.SetPartnerPic(empty, targetIcon);
				}
			}
		}
		// num2 holds the SkillActivator of the current group; it is -1 before the first wave.
		int num2 = -1;
		AttackQueueItem item = null;
		AttackQueueItem item2 = null;
		for (int k = 0; k < waveList.Count(); k++) {
			ResultWaves result2 = (ResultWaves)waveList.Get(k);
			// A wave with active skill or kill experience first flushes the pending pair. It then
			// adds its own item carrying only the active rewards and turn. IsEmpty is set after
			// Add, but it is the same object, so the queued entry is changed too.
			if (result2.SkillExp > 0u || result2.KillExp > 0u) {
				if (item != null) {
					this.attakQueueList.Add (item);
				}
				if (item2 != null) {
					this.attakQueueList.Add (item2);
				}
				item = null;
				item2 = null;
				item = new AttackQueueItem ();
				item.ExpSkillAward = (int)result2.SkillExp;
				item.ExpKillAward = (int)result2.KillExp;
				item.Skill = result2.Skill;
				item.Turn = result2.Turn;
				this.attakQueueList.Add (item);
				item.IsEmpty = false;
				item = null;
			}
			// Passive rewards, the fields ending in 2, get their own separate item in the same
			// way, placed after any active one.
			if (result2.SkillExp2 > 0u || result2.KillExp2 > 0u) {
				if (item != null) {
					this.attakQueueList.Add (item);
				}
				if (item2 != null) {
					this.attakQueueList.Add (item2);
				}
				item = null;
				item2 = null;
				item = new AttackQueueItem ();
				item.ExpSkillAward2 = (int)result2.SkillExp2;
				item.ExpKillAward2 = (int)result2.KillExp2;
				item.Skill2 = result2.Skill2;
				item.Turn = result2.Turn;
				this.attakQueueList.Add (item);
				item.IsEmpty = false;
				item = null;
			}
			// A new group starts when the activator changes or when a reward item has cleared the
			// pending pair. Example: activators 3, 3, 5 with no rewards queue the actor item and
			// the wave item for waves 0 and 1, then the pair for wave 2 after the loop.
			if (num2 != result2.SkillActivator || item == null || item2 == null) {
				// The flush is skipped only on the first wave, when nothing is pending.
				if (num2 != -1) {
					if (item != null) {
						this.attakQueueList.Add (item);
						item = null;
					}
					if (item2 != null) {
						this.attakQueueList.Add (item2);
						item2 = null;
					}
				}
				if (item == null) {
					item = new AttackQueueItem ();
					// The group item is marked non-empty when this wave carries any reward or its
					// ActorId is -1.
					if (result2.SkillExp2 > 0u || result2.KillExp2 > 0u || result2.SkillExp > 0u || result2.KillExp > 0u || result2.ActorId == -1) {
						item.IsEmpty = false;
					}
				}
				if (item2 == null) {
					item2 = new AttackQueueItem ();
				}
				num2 = result2.SkillActivator;
				item.Turn = result2.Turn;
				if (k == 0) {
					this.turnNum.text = item.Turn.ToString ();
				}
				item.IsPassiveSkill = (result2.SkillExp2 > 0u || result2.KillExp2 != 0u);
				item.IsActiveSkill = (result2.SkillExp > 0u || result2.KillExp != 0u);
				item.skillCDStatus = result2.skillCDStatus;
				item.SEStatus = result2.SEStatus;
				item.KEStatus = result2.KEStatus;
				item.SkillName = result2.SkillName;
				item.KillName = result2.KillName;
				item.EffectName = result2.EffectName;
			}
			// item collects only actor ids. item2 gets every wave's full battle data for the whole
			// group, with CD and status values reset on each wave.
			item.ActorWaves.Add (result2.ActorId);
			item2.skillCDStatus = -1;
			item2.SEStatus = 0;
			item2.KEStatus = 0;
			item2.BeAttakedWaves.Add (result2.BeAttackeds);
			item2.RoundWaves.Add (result2.Rounds);
			item2.ActorWaves.Add (result2.ActorId);
			item2.ActionsWaves.Add (result2.Actions);
			item2.DamageWaves.Add (result2.Damages);
			item2.BuffWaves.Add (result2.BuffWaves);
			item2.StatusWaves.Add (result2.StatusWaves);
		}
		// The last group is flushed here, since the loop adds a pair only when a new one starts.
		if (item != null) {
			this.attakQueueList.Add (item);
		}
		if (item2 != null) {
			this.attakQueueList.Add (item2);
		}
		// After the queue is built, the mask tween plays forward with no delay.
		this.next_action_time = 1f;
		this.InitDeadData ();
		this.blackCollider.enabled = true;
		this.blackMaskTweener.delay = 0f;
		this.blackMaskTweener.Play (true);
	}
}
