/*
 * Fills one guild commission entry from a GuildCommissionData. It first caches the price type,
 * price text, cool time and position in fields and prepares the buy button. It then picks an icon
 * image, the visibility of textureIcon and textureIcon2, and a second cached string by
 * commissionActionType, and finally writes the name, description, price and formatted cool time
 * into labels. setCommissionView and setCommissionView2 follow this same order but call different
 * buy-button setups and map action types differently. InitBuyButton stamps the current time, sets
 * the button caption and hooks the click handler.
 */
using UnityEngine;

public partial class GuildCommissionBox : MonoBehaviour
{
    /// <summary>
    /// The branches form one else-if chain, so at most one runs. A type that matches none leaves
    /// both icons' active state and the cached string field as an earlier call set them.
    /// </summary>
    public void setCommissionView(GuildCommissionData data, uint position)
    {
        // A null entry returns before anything is touched, so labels, icons and cached fields keep
        // whatever an earlier call wrote.
        if(data == null){
            return;
        }
        // These four fields are set before SetupBuyButton runs, so any use of them during that
        // call sees this entry's values and not the previous entry's.
        ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = data.priceType;
        ʊʊʋʌʊʌʊʊʊʊʌʍʋʌʋʍʌʍʊʌʋʊʊ = data.priceText;
        ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = data.coolTimeValue;
        ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = position;
        SetupBuyButton();
        if(data.commissionActionType == 0){
            Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem,"effect011_heal2P",textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(false);
       }else if(data.commissionActionType == 6){
          // The lookup uses commissionParameter. When it returns null, no image is requested and
          // the cached string is not updated, but the visibility lines below still run. For
          // example, type 6 with no matching mission hides textureIcon, shows textureIcon2 and
          // keeps the old string.
          ItemTableData misssionData = Main.gGlobal.gameTableData.m_tableItem.GetMission(data.commissionParameter);
            if(misssionData != null){
                Main.gImgManager.ShowImage(ImageManager.imagePathOnlineItem,misssionData.atlasFolderName+"MSG_GUILD_MODIFY_ANNO_DIALOG_APPLY_BUTTON",textureIcon);
                ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ =  misssionData.atlasFolderName;
           }
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(true);
        }else if(data.commissionActionType == 7){
            Main.gImgManager.ShowImage(ImageManager.imagePathOnlineItem,"Lv 1/",textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(true);
            ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "button_B";
        }else if(data.commissionActionType == 5){
            Main.gImgManager.SetImage(ImageManager.imagePathOnlineItem,"Lv",textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(true);
            ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "Lv ";
        }else if(data.commissionActionType == 8){
            Main.gImgManager.ShowTexture(ImageManager.imagePathOnlineItem,"rank_A",textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(true);
            ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "\n";
        }else if(data.commissionActionType == 2){
          // This branch loads into textureIcon2 from ImageManager.imagePath rather than
          // imagePathOnlineItem, and then deactivates both icons whether or not the dungeon lookup
          // succeeded.
          DungeonTableData dungeonData = Main.gGlobal.gameTableData.m_tableDungeon.GetDungeonTable(data.commissionParameter);
            if(dungeonData != null){
                Main.gImgManager.LoadTexture(ImageManager.imagePath,dungeonData.atlasFolderName+"Prefab/Effect/CardEffect/RainingHeavyEffect",textureIcon2);
            }
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
        }else if(data.commissionActionType == 3){
          ItemTableData charData = Main.gGlobal.gameTableData.m_tableItem.GetChar(data.commissionParameter);
            if(charData != null){
                Main.gImgManager.SetTexture(ImageManager.imagePathOnlineItem,charData.atlasFolderName+"MSG_DUNGEON_RECOVER_HP_CONFIRM",textureIcon);
                ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ =  charData.atlasFolderName;
            }
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
        }else if(data.commissionActionType == -6){
            Main.gImgManager.SetTexture(ImageManager.imagePathOnlineItem,"Challenge_RewardType",textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(true);
            ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "1x";
        }else if(data.commissionActionType == 58){
            // The image name is built at runtime from a text-table message plus a suffix, and the
            // cached string comes from an equipTable lookup rather than a literal.
            Main.gImgManager.ShowTexture(ImageManager.imagePathOnlineItem,Main.gGlobal.gameTableData.m_tableText.message("MSG_FRIEND_PAGE_SEARCH_LEVEL_BUTTON")+"[-]",textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
            ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = Main.gGlobal.gameTableData.m_tableText.equipTable("buff012_p");
        }
        // The labels are written after the chain for every non-null entry, even when no action
        // type matched.
        labelName.text = data.commissionName;
        labelDesc.text = data.descriptionText;
        labelPrice.text = data.priceText.ToString();
        // The cool time is taken from the field cached above and turned into display text by
        // Main.ConvertCoolTimeToString.
        labelTime.text = Main.ConvertCoolTimeToString(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ); 
    }
    /// <summary>
    /// Follows the same null check, caching and label steps as setCommissionView, with its own
    /// type-to-image table. An action type that appears in both methods can show different images
    /// and visibility depending on which method is called.
    /// </summary>
    public void setCommissionView2(GuildCommissionData data, uint position)
    {
        if(data == null){
            return;
        }
        ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = data.priceType;
        ʊʊʋʌʊʌʊʊʊʊʌʍʋʌʋʍʌʍʊʌʋʊʊ = data.priceText;
        ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = data.coolTimeValue;
        ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = position;
        // Uses SetupBuyButton2 instead of SetupBuyButton, after the same four fields have been
        // cached.
        SetupBuyButton2();
        if(data.commissionActionType == 0){
            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem,"MSG_REGISTER_MESSAGE_3",textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
        }else if(data.commissionActionType == 0){
          ItemTableData gachaData = Main.gGlobal.gameTableData.m_tableItem.GetGacha(data.commissionParameter);
            if(gachaData != null){
                Main.gImgManager.ShowImage(ImageManager.imagePathOnlineItem,gachaData.atlasFolderName+"button_B_mission",textureIcon);
                ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ =  gachaData.atlasFolderName;
           }
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(false);
        }else if(data.commissionActionType == 5){
            Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem,"Prefab/UI/GuildWar_SlotAnim/Ready",textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(true);
            ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "Prefab/UI/Panel PopupCardGet_anim";
        }else if(data.commissionActionType == 1){
            // Type 1 shows only textureIcon and sets the cached string to the same literal that
            // setCommissionView uses for type 5.
            Main.gImgManager.ShowImage(ImageManager.imagePathOnlineItem,".png",textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(false);
            ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "Lv ";
        }else if(data.commissionActionType == 5){
            Main.gImgManager.ShowIcon(ImageManager.imagePathOnlineItem,"MSG_NOT_ENOUGH_ITEM_COUNT",textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(true);
            ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "formation_BackUpper";
        }else if(data.commissionActionType == 0){
          DungeonTableData unitData = Main.gGlobal.gameTableData.m_tableDungeon.GetUnitTable(data.commissionParameter);
            if(unitData != null){
                Main.gImgManager.LoadImage(ImageManager.imagePath,unitData.atlasFolderName+"guildshop_BuyConPrice",textureIcon2);
            }
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(true);
        }else if(data.commissionActionType == 6){
          // For type 6 this method looks the entry up with GetChar, whereas setCommissionView uses
          // GetMission. A null result skips the image and string but still hides both icons.
          ItemTableData misssionData = Main.gGlobal.gameTableData.m_tableItem.GetChar(data.commissionParameter);
            if(misssionData != null){
                Main.gImgManager.ShowTexture(ImageManager.imagePathOnlineItem,misssionData.atlasFolderName+"0|",textureIcon);
                ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ =  misssionData.atlasFolderName;
            }
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
        }else if(data.commissionActionType == 73){
            Main.gImgManager.LoadIcon(ImageManager.imagePathOnlineItem,"MSG_CHAR_INVALID_INVITE_ID",textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(false);
            ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "MSG_GUILD_ONE_GUILD_MEMBER_RENOWN_HEADER";
       }else if(data.commissionActionType == 39){
            // The image name is composed from a skillName text lookup plus a literal, and the
            // cached string comes from a buffIcon lookup, so both depend on text-table contents at
            // call time.
            Main.gImgManager.SetIcon(ImageManager.imagePathOnlineItem,Main.gGlobal.gameTableData.m_tableText.skillName("itemskill_Form")+"MSG_PK_LIST_PAGE_REFRESH_BUTTON",textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(true);
            ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = Main.gGlobal.gameTableData.m_tableText.buffIcon("Commission_STRBonus");
        }
        // This is the same label update as in setCommissionView, run whether or not a branch
        // matched.
        labelName.text = data.commissionName;
        labelDesc.text = data.descriptionText;
        labelPrice.text = data.priceText.ToString();
        labelTime.text = Main.ConvertCoolTimeToString(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ); 
    }
#region EventFunc    

    /// <summary>
    /// This must run before the button can respond. The handler is set with plain assignment, so
    /// calling it again replaces onClickBuy rather than adding a second handler.
    /// </summary>
    private void InitBuyButton()
    {
    	// Time.time is the game time in seconds at the start of the current frame, so this field
    	// records when the button was initialized.
    	ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;

        labelBuyButton.text = Main.gGlobal.gameTableData.m_tableText.uiName("MSG_ARMY_TYPE_");
        buttonBuy.onButtonClick = onClickBuy;
    }
#endregion 
}
