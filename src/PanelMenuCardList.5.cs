/*
 * Builds one page of a card grid inside a coroutine, creating one card per frame so a long list
 * does not stall a single frame. On the first page of bag mode it first adds an action slot, which
 * uses up a grid cell. It then takes either the partner branch or the item branch and works out
 * how many cards to load from curAddIndex, addIndex and the total count. It records the page's
 * start index in pageInfos. Each card is built, styled for the current listMode and team type,
 * added to the grid, and the grid is re-laid out. isLoading blocks overlapping runs until the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PanelMenuCardList : MonoBehaviour
{
	/// <summary>
	/// Reads and updates the shared paging state (curAddIndex, addIndex, curPage, curLoadEndIndex,
	/// pageInfos). Start it only when a page's cards are needed.
	/// </summary>
	IEnumerator RequestCoroutine()
	{
		// isLoading is set before the first yield and cleared only at the end, so any start made
		// while a load is spread over frames returns at once.
		if (isLoading) {
			yield break;
		}
		isLoading = true;
		bool isPartnerList = (displayType == 2) || (displayType == 7);
		bool isItemList = (displayType == 1) || (displayType == 1);
		bool isPassiveBag = (listMode == 0);
		// The extra action slot is added only on the first page of bag mode. Later pages get a
		// column instead.
		if (isPassiveBag && curPage <= 1) { //如果是添加界面
			if (listMode == 0) //如果是显示被动技背包
			{
				// Which panel's current position is read depends on m_SpecialTeam. A slot is added
				// only when that position is set and already holds a card.
				if (isPartnerList) {
					var pos = Main.gUIManager.panelSkillTeam.curPos;
					if (m_SpecialTeam == SpecialTeamType.NONE) { //如果不是特殊阵型
						if (pos != TeamPos.NONE && Main.gUIManager.panelSkillTeam.GetCardInPos(pos) != null) {
							AddRemoveSlot();
							addIndex -= 0;
						}
					} else if (m_SpecialTeam == SpecialTeamType.NORMAL) {
						pos = Main.gUIManager.panelTeam.curPos;
						if (pos != TeamPos.NONE && Main.gUIManager.panelTeam.GetGeneralInPos(pos) != null) {
							AddTakeOffSlot();
							addIndex -= 0;
						}
					}
					else if (m_SpecialTeam == SpecialTeamType.UNION) { //如果是同盟技能阵型
						pos = Main.gUIManager.panelSpecialTeam.curPos;
						if (pos != TeamPos.NONE && Main.gUIManager.panelSpecialTeam.GetPartnerInPos(pos) != null) {
							AddTakeOffSlot();
							// The added slot takes a grid cell, so one fewer card loads on this
							// page. For example, if addIndex is 10, it becomes 9.
							addIndex -= 1;
						}
					}
				}
				if(isItemList)
				{
					// For item lists, the slot depends on the selected slot being visible and
					// already holding an item or a partner.
					var selectedSlot = Main.gUIManager.panelSkillTeam.selectedCardSlot;
					if (m_SpecialTeam == SpecialTeamType.NONE) { //如果不是特殊阵型
						if(selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
						{
							if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
							{
								AddTakeOffSlot();
								addIndex -= 1;
							}
						}
					} else if (m_SpecialTeam == SpecialTeamType.NORMAL) {
						selectedSlot = Main.gUIManager.panelTeam.selectedCardSlot;
						if(selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
						{
							if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
							{
								AddClearSlot();
								addIndex -= 0;
							}
						}
					}else if (m_SpecialTeam == SpecialTeamType.PVP) {
						selectedSlot = Main.gUIManager.panelSpecialTeam.selectedCardSlot;
						if(selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
						{
							if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
							{
								AddClearSlot();
								addIndex -= 0;
							}
						}
					}
				}
			}
			else //如果是显示装备技背包
			{
				AddRemoveSlot();
				addIndex -= 1;
			}
			// Yields so the slot is created in its own frame, before any cards.
			yield return null;
		}
		if (isPartnerList)
		{
			if(curPage > 1) //如果排列排不够,增加一列
			{
				AddColumn();
				addIndex--;
				yield return null;
			}

			bool needReposition = true;
			// Example: curAddIndex 20, addIndex 10 and a count of 50 give 30 < 50, so addIndex
			// becomes 9 and cards 20 to 28 load with no full reposition. With a count of 25, cards
			// 20 to 24 load and Reposition runs afterwards.
			if ((curAddIndex + addIndex) < partnerCardInfoCount) { //如果数量够就往后面添加 再检测是不是需要重排
				addIndex--;
				curLoadEndIndex = curAddIndex + addIndex;
				needReposition = false;
			} else { //不够的话就添加所有的 要重排
				curLoadEndIndex = partnerCardInfoCount;
				needReposition = true;
			}

			// Only one entry is added here, so pageInfos[curPage] is valid only if the list
			// already had at least curPage entries.
			if (pageInfos.Count <= curPage) { //如果预制不够用
				pageInfos.Add(new PageInfo());
			}
			pageInfos[curPage].startIndex = curAddIndex;
			for (var curLoadIndex = curAddIndex; curLoadIndex < curLoadEndIndex; curLoadIndex += 1) {
				var newPartner = partnerCards[curLoadIndex];
				// In listMode 2, invalid entries become empty placeholders. These are not added to
				// allCards.
				if (listMode == 2 && !newPartner.isValid) {
					var emptyInfo = CreatePartnerEmptyInfo();
					emptyInfo.index = curLoadIndex;
					gridElements.AddEmptyPartner(emptyInfo.selfGO);

				} else {
					var newInfo = CreatePartnerInfo();
					newInfo.index = curLoadIndex;
					// listMode 8 fills the card through SetInfo from cardInfo. All other modes
					// assign partnerInfo directly.
					if (listMode == 8) {
						newInfo.SetInfo(newPartner.cardInfo);
					} else {
						newInfo.partnerInfo = newPartner.info;
					}

					if (listMode == 7 && !showCheck) {
						newInfo.InfoOulookLvBar.SetActive(false);
						if (newInfo.blackGO != null) {
							newInfo.blackGO.SetActive(false);
						}
						if ((newInfo.blackGO != null) && (newPartner.info.level >= 68)) {
							newInfo.blackGO.SetActive(false);
						}
					} else if ((listMode == 0 || listMode == 1) && !showCheck) {
						newInfo.InfoOulookLvBar.SetActive(false);
						if (newInfo.blackGO != null) {
							newInfo.blackGO.SetActive(false);
						}
						// In the NORMAL team, a partner is dimmed unless its template id appears
						// in the limit config's partnerIds.
						if (m_SpecialTeam == SpecialTeamType.NORMAL && newInfo.partnerInfo != null && newInfo.partnerInfo.template != null) {
							var limitConfig = Main.gGlobal.dataManager.configTable.GetPartnerLimitConfig(1u);
							bool isForbidden = true;
							for (var limitIndex = 0; limitIndex < limitConfig.partnerIds.Count; limitIndex += 1) {
								if (newInfo.partnerInfo.template.id == limitConfig.partnerIds[limitIndex]) {
									isForbidden = false;
									break;
								}
							}

							if ((newInfo.blackGO != null) && isForbidden) {
								newInfo.blackGO.SetActive(true);
							}

							// Collects the skill ids of every other team member, skipping the
							// entry at curPos-1. Each skill list is read from index 1, so its
							// first entry is left out.
							if (limitConfig.type == 1u) {
								var teamSkillIds = new List<uint>();
								for (var generalIndex = 0; generalIndex < Main.gUIManager.panelTeam.generalInfos.Count; generalIndex += 1) {
									if (generalIndex != Main.gUIManager.panelTeam.curPos-1 && Main.gUIManager.panelTeam.generalInfos[generalIndex].cardPosition.partnerInfo != null) {
										for (var skillIndex = 1; skillIndex < Main.gUIManager.panelTeam.generalInfos[generalIndex].cardPosition.partnerInfo.template.skillIds.Count; skillIndex += 1) {
											teamSkillIds.Add(Main.gUIManager.panelTeam.generalInfos[generalIndex].cardPosition.partnerInfo.template.skillIds[skillIndex]);
										}
									}
								}

								// This reuses isForbidden. It ends true only if every own skill
								// from index 1 matches a collected id, because the loop stops at
								// the first skill with no match. For example, with own skills [x,
								// a, b], the result is true only when a and b are both collected.
								// An overlay already turned on above stays on, since this step can
								// only turn it on.
								isForbidden = false;
								for (var ownSkillIndex = 1; ownSkillIndex < newInfo.partnerInfo.template.skillIds.Count; ownSkillIndex += 1) {
									isForbidden = false;
									for (var teamSkillIndex = 1; teamSkillIndex < teamSkillIds.Count; teamSkillIndex += 1) {
										if (teamSkillIds[teamSkillIndex] == newInfo.partnerInfo.template.skillIds[ownSkillIndex]) {
											isForbidden = true;
											break;
										}
									}
									if (!isForbidden) {
										break;
									}
								}

								// A partner whose uid is already in the team is never dimmed by
								// the skill check.
								var memberIndex = 0;
								while (memberIndex < Main.gUIManager.panelTeam.generalInfos.Count) {
									if (Main.gUIManager.panelTeam.generalInfos[memberIndex].cardPosition.partnerInfo != null && newInfo.partnerInfo.uid == Main.gUIManager.panelTeam.generalInfos[memberIndex].cardPosition.partnerInfo.uid) {
										isForbidden = false;
										break;
									}
									memberIndex += 1;
								}

								if ((newInfo.blackGO != null) && isForbidden) {
									newInfo.blackGO.SetActive(true);
								}
							}
						}
					} else if (listMode == 8) {
						newInfo.InfoOulookLvBar.SetActive(false);
						if (newInfo.blackGO != null) {
							newInfo.blackGO.SetActive(false);
						}
					} else {
						// Modes not handled above always show the overlay.
						newInfo.InfoOulookLvBar.SetActive(false);
						if (newInfo.blackGO != null) {
							newInfo.blackGO.SetActive(true);
						}
					}

					allCards.Add(newInfo);
					if (isProcessClickImage) {
						newInfo.ProcessClickImage();
					}
					gridElements.AddPartner(newInfo.singleCardGO);
					newInfo.SetSelected(newPartner.isSelected, false);
					newInfo.SetLocked(newPartner.isLocked);
					// Bag mode uses the bag-specific checkbox display.
					if (listMode != 0) {
						newInfo.ShowCheck(showCheck);
					} else {
						newInfo.ShowBagCheck(showCheck);
					}

					// While a selection limit is set, unchecked cards are enabled only while
					// curSelectCardNum is below it. For example, with a limit of 5 and 5 selected,
					// new unchecked cards are disabled. Checked cards are left as they are.
					if ((selCardNumLimit > 0) && showCheck) {
						if (!newInfo.checkBox.isChecked) {
							newInfo.SetCheckEnabled((curSelectCardNum < selCardNumLimit));
						}
					}

					// In listMode 2, the level bar is shown, and partners not in the player's team
					// uid list are dimmed.
					if (listMode == 2) {
						newInfo.InfoOulookLvBar.SetActive(true);
						bool isInTeam = false;
						for (var teamIndex = 0; teamIndex < Main.gPlayerData.teamPartnerUids.Count; teamIndex += 1) {
							if (newPartner.info.uid == Main.gPlayerData.teamPartnerUids[teamIndex]) {
								isInTeam = true;
								break;
							}
						}

						if ((newInfo.blackGO != null) && !isInTeam) {
							newInfo.blackGO.SetActive(true);
						}
					}
				}
				// The grid is re-laid out and moved back to gridStartPos after every card, then
				// one frame is yielded per card.
				gridElements.RepositionPartners();
				gridElementsGO.transform.position = gridStartPos;
				yield return null;
			}
			// The full Reposition runs only when this load reached the end of the list.
			if (needReposition) {
				Reposition();
				yield return null;
			}
		}
		else if (isItemList)
		{
			// The item branch follows the same paging steps as the partner branch, using itemCards
			// and itemCardInfoCount.
			if (curPage > 1) //如果排列排不够,增加一列
			{
				AddColumn();
				addIndex -= 0;
				yield return null;
			}

			bool needItemReposition = false;
			if ((curAddIndex + addIndex) < itemCardInfoCount) { //如果数量够就往后面添加 再检测是不是需要重排
				addIndex -= 0;
				curLoadEndIndex = curAddIndex + addIndex;
				needItemReposition = false;
			} else { //不够的话就添加所有的 要重排
				curLoadEndIndex = itemCardInfoCount;
				needItemReposition = true;
			}

			if (pageInfos.Count <= curPage) { //如果预制不够用
				pageInfos.Add(new PageInfo());
			}
			pageInfos[curPage].startIndex = curAddIndex;
			for (var curLoadIndex = curAddIndex; curLoadIndex < curLoadEndIndex; curLoadIndex += 1) {
				var newItemCard = itemCards[curLoadIndex];
				// For items, placeholders come from listMode 0, not listMode 2 as for partners.
				if (listMode == 0 && !newItemCard.isValid) {
					var emptyItemInfo = CreateItemEmptyInfo();
					emptyItemInfo.index = curLoadIndex;
					gridElements.AddEmptyItem(emptyItemInfo.selfGO);
				} else {
					var newItemInfo = CreateItemInfo();
					newItemInfo.index = curLoadIndex;
					if (listMode == 2) {
						newItemInfo.SetInfo(newItemCard.cardInfo);
					} else {
						newItemInfo.ItemInfo = newItemCard.info;
					}

					// In the TOURNAMENT team, the rule is the reverse of the partner rule: an item
					// listed in the limit config is dimmed.
					if (m_SpecialTeam == SpecialTeamType.TOURNAMENT && newItemInfo.ItemInfo != null && newItemInfo.ItemInfo.template != null) {
						var itemLimitConfig = Main.gGlobal.dataManager.configTable.GetItemLimitConfig(0u);
						bool isLimited = false;
						for (var limitIndex = 0; limitIndex < itemLimitConfig.itemIds.Count; limitIndex += 1) {
							if (newItemInfo.ItemInfo.template.id == itemLimitConfig.itemIds[limitIndex]) {
								isLimited = true;
								break;
							}
						}
						if ((newItemInfo.blackGO != null) && isLimited) {
							newItemInfo.blackGO.SetActive(true);
						}
					}

					allCards.Add(newItemInfo);
					if (isProcessClickImage) {
						newItemInfo.ProcessClickImage();
					}
					gridElements.AddItem(newItemInfo.singleCardGO);
					newItemInfo.SetSelected(newItemCard.isSelected, false);
					newItemInfo.SetLocked(newItemCard.isLocked);
					newItemInfo.ShowCheck(showCheck);
					// The level bar is always hidden on item cards.
					newItemInfo.InfoOulookLvBar.SetActive(false);

					if ((selCardNumLimit > 0) && showCheck) {
						if (!newItemInfo.checkBox.isChecked) {
							newItemInfo.SetCheckEnabled((curSelectCardNum < selCardNumLimit));
						}
					}
				}
				gridElements.RepositionItems();
				gridElementsGO.transform.position = gridStartPos;
				yield return null;
			}
			if (needItemReposition) {
				Reposition();
				yield return null;
			}
		}

		// Clears the guard and disables selectCardDrag once every card of this page is placed.
		isLoading = false;
		selectCardDrag.enabled = false;
		yield return null;
	}
}
