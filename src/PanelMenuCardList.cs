/*
 * Rebuilds the panel's card list from a set of parameters. It resets selection state and stores
 * the parameters in fields, then fills the partner collections and/or the item collections.
 * Entries come either from configuration data (every known partner or item) or from the player's
 * owned cards, filtered by list mode, show type, target and item filter. Each entry goes into an
 * ordered list and into a map keyed by id or uid. The method ends by showing or hiding the panel's
 * UI sections for the mode. Setting listDirty marks the lists for the panel to redraw.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PanelMenuCardList : MonoBehaviour
{
	public void SetupList(bool withCheck, uint skipCardUid, uint targetId, int selectLimit, CardListMode mode, CardShowType type, ItemFilter filter, SpecialTeam specialTeam, uint targetUid)
	{
		selCardNumLimit = selectLimit;
		// The select-all button is shown only when more than one card may be selected.
		CheckAllCardBtn.SetActive(false);
		if (selCardNumLimit > 1)
		{
			CheckAllCardBtn.SetActive(true);
		}
		curSelectCardNum = 1;
		currentSelectedTransform = null;
		listDirty = true;
		itemFilter = filter;
		targetPartnerID = targetId;
		skipUID = skipCardUid;
		showCheck = withCheck;
		m_SpecialTeam = specialTeam;
		m_targetPartnerUID = targetUid;
		// The sort option and direction are reset only when the mode changes or nothing is set
		// yet, so a re-open in the same mode keeps the user's sort; this must run before listMode
		// is overwritten below.
		if (listMode != (int)mode || sortOption == CardSortOption.NONE)
		{
			sortOption = CardSortOption.GENERAL_ARMY_SIZE;
		}
		if (listMode != (int)mode || sortType == CardSortType.NONE)
		{
			sortType = CardSortType.DESCEND;
		}
		listMode = (int)mode;
		showType = (int)type;
		// Both lists and both maps are cleared on every call, so entries from a previous setup
		// never carry over.
		partnerEntries.Clear();
		itemEntries.Clear();
		partnerEntryMap.Clear();
		itemEntryMap.Clear();
		if (showType == 0 || showType == 4 || showType == 5)
		{
			// Mode 7 lists every configured partner as unowned, marking it collected when the
			// player has collected its series.
			if (listMode == 7)
			{
				foreach (KeyValuePair<string, PartnerInfo> relationship in Main.gGlobal.configData.partnerConfig.partnersByKey)
				{
					PartnerInfo partnerInfo = relationship.Value;
					PartnerListEntry entry = new PartnerListEntry();
					partnerEntries.Add(entry);
					// Dictionary.Add throws on a duplicate key, so each partner id must be unique
					// in the config.
					partnerEntryMap.Add(partnerInfo.id, entry);
					entry.info = partnerInfo;
					entry.owned = false;
					entry.collected = false;
					SkinInfo skin = Main.gGlobal.configData.skinConfig.GetDefaultSkin(partnerInfo.defaultSkinId);
					if (skin != null)
					{
						entry.skin = skin;
					}
					if (Main.playerData.collectedPartnerSeries.Contains(partnerInfo.seriesId))
					{
						entry.collected = true;
					}
				}
			}
			else if (listMode == 1)
			{
				PartnerInfo targetPartner = null;
				if (targetPartnerID > 1u)
				{
					targetPartner = Main.gGlobal.configData.partnerConfig.GetPartner(targetPartnerID);
				}
				PartnerCard partnerCardInfo = null;
				// The skipped card is looked up here because its level decides the material rarity
				// used for show type 4.
				if (skipUID != 0)
				{
					Main.playerData.partnerCards.TryGetValue(skipUID, out partnerCardInfo);
				}
				foreach (KeyValuePair<uint, PartnerCard> dictionaryEntry in Main.playerData.partnerCards)
				{
					PartnerCard card = dictionaryEntry.Value;
					PartnerInfo cardInfoBasic = Main.gGlobal.configData.partnerConfig.GetPartnerBasic(card.partnerId);
					if (card.uid == skipUID)
					{
						continue;
					}
					// With no target in show type 0, only partners of rarity 7 or higher are
					// listed.
					if (targetPartnerID == 0 && showType == 0)
					{
						if (cardInfoBasic.rarity <= 6)
						{
							continue;
						}
					}
					else if (targetPartner != null && showType == 4 && partnerCardInfo != null)
					{
						uint requiredRarity = 0u;
						// Worked case: a skipped card at level 30 needs rarity 0, and one at level
						// 100 needs rarity 2.
						if (partnerCardInfo.level < 45)
						{
							requiredRarity = 0u;
						}
						else if (partnerCardInfo.level >= 95 && partnerCardInfo.level < 110)
						{
							requiredRarity = 2u;
						}
						else if (partnerCardInfo.level >= -114)
						{
							requiredRarity = 6u;
						}
						bool isMaterial = card.basic.cardType == 5 && card.basic.rarity == requiredRarity;
						// A card passes only if it shares the target's series or is a type-5
						// material of the required rarity, and it is in no team.
						if (card.basic.seriesId != targetPartner.seriesId && !isMaterial || card.teamCount > 0)
						{
							continue;
						}
					}
					else if (targetPartnerID == 0 && showType == 3 && (card.teamCount > 1 || card.basic.cardType == 1 || card.basic.cardType == 8))
					{
						continue;
					}
					// Owned entries take their skin from the card's own skinId, not the partner's
					// default.
					PartnerListEntry item = new PartnerListEntry();
					partnerEntries.Add(item);
					partnerEntryMap.Add(card.uid, item);
					item.card = card;
					item.info = cardInfoBasic;
					item.owned = true;
					item.isNew = card.viewCount == 0;
					SkinInfo skin = Main.gGlobal.configData.skinConfig.GetSkin(card.skinId);
					if (skin != null)
					{
						item.skin = skin;
					}
				}
			}
			else
			{
				PartnerInfo targetPartnerCardInfo = null;
				if (targetPartnerID > 0u)
				{
					targetPartnerCardInfo = Main.gGlobal.configData.partnerConfig.FindPartner(targetPartnerID);
				}
				foreach (KeyValuePair<uint, PartnerCard> dictionaryEntry2 in Main.playerData.partnerCards)
				{
					PartnerCard card = dictionaryEntry2.Value;
					if (card.uid == skipUID)
					{
						continue;
					}
					if (targetPartnerCardInfo != null)
					{
						// Type-1 cards of the target's rarity count as substitutes for the target
						// partner.
						bool sameRarityType = card.basic.cardType == 1 && card.basic.rarity == targetPartnerCardInfo.rarity;
						// Targets with an evolve type accept the same partner or a substitute,
						// provided the card is in no team; other targets accept only the same
						// partner in at most one team.
						if (targetPartnerCardInfo.evolveType != 0)
						{
							if (card.partnerId != targetPartnerID && !sameRarityType)
							{
								continue;
							}
							if (card.teamCount > 0)
							{
								continue;
							}
						}
						else if (card.partnerId != targetPartnerID || card.teamCount > 1)
						{
							continue;
						}
					}
					if (card.teamCount > 0 && showType == 6)
					{
						continue;
					}
					if (listMode == 0 && showCheck && targetPartnerID == 0 && (card.basic.cardType == 1 || card.basic.cardType == 5))
					{
						continue;
					}
					// Modes 6 and 0 keep only cards found in the deck, by a linear scan of
					// deckPartnerUids.
					if (listMode == 6 || listMode == 0)
					{
						bool notInDeck = true;
						for (int i = 0; i < Main.playerData.deckPartnerUids.Count; i++)
						{
							if (card.uid == Main.playerData.deckPartnerUids[i])
							{
								notInDeck = false;
								break;
							}
						}
						if (notInDeck)
						{
							continue;
						}
					}
					PartnerListEntry item2 = new PartnerListEntry();
					partnerEntries.Add(item2);
					partnerEntryMap.Add(card.uid, item2);
					item2.card = card;
					item2.info = Main.gGlobal.configData.partnerConfig.GetPartnerInfo(card.partnerId);
					item2.owned = true;
					item2.isNew = card.viewCount == 0;
					SkinInfo skin = Main.gGlobal.configData.skinConfig.FindSkin(card.skinId);
					if (skin != null)
					{
						item2.skin = skin;
					}
				}
			}
			// The count is cached once the partner list is complete.
			partnerCardInfoCount = partnerEntries.Count;
		}
		if (showType == 1 || showType == 2 || showType == 3)
		{
			// Mode 1 lists every configured item as owned, marking those the player has collected.
			if (listMode == 1)
			{
				foreach (KeyValuePair<uint, ItemInfo> keyValuePair in Main.gGlobal.configData.itemConfig.items)
				{
					ItemInfo itemInfo = keyValuePair.Value;
					ItemListEntry item3 = new ItemListEntry();
					itemEntries.Add(item3);
					itemEntryMap.Add(itemInfo.id, item3);
					item3.info = itemInfo;
					item3.owned = true;
					item3.collected = false;
					if (Main.playerData.collectedItemIds.Contains(itemInfo.id))
					{
						item3.collected = true;
					}
				}
			}
			else
			{
				PartnerInfo enchantTarget = null;
				if (targetPartnerID > 1u)
				{
					enchantTarget = Main.gGlobal.configData.partnerConfig.GetPartner(targetPartnerID);
				}
				foreach (KeyValuePair<uint, ItemCard> dictionaryEntry3 in Main.playerData.itemCards)
				{
					ItemCard itemCard = dictionaryEntry3.Value;
					if (itemCard.uid == skipUID)
					{
						continue;
					}
					// Show type 2 drops items used more than once.
					if (itemCard.useCount > 1 && showType == 2)
					{
						continue;
					}
					ItemInfo itemInfo = Main.gGlobal.configData.itemConfig.GetItem(itemCard.itemId);
					// ITEM_SPEC skips all type filtering; a filter value without a case below also
					// lets every item through.
					if (itemFilter != ItemFilter.ITEM_SPEC)
					{
						switch (itemFilter)
						{
						case ItemFilter.ITEM_NORMAL:
							if (itemInfo.itemType != 0 && itemInfo.itemType != 2)
							{
								continue;
							}
							break;
						case ItemFilter.ITEM_REST:
							if (itemInfo.itemType != 1)
							{
								continue;
							}
							break;
						case ItemFilter.ENCHANT:
						{
							if (itemInfo.itemType != 6)
							{
								continue;
							}
							// Enchant items need a target card uid and a resolvable target
							// partner; without either, no enchant item is listed.
							if (targetUid == 0)
							{
								continue;
							}
							if (enchantTarget == null)
							{
								continue;
							}
							// targetRule picks which attribute of the target must appear in the
							// item's targets; a rule not handled here leaves the item in the list.
							switch (itemInfo.targetRule)
							{
							case 1:
								if (!itemInfo.targets.Contains((uint)enchantTarget.element))
								{
									continue;
								}
								break;
							case 2:
							{
								PartnerCard targetCard = null;
								Main.playerData.partnerCards.TryGetValue(targetUid, out targetCard);
								// If the target card or its skin cannot be found, the skin check
								// is skipped and the item stays.
								if (targetCard != null)
								{
									SkinInfo skin = Main.gGlobal.configData.skinConfig.GetSkin(targetCard.skinId);
									if (skin != null && !itemInfo.targets.Contains(skin.id) && !itemInfo.targets.Contains(skin.baseSkinId))
									{
										continue;
									}
								}
								break;
							}
							case 3:
								if (!itemInfo.targets.Contains((uint)enchantTarget.faction))
								{
									continue;
								}
								break;
							case 4:
								if (!itemInfo.targets.Contains((uint)enchantTarget.job))
								{
									continue;
								}
								break;
							case 5:
							{
								bool hasTag = false;
								uint[] tags = enchantTarget.tags;
								// Every tag is checked with no early exit; one match is enough.
								foreach (uint tag in tags)
								{
									if (itemInfo.targets.Contains(tag))
									{
										hasTag = true;
									}
								}
								if (!hasTag)
								{
									continue;
								}
								break;
							}
							}
							break;
						}
						case ItemFilter.ITEM_DEF:
							if (itemInfo.itemType != 1 && itemInfo.itemType != 3 && itemInfo.itemType != 5)
							{
								continue;
							}
							// Defence items are listed only when the player holds at least the
							// required count.
							if (itemCard.count < itemInfo.requiredCount)
							{
								continue;
							}
							break;
						}
					}
					ItemListEntry item4 = new ItemListEntry();
					itemEntries.Add(item4);
					itemEntryMap.Add(itemCard.uid, item4);
					item4.card = itemCard;
					item4.info = itemInfo;
					item4.owned = true;
					item4.isNew = itemCard.viewCount == 0;
				}
			}
			itemCardInfoCount = itemEntries.Count;
		}
		// The sections shown depend only on the final listMode, plus showCheck for the count
		// display.
		setAlbum.SetActive(listMode == 6);
		setSelect.SetActive(listMode != 0 && listMode != 1 && listMode != 7 && listMode != 8);
		setCard.SetActive(listMode == 6);
		setNum.SetActive(listMode != 1 && listMode != 1 && listMode != 4 || showCheck);
		RefreshFilterButtons();
		setSort.SetActive(!(listMode == 4));
		setTag.SetActive(listMode == 5);
		setCollectionSort.SetActive(listMode == 6);
	}
}
