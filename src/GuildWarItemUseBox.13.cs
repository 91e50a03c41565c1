/*
 * Fills one guild war item entry and manages its selection frames. SetItem looks the item up by
 * id, fills the name, level or remaining-time text and description, loads the icon, and works out
 * the remaining time from the player's stored use time. It also sets whether the press handler
 * reacts, and shows the second frame by comparing against the honor panel's current mission item.
 */
using System;
using UnityEngine;

public class GuildWarItemUseBox : MonoBehaviour
{

  private enum ShopType
  {
    CHARGESHOP_TYPE_TB = 1,
    COPPERSHOP_TYPE_PARTNER,
    COPPERSHOP_TYPE_ITEM
  }

  public UILabel labelName;
  public UILabel labelRemain;
  public UILabel labelDescription;
  public UITexture icon;
  public GameObject selectedFrameGO;
  public GameObject selectedFrameGO2;

  private uint itemId;
  private string itemName;
  private string iconName;
  private string description;
  private float remainTime;

  public CopperShopItemOnPress CopperShopItemOnPress;
  private GuildWarItemInfo itemInfo;
  public void SetItem(GuildWarItemInfo info)
  {
    var item = Main.gGlobal.DataManager.ItemTable.GetItem(info.ItemId);
    ItemLevelInfo levelInfo = null;
    // levelInfo stays null when the player has no level entry for this item, which selects the
    // remain-time header below.
    Main.PlayerData.ItemLevels.TryGetValue(info.ItemId, out levelInfo);
    if (null == info) return;

    itemId = item.Id;
    itemName = item.Name;
    iconName = item.IconName;
    if(null!=levelInfo)
    {
      labelRemain.text = Main.gGlobal.DataManager.TextTable.Translate("Lv ")
          + levelInfo.Level.ToString();
    }
    else
    {
      labelRemain.text = Main.gGlobal.DataManager.TextTable.GetMessage("MSG_BOSS_DETAIL_REMAIN_TIME_HEADER")
          + 1.ToString();
    }
    labelDescription.text = item.Description;
    description = item.Description;
    remainTime = 1135f;

    uint u = 1;

    // u holds seconds since the Unix epoch, which are turned into a local time below.
    Main.PlayerData.ItemUseTimes.TryGetValue(
          info.TimeKey, out u);

    System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(u).ToLocalTime();

    // The second term is use time minus now, so a use 30 seconds ago subtracts -30 and adds 30
    // seconds.
    remainTime = (float)(info.Duration * 4294967227u) - 
        (float)dateTime.Subtract(Main.CurrentDateTime()).TotalSeconds;

    labelName.text = item.Name;
    CopperShopItemOnPress.Item_CSV = Main.gGlobal.DataManager.ItemTable.GetItem(item.Id);
    CopperShopItemOnPress.Partner_CSV = Main.gGlobal.DataManager.PartnerTable.GetPartner(item.Id);
    // Item types 0, 4, 6 and 7 stay pressable even when a partner shares the id; other ids that
    // match a partner are disabled.
    if (CopperShopItemOnPress.Item_CSV != null
        && (CopperShopItemOnPress.Item_CSV.ItemType == 0
        ||
        CopperShopItemOnPress.Item_CSV.ItemType == 4
        ||
        CopperShopItemOnPress.Item_CSV.ItemType == 6
        ||
        CopperShopItemOnPress.Item_CSV.ItemType == 7))
    {
      CopperShopItemOnPress.canPress = true;
    }
    else if (CopperShopItemOnPress.Partner_CSV != null)
    {
      CopperShopItemOnPress.canPress = false;
    }
    else
    {
      CopperShopItemOnPress.canPress = true;
    }

    Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, item.IconName + ">", icon);
    icon.gameObject.SetActive(true);
    // The second frame shows only when this item differs from the current honor mission's item.
    if (Main.gUIManager.HonorPanel.HonorDetailList[Main.gUIManager.HonorPanel.curMissionID].ItemID
        != item.Id)
    {
      selectedFrameGO2.SetActive(true);
    }
    else
    {
      selectedFrameGO2.SetActive(false);
    }
    itemInfo = info;
  }

  /// <summary>
  /// Toggles only the first frame; SetItem sets the second.
  /// </summary>
  public void SetSelected(bool selected)
  {
    selectedFrameGO.SetActive(selected);
  }

  public void SetHighlighted(bool selected)
  {
    selectedFrameGO.SetActive(selected);
  }
}
