/*
 * Fills, sorts and pages the card list panel's entries. The nine-argument SetupCardList rebuilds
 * the partner and item entry lists and their uid dictionaries, then sets which widget groups show.
 * It takes entries from master data in album mode 3, or from the user's partners and items
 * filtered by list mode, show type, target partner, skipped uid and item filter. It builds no
 * tiles: RefreshMenu sorts both lists and resets paging, and LoadPage clears the grid and starts
 * the LoadCardPage coroutine. SelectCard and the getters work on allCards, which holds only the
 * current page's tiles, and on the shared ticked count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class PanelMenuCardList : MonoBehaviour
{
  // The list's widgets and grid, set in the scene.
  public GameObject CheckAllCardBtn, setAlbum, setSelect, setCard, setNum, setSort, setTag, setCollectionSort, gridElementsGO;
  public UIGrid gridElements;
  public UILabel sortLabel;
  public SelectCardDrag selectCardDrag;
  /// <summary>
  /// Tiles per page; each LoadPage restarts pageCardCount from this value.
  /// </summary>
  public int pageSize = 10;

  // What the list is set up for, the entries it shows and the page being built.
  public MonoBehaviour preUIPanel;
  /// <summary>
  /// A selCardNumLimit of 0 or less puts no cap on ticks; listMode starts at -1, so the first setup
  /// always resets the sort.
  /// </summary>
  public int selCardNumLimit, curSelectCardNum, listMode = -1, showType, displayType, partnerCardInfoCount, itemCardInfoCount;
  public uint targetPartnerID, skipUID, m_targetPartnerUID;
  public bool isAllChecked, showCheck, isSwapped;
  public CardFilterType filterData;
  public SpecialTeam m_SpecialTeam;
  public CardSortOption sortOption;
  public CardSortType sortType;
  public Transform currentSelectedTransform;
  public List<PartnerCardInfo> cardInfoList = new List<PartnerCardInfo>();
  public List<ItemCardInfo> itemCardInfoList = new List<ItemCardInfo>();
  /// <summary>
  /// Keyed by the user partner uid, or by the master uid in album mode; filled alongside
  /// cardInfoList.
  /// </summary>
  public Dictionary<uint, PartnerCardInfo> cardInfoComponentDict = new Dictionary<uint, PartnerCardInfo>();
  /// <summary>
  /// Keyed by the user item uid, or by the master item uid in album mode; filled alongside
  /// itemCardInfoList.
  /// </summary>
  public Dictionary<uint, ItemCardInfo> itemCardInfoComponentDict = new Dictionary<uint, ItemCardInfo>();
  public List<PartnerCardInfo> partnerCardInfos { get { return cardInfoList; } }
  public List<ItemCardInfo> itemCardInfos { get { return itemCardInfoList; } }
  /// <summary>
  /// Tiles of the current page only; LoadPage empties it before each page is built.
  /// </summary>
  public List<SingleCard> allCards = new List<SingleCard>();
  /// <summary>
  /// Start index of each visited page, read back by page index when going to the previous page.
  /// </summary>
  public List<PageInfo> pageInfos = new List<PageInfo>();
  /// <summary>
  /// pageEndIndex becomes the start index of the next page.
  /// </summary>
  int curPageIndex, pageCardCount, pageStartIndex, pageEndIndex;
  bool isLoading;
  Vector3 gridStartPosition;

  public class PageInfo
  {
    public int startIndex;
  }

  public class EmptySlot
  {
    public int index;
    public GameObject selfGO;
  }

  void Awake()
  {
    // World position of the grid before any page is built.
    gridStartPosition = gridElementsGO.transform.position;
  }

  // The same set-up under the other name that the card drag calls.
  public void SetupCardList(bool isShowCheck, uint newSkipUid, uint newTargetPartnerId, uint newSelCardNumLimit, CardListMode newListMode, CardShowType newShowType, CardFilterType newFilterData, SpecialTeamData specialTeam, uint targetPartnerUid)
  {
    // Only the limit's type differs: it is cast to int and passed on to the main overload below.
    SetupCardList(isShowCheck, newSkipUid, newTargetPartnerId, (int)newSelCardNumLimit, newListMode, newShowType, newFilterData, specialTeam, targetPartnerUid);
  }

  // Sorts the entries that SetupCardList kept by the list's sort (by table uid where the sort
  // names no value of a card) and builds the first page of the given display type (3 and 4
  // partners, 1 and 2 items).
  // The set-up under the enhance screen's card buttons' names: the source is the list mode, the
  // kind all cards or partners, the category the item filter, and the mode the team.
  public void SetupCardList(bool isShowCheck, int newSkipUid, int newTargetPartnerId, int newSelCardNumLimit, CardListSource source, CardFilterType kind, CardCategory category, CardListMode team, int targetPartnerUid)
  {
    // Casts the ids to uint and the source straight to a list mode. A kind of PARTNER picks the
    // partner-only show type, and any other kind picks the all-cards show type.
    SetupCardList(isShowCheck, (uint)newSkipUid, (uint)newTargetPartnerId, newSelCardNumLimit, (CardListMode)source, kind == CardFilterType.PARTNER ? CardShowType.SHOW_TYPE_CHAR_ALL : CardShowType.SHOW_TYPE_ALL, category, (SpecialTeam)team, (uint)targetPartnerUid);
  }

  public void SetupCardListWithType(bool isShowCheck, int newSkipUid, int newTargetPartnerId, int newSelCardNumLimit, CardListSource source, CardFilterType kind, CardCategory category, CardListMode team, int targetPartnerUid)
  {
    // Passes every argument through unchanged to the int overload above.
    SetupCardList(isShowCheck, newSkipUid, newTargetPartnerId, newSelCardNumLimit, source, kind, category, team, targetPartnerUid);
  }

  // Back from a card's detail popup: the list's page again, with the card's changes.
  public void InitMenu() { RefreshMenu(displayType); }
  /// <summary>
  /// Both arguments are ignored; the page is rebuilt from the lists as they stand.
  /// </summary>
  public void ChangeCard(CMD_QueryCardPackInfo card, SingleCard tile) { InitMenu(); }

  /// <summary>
  /// Both lists are ordered by the current sort option, then by table uid and then user uid, each
  /// ascending whatever the sort type. Equal keys therefore keep a fixed order. After sorting it
  /// returns to page 0 and forgets the visited pages.
  /// </summary>
  public void RefreshMenu(int newDisplayType)
  {
    displayType = newDisplayType;
    bool descend = sortType == CardSortType.DESCEND;
    // Album entries carry no user data, so they sort as 0 by level and by receive time and tie on
    // user uid 0.
    cardInfoList = Sorted(cardInfoList, PartnerSortKey, c => c.mstData.uid, c => c.userData == null ? 0 : c.userData.uid, descend);
    itemCardInfoList = Sorted(itemCardInfoList, ItemSortKey, c => c.mstData.itemUid, c => c.userData == null ? 0 : c.userData.uid, descend);
    updateSortLabel();
    curPageIndex = 0;
    pageStartIndex = 0;
    pageInfos.Clear();
    LoadPage();
  }

  /// <summary>
  /// Example, descending by level: entries at level 20, level 10 with table uid 5, and level 10
  /// with table uid 3 come out as 20, then uid 3, then uid 5. ToList makes a new list, so a list
  /// taken earlier from partnerCardInfos keeps the old order.
  /// </summary>
  static List<T> Sorted<T>(List<T> list, Func<T, long> key, Func<T, uint> tableUid, Func<T, uint> uid, bool descend)
  {
    IOrderedEnumerable<T> sorted = descend ? list.OrderByDescending(key) : list.OrderBy(key);
    return sorted.ThenBy(tableUid).ThenBy(uid).ToList();
  }

  /// <summary>
  /// Receive time is read as the user uid, so it orders by uid rather than by a stored time;
  /// CARD_ID and any unlisted option sort by master uid.
  /// </summary>
  long PartnerSortKey(PartnerCardInfo card)
  {
    switch (sortOption)
    {
      case CardSortOption.CARD_LEVEL: return card.userData == null ? 0 : card.userData.level;
      case CardSortOption.CARD_PRECIOUSNESS: return card.mstData.rarity;
      case CardSortOption.CARD_REIN_NUM: return card.mstData.reinCount;
      case CardSortOption.CARD_RECEIVE_TIME: return card.userData == null ? 0 : card.userData.uid;
      default: return card.mstData.uid;
    }
  }

  /// <summary>
  /// There is no rein-count case here, so that option sorts items by item uid, as CARD_ID does.
  /// </summary>
  long ItemSortKey(ItemCardInfo card)
  {
    switch (sortOption)
    {
      case CardSortOption.CARD_LEVEL: return card.userData == null ? 0 : card.userData.level;
      case CardSortOption.CARD_PRECIOUSNESS: return card.mstData.rarity;
      case CardSortOption.CARD_RECEIVE_TIME: return card.userData == null ? 0 : card.userData.uid;
      default: return card.mstData.itemUid;
    }
  }

  // Clears the grid and starts building the current page.
  void LoadPage()
  {
    // Children are deactivated as well as destroyed because Destroy only takes effect at the end
    // of the frame. Deactivating drops them from SelectCard's GetComponentsInChildren count at
    // once. The deferral is also why destroying inside this loop works.
    foreach (Transform child in gridElementsGO.transform)
    {
      child.gameObject.SetActive(false);
      Destroy(child.gameObject);
    }
    // The tile list and the single selection refer to the old page, so both are cleared; the
    // ticked count is not reset here.
    allCards.Clear();
    currentSelectedTransform = null;
    pageCardCount = pageSize;
    // Drag input is switched off while the new page is being built.
    selectCardDrag.enabled = false;
    StartCoroutine(LoadCardPage());
  }

  void updateSortLabel()
  {
    // Joins the two enum names, e.g. "CARD_LEVEL DESCEND".
    sortLabel.text = sortOption + " " + sortType;
  }

  public SingleCard CreateSingleCard()
  {
    // Tiles are created under the grid object; a tile with UIForwardEvents sends its events on to
    // the card drag's object.
    SingleCard card = SingleCard.Create(gridElementsGO, Vector3.zero);
    UIForwardEvents forward = card.GetComponent<UIForwardEvents>();
    if (forward != null)
    {
      forward.target = selectCardDrag.gameObject;
    }
    return card;
  }

  public EmptySlot CreateEmptySlot()
  {
    // The slot's object has no parent and its index stays 0; nothing here adds it to the grid or
    // to allCards.
    return new EmptySlot { selfGO = new GameObject("EmptySlot") };
  }

  // A card with nothing on it: confirmed, it empties the slot being filled.
  void AddRemoveCard()
  {
    SingleCard card = CreateSingleCard();
    // Index -1 ties the tile to no entry, so SelectCard updates no list for it.
    // GetSelectedCardList still returns it when ticked.
    card.index = -1;
    allCards.Add(card);
    gridElements.AddChild(card.singleCardGO);
  }

  void AddPrevPageButton()
  {
    // Going back reads the start index saved for the earlier page, so pageInfos must hold that
    // page's entry; from page 1 it reads pageInfos[0].startIndex.
    AddPageButton("PrevPage", () => { curPageIndex--; pageStartIndex = pageInfos[curPageIndex].startIndex; LoadPage(); });
  }

  void AddNextPageButton()
  {
    // The next page starts where this one ended: if this page ended at entry 10, the new page
    // starts at entry 10.
    AddPageButton("NextPage", () => { curPageIndex++; pageStartIndex = pageEndIndex; LoadPage(); });
  }

  void AddPageButton(string name, GOButton.OnButtonClick onClick)
  {
    // The button is a plain object labelled with its own name; the grid is repositioned at once so
    // the button takes its place among the tiles.
    GameObject button = new GameObject(name);
    button.AddComponent<UILabel>().text = name;
    button.AddComponent<GOButton>().onButtonClick = onClick;
    gridElements.AddChild(button);
    gridElements.Reposition();
  }

  // A tap on the grid: index counts the grid's objects as the card drag's hit test does. With
  // check boxes the card is ticked or unticked within the selection limit; without, it becomes
  // the one card chosen.
  public void SelectCard(int index)
  {
    // GetComponentsInChildren returns the grid's own transform first, then every active descendant
    // depth-first. So index counts all active objects under the grid, not just tiles. An index out
    // of range or on a non-tile does nothing.
    Transform[] children = gridElementsGO.GetComponentsInChildren<Transform>();
    SingleCard card = index >= 0 && index < children.Length ? children[index].GetComponent<SingleCard>() : null;
    // A tile whose dark overlay is showing cannot be picked.
    if (card == null || card.blackGO != null && card.blackGO.activeSelf)
    {
      return;
    }
    // Without check boxes, the tapped tile becomes the only one marked selected and the ticked
    // count is left alone.
    if (!showCheck)
    {
      foreach (SingleCard other in allCards)
      {
        other.SetSelected(other == card, false);
      }
      currentSelectedTransform = card.transform;
      return;
    }
    // Ticking is refused once the count reaches a positive limit, while unticking always goes
    // through. Example: with a limit of 3 and 3 already ticked, a tap on an unticked tile is
    // ignored.
    bool tick = !card.checkBox.isChecked;
    if (tick && selCardNumLimit > 0 && curSelectCardNum >= selCardNumLimit)
    {
      return;
    }
    card.SetSelected(tick, true);
    curSelectCardNum += tick ? 1 : -1;
    // The entry at the tile's index in its list also records the tick, so the selection is held on
    // the entry as well as on the tile.
    if (card.index >= 0 && card.partnerInfo != null)
    {
      cardInfoList[card.index].isSelected = tick;
    }
    else if (card.index >= 0 && card.ItemInfo != null)
    {
      itemCardInfoList[card.index].isSelected = tick;
    }
    // With a limit, each unticked tile stays enabled only while the count is below it. The third
    // of three ticks disables them, and unticking one enables them again.
    foreach (SingleCard other in allCards)
    {
      if (selCardNumLimit > 0 && !other.checkBox.isChecked)
      {
        other.enableCard(curSelectCardNum < selCardNumLimit);
      }
    }
  }


  public Transform GetCurrentSelected()
  {
    return currentSelectedTransform;
  }

  public List<SingleCard> GetSelectedCardList()
  {
    // Only the current page's tiles are searched, and the empty remove tile is included when
    // ticked.
    return allCards.FindAll(card => card.checkBox.isChecked);
  }

  public List<SingleCard> GetCurrentSelectedTickedCards()
  {
    // Ticked tiles that show a partner entry.
    return allCards.FindAll(card => card.checkBox.isChecked && card.partnerInfo != null);
  }

  public List<SingleCard> GetCurrentSelectedTickedItem()
  {
    // Ticked tiles that show an item entry.
    return allCards.FindAll(card => card.checkBox.isChecked && card.ItemInfo != null);
  }

  public void SetupCardList(bool isShowCheck, uint newSkipUid, uint newTargetPartnerId, int newSelCardNumLimit, CardListMode newListMode, CardShowType newShowType, CardFilterType newFilterData, SpecialTeamData specialTeam, uint targetPartnerUid)
  {
    selCardNumLimit = newSelCardNumLimit;
    // The check-all button shows only with a positive limit.
    CheckAllCardBtn.SetActive(value: false);
    if (selCardNumLimit > 0)
      CheckAllCardBtn.SetActive(value: true);
    // Selection state restarts with each setup.
    curSelectCardNum = 0;
    currentSelectedTransform = null;
    isAllChecked = false;
    filterData = newFilterData;
    targetPartnerID = newTargetPartnerId;
    skipUID = newSkipUid;
    showCheck = isShowCheck;
    m_SpecialTeam = specialTeam;
    m_targetPartnerUID = targetPartnerUid;
    // The sort survives a re-setup in the same list mode and resets to card id ascending when the
    // mode changes or was NONE.
    if (listMode != (int)newListMode || sortOption == CardSortOption.NONE)
      sortOption = CardSortOption.CARD_ID;
    if (listMode != (int)newListMode || sortType == CardSortType.NONE)
      sortType = CardSortType.ASCEND;
    listMode = (int)newListMode;
    showType = (int)newShowType;
    // Lists and dictionaries are rebuilt from nothing and no tiles are made here, so RefreshMenu
    // must follow for the grid to show the entries.
    cardInfoList.Clear();
    itemCardInfoList.Clear();
    cardInfoComponentDict.Clear();
    itemCardInfoComponentDict.Clear();
    // Show types 0, 3 and 4 take partners and 0, 1 and 2 take items, so type 0 fills both lists.
    if (showType == 0 || showType == 3 || showType == 4)
    {
      // Album mode lists every partner in master data, owned or not, keyed by master uid; Add
      // throws if two master entries share a uid. A group id in the collected list marks every
      // entry of that group as collected.
      if (listMode == 3)
      {
        foreach (KeyValuePair<string, PartnerMst> item in Main.gGlobal.masterData.partnerMst.partnerDict)
        {
          PartnerMst partnerData = item.Value;
          PartnerCardInfo cardInfo = new PartnerCardInfo();
          cardInfoList.Add(cardInfo);
          cardInfoComponentDict.Add(partnerData.uid, cardInfo);
          cardInfo.mstData = partnerData;
          cardInfo.isSelected = false;
          cardInfo.isCollected = false;
          CharacterMst characterData = Main.gGlobal.masterData.characterMst.getDataById(partnerData.characterId);
          if (characterData != null)
          {
            cardInfo.characterData = characterData;
          }
          if (Main.gUserData.collectedGroupIdList.Contains(partnerData.groupId))
          {
            cardInfo.isCollected = true;
          }
        }
      }
      else if (listMode == 4)
      {
        PartnerMst targetPartnerData = null;
        if (targetPartnerID > 0)
        {
          targetPartnerData = Main.gGlobal.masterData.partnerMst.getDataByUid(targetPartnerID);
        }
        UserPartnerData skipPartnerData = null;
        if (skipUID != 0)
        {
          Main.gUserData.partnerDict.TryGetValue(skipUID, out skipPartnerData);
        }
        foreach (KeyValuePair<uint, UserPartnerData> requestPartner in Main.gUserData.partnerDict)
        {
          UserPartnerData requestData = requestPartner.Value;
          PartnerMst partnerData2 = Main.gGlobal.masterData.partnerMst.getDataByUid(requestData.mstPartnerUid);
          // The skipped partner never lists itself.
          if (requestData.uid == skipUID)
          {
            continue;
          }
          // Without a target, show type 3 keeps only rarity above 3.
          if (targetPartnerID == 0 && showType == 3)
          {
            if (partnerData2.rarity <= 3)
              continue;
          }
          else if (targetPartnerData != null && showType == 4 && skipPartnerData != null)
          {
            // The matching rarity follows the skipped partner's level: below 50 gives 1, and any
            // level from 50 up gives 2, so level 60 and level 90 both give 2.
            uint num = 0u;
            if (skipPartnerData.level < 50)
            {
              num = 1u;
            }
            else if (skipPartnerData.level >= 50 && skipPartnerData.level < 80)
            {
              num = 2u;
            }
            else if (skipPartnerData.level >= 80)
            {
              num = 2u;
            }
            // A partner is kept if it shares the target's group or is card type 2 of that rarity,
            // and only if it is unlocked.
            bool flag = requestData.mst.cardType == 2 && requestData.mst.rarity == num;
            if (requestData.mst.groupId != targetPartnerData.groupId && !flag || requestData.lockState > 0)
            {
              continue;
            }
          }
          else if (targetPartnerID == 0 && showType == 4)
          {
            // Without a target, show type 4 drops locked partners and card types 1 and 2. Any
            // other mix, such as a target whose skip uid is not found, filters out nothing but the
            // skipped uid.
            if (requestData.lockState > 0)
            {
              continue;
            }
            if (requestData.mst.cardType == 1 || requestData.mst.cardType == 2)
            {
              continue;
            }
          }
          PartnerCardInfo cardInfo2 = new PartnerCardInfo();
          cardInfoList.Add(cardInfo2);
          // Keyed by user uid, which is unique in the user's partner dictionary.
          cardInfoComponentDict.Add(requestData.uid, cardInfo2);
          cardInfo2.userData = requestData;
          cardInfo2.mstData = partnerData2;
          cardInfo2.isSelected = false;
          // Favorite only when the stored flag is exactly 1.
          cardInfo2.isFavorite = requestData.favorite == 1;
          CharacterMst characterData2 = Main.gGlobal.masterData.characterMst.getDataById(requestData.characterId);
          if (characterData2 != null)
          {
            cardInfo2.characterData = characterData2;
          }
        }
      }
      else
      {
        PartnerMst targetPartnerData2 = null;
        if (targetPartnerID > 0)
        {
          targetPartnerData2 = Main.gGlobal.masterData.partnerMst.getDataByUid(targetPartnerID);
        }
        foreach (KeyValuePair<uint, UserPartnerData> requestPartner2 in Main.gUserData.partnerDict)
        {
          UserPartnerData requestData2 = requestPartner2.Value;
          if (requestData2.uid == skipUID)
          {
            continue;
          }
          // With a target, partners of the same master uid are kept. For targets whose partner
          // type is not 7, card type 1 at the target's rarity is kept too. Locked partners are
          // dropped either way.
          if (targetPartnerData2 != null)
          {
            bool flag2 = requestData2.mst.cardType == 1 && requestData2.mst.rarity == targetPartnerData2.rarity;
            if (targetPartnerData2.partnerType != 7)
            {
              if (requestData2.mstPartnerUid != targetPartnerID && !flag2)
              {
                continue;
              }
              if (requestData2.lockState > 0)
              {
                continue;
              }
            }
            else
            {
              if (requestData2.mstPartnerUid != targetPartnerID)
              {
                continue;
              }
              if (requestData2.lockState > 0)
              {
                continue;
              }
            }
          }
          // Show type 4 drops locked partners even without a target.
          if (requestData2.lockState > 0 && showType == 4)
          {
            continue;
          }
          // Checked lists in mode 1 without a target leave out card types 1 and 2.
          if (listMode == 1 && showCheck && targetPartnerID == 0 && (requestData2.mst.cardType == 1 || requestData2.mst.cardType == 2))
          {
            continue;
          }
          // Modes 0 and 6 leave out partners in the remaining-uid list. Mode 6 also drops partners
          // whose master skills include either skill uid checked below, and the partner currently
          // selected in pointFCReturn.
          if (listMode == 6 || listMode == 0)
          {
            bool flag3 = false;
            for (int i = 0; i < Main.gUserData.remainingPartnerUIDList.Count; i++)
            {
              if (requestData2.uid == Main.gUserData.remainingPartnerUIDList[i])
              {
                flag3 = true;
                break;
              }
            }
            if (flag3)
            {
              continue;
            }
            if (listMode == 6)
            {
              flag3 = false;
              foreach (uint num2 in requestData2.mst.skillUidList)
              {
                if (num2 == 10019 || num2 == 10021)
                {
                  flag3 = true;
                  break;
                }
              }
              if (requestData2.uid == Main.gUIManager.pointFCReturn.currentSelectedPartnerUid)
              {
                flag3 = true;
              }
              if (flag3)
              {
                continue;
              }
            }
          }
          PartnerCardInfo cardInfo3 = new PartnerCardInfo();
          cardInfoList.Add(cardInfo3);
          cardInfoComponentDict.Add(requestData2.uid, cardInfo3);
          cardInfo3.userData = requestData2;
          // The master entry is looked up by the partner's master uid.
          cardInfo3.mstData = Main.gGlobal.masterData.partnerMst.getDataByUid(requestData2.mstPartnerUid);
          cardInfo3.isSelected = false;
          cardInfo3.isFavorite = requestData2.favorite == 1;
          CharacterMst characterData3 = Main.gGlobal.masterData.characterMst.getDataById(requestData2.characterId);
          if (characterData3 != null)
          {
            cardInfo3.characterData = characterData3;
          }
        }
      }
      // The count records the list size at setup, before any paging.
      partnerCardInfoCount = cardInfoList.Count;
    }
    if (showType == 0 || showType == 1 || showType == 2)
    {
      // Album items are master entries of collect type 3 or below, or 8 and above, keyed by item
      // uid; types 4 to 7 are left out.
      if (listMode == 3)
      {
        foreach (KeyValuePair<uint, CollectItemMst> collectParamData in Main.gGlobal.masterData.collectItemMst.collectParamDict)
        {
          CollectItemMst collectMst = collectParamData.Value;
          if (collectMst.collectType <= 3 || collectMst.collectType >= 8)
          {
            ItemCardInfo cardInfo4 = new ItemCardInfo();
            itemCardInfoList.Add(cardInfo4);
            itemCardInfoComponentDict.Add(collectMst.itemUid, cardInfo4);
            cardInfo4.mstData = collectMst;
            cardInfo4.isSelected = false;
            cardInfo4.isCollected = false;
            if (Main.gUserData.collectedItemUidList.Contains(collectMst.itemUid))
            {
              cardInfo4.isCollected = true;
            }
          }
        }
      }
      else
      {
        PartnerMst targetPartnerData3 = null;
        if (targetPartnerID > 0)
        {
          targetPartnerData3 = Main.gGlobal.masterData.partnerMst.getDataByUid(targetPartnerID);
        }
        foreach (KeyValuePair<uint, UserItemData> itemData in Main.gUserData.itemDict)
        {
          UserItemData item2 = itemData.Value;
          // The same skipUID is checked against item uids too.
          if (item2.uid == skipUID)
          {
            continue;
          }
          // Show type 2 leaves out items equipped to a partner.
          if (item2.equippedPartnerUid > 0 && showType == 2)
          {
            continue;
          }
          CollectItemMst collectMst2 = Main.gGlobal.masterData.collectItemMst.findCollectParam(item2.mstItemUid);
          // ITEM_NONE, and any filter not named below, keeps every item; the named filters keep
          // only their collect types.
          if (filterData != CardFilterType.ITEM_NONE)
          {
            if (filterData == CardFilterType.ITEM_ATK_DEF)
            {
              if (collectMst2.collectType != 1 && collectMst2.collectType != 2)
              {
                continue;
              }
            }
            else if (filterData == CardFilterType.ITEM_ATK)
            {
              if (collectMst2.collectType != 1)
              {
                continue;
              }
            }
            else if (filterData == CardFilterType.ITEM_DEF)
            {
              if (collectMst2.collectType != 2)
              {
                continue;
              }
            }
            else if (filterData == CardFilterType.ITEM_SPEC)
            {
              if (collectMst2.collectType != 3)
              {
                continue;
              }
            }
            else if (filterData == CardFilterType.ITEM_TREASURE)
            {
              // Treasure needs collect type 8, a nonzero target partner uid and the target's
              // master data. It then tests the item's attribute limit type against its value list,
              // and limit types not handled here keep the item.
              if (collectMst2.collectType != 8)
              {
                continue;
              }
              if (targetPartnerUid == 0)
              {
                continue;
              }
              if (targetPartnerData3 != null)
              {
                switch (collectMst2.attributeLimitType)
                {
                case 1:
                  if (!collectMst2.attributeValueList.Contains((uint)targetPartnerData3.attribute))
                  {
                    continue;
                  }
                  break;
                case 2:
                {
                  // Limit type 2 matches the target's character birth month or blood type; if the
                  // user partner or its character is not found, the item is kept.
                  UserPartnerData requestFilter2 = null;
                  Main.gUserData.partnerDict.TryGetValue(targetPartnerUid, out requestFilter2);
                  if (requestFilter2 != null)
                  {
                    CharacterMst characterData4 = Main.gGlobal.masterData.characterMst.getDataById(requestFilter2.characterId);
                    if (characterData4 != null && !collectMst2.attributeValueList.Contains(characterData4.birthMonth) && !collectMst2.attributeValueList.Contains(characterData4.bloodType))
                    {
                      continue;
                    }
                  }
                  break;
                }
                case 3:
                  if (!collectMst2.attributeValueList.Contains((uint)targetPartnerData3.style))
                  {
                    continue;
                  }
                  break;
                case 4:
                  if (!collectMst2.attributeValueList.Contains((uint)targetPartnerData3.series))
                  {
                    continue;
                  }
                  break;
                case 5:
                  // Limit type 5 looks for each target skill uid times 100, e.g. skill 12 is
                  // looked for as 1200; a single match keeps the item.
                  bool flag4 = false;
                  foreach (uint skillUid in targetPartnerData3.skillUidList)
                  {
                    if (collectMst2.attributeValueList.Contains(skillUid * 100))
                    {
                      flag4 = true;
                    }
                  }
                  if (!flag4)
                  {
                    continue;
                  }
                  break;
                }
              }
              else
              {
                continue;
              }
            }
            else if (filterData == CardFilterType.ENCHANT)
            {
              // Enchant keeps collect types 1 to 3 whose level has reached the item's low exchange
              // level.
              if (collectMst2.collectType != 1 && collectMst2.collectType != 2 && collectMst2.collectType != 3)
              {
                continue;
              }
              if (item2.level < collectMst2.lowLimitExchangeLv)
              {
                continue;
              }
            }
          }
          ItemCardInfo cardInfo5 = new ItemCardInfo();
          itemCardInfoList.Add(cardInfo5);
          itemCardInfoComponentDict.Add(item2.uid, cardInfo5);
          cardInfo5.userData = item2;
          cardInfo5.mstData = collectMst2;
          cardInfo5.isSelected = false;
          cardInfo5.isFavorite = item2.favorite == 1;
        }
      }
      itemCardInfoCount = itemCardInfoList.Count;
    }
    // Album mode 3 shows the album, tag and collection sort groups and hides sort. Mode 2 shows
    // the card group. The count shows only for checked lists in modes 1, 4 and 6.
    setAlbum.SetActive(listMode == 3);
    setSelect.SetActive(listMode == 0 || listMode == 1 || listMode == 4 || listMode == 5 || listMode == 6);
    setCard.SetActive(listMode == 2);
    setNum.SetActive((listMode == 1 || listMode == 4 || listMode == 6) && showCheck);
    updateSortLabel();
    setSort.SetActive(listMode != 3);
    setTag.SetActive(listMode == 3);
    setCollectionSort.SetActive(listMode == 3);
  }
}
