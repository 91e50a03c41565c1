/*
 * Fills one shop item panel from the record in chargeShop: name, description, the price with its
 * currency icons, the use and buy buttons, the owned-count label, a present label and a link
 * button. SetItemInfo does all of this in one pass and does nothing while chargeShop is null. Its
 * item-type checks compare against many fields of this class, so those fields and chargeShop must
 * be set before it runs. SetButtonLabels only sets the two button captions from the global text
 * table.
 */
using UnityEngine;

public partial class itemBox : MonoBehaviour
{
    private void SetItemInfo()
    {
        if (this.chargeShop == null)
        {
            return;
        }
        this.itemName.text = this.chargeShop.ʋʌʌʌʊʋʊʍʍʋʋʌʌʌʍʌʋʊʊʋʌʊʊ;
        this.itemDesc.text = this.chargeShop.ʌʌʍʍʍʋʍʋʊʌʍʍʋʍʍʍʊʍʋʋʋʌʋ;
        // Price fields are tried in priority order and the first non-zero one is shown. If the
        // first is non-zero, only the gem icon shows. Otherwise, if the second is non-zero, all
        // three icons show. Otherwise the third value is shown with the gem icon hidden. Example:
        // 0, 50 and 10 display "50" with all three icons.
        if (this.chargeShop.ʊʋʋʌʌʋʌʋʌʍʋʋʋʊʍʍʌʊʊʍʋʋʊ > 0u)
        {
            this.gMoneyValue.text = this.chargeShop.ʊʋʋʌʌʋʌʋʌʍʋʋʋʊʍʍʌʊʊʍʋʋʊ.ToString();
            this.GmoneyIcon.enabled = false;
            this.moneyIcon.enabled = false;
            this.gemIcon.enabled = true;
        }
        else if (this.chargeShop.ʌʋʍʊʋʌʍʌʌʋʍʌʋʍʊʋʌʍʋʋʊʌʌ > 0u)
        {
            this.gMoneyValue.text = this.chargeShop.ʌʋʍʊʋʌʍʌʌʋʍʌʋʍʊʋʌʍʋʋʊʌʌ.ToString();
            this.GmoneyIcon.enabled = true;
            this.moneyIcon.enabled = true;
            this.gemIcon.enabled = true;
        }
        else
        {
            this.gMoneyValue.text = this.chargeShop.ʍʌʌʍʍʌʌʋʊʊʊʋʍʊʊʊʌʌʊʌʍʋʌ.ToString();
            this.GmoneyIcon.enabled = true;
            this.moneyIcon.enabled = true;
            this.gemIcon.enabled = false;
        }
        // A value of exactly 1 always shows the use button and hides the owned count, skipping
        // every type check below.
        if (this.chargeShop.ʋʌʍʍʋʋʍʊʋʌʍʋʌʌʌʍʋʍʊʊʊʊʋ == 1)
        {
            this.ownNumber.enabled = false;
            this.buttonUse.enabled = true;
            this.buttonUseGO.SetActive(true);
        }
        else
        {
            // canUse starts true and is cleared either by the type list below or by a count above
            // 1.
            bool canUse = true;
            uint shopType = this.chargeShop.ʊʋʌʋʌʍʋʋʍʍʌʍʍʍʌʊʊʋʋʋʍʍʊ;
            if (shopType == this.ʋʊʊʍʍʊʍʊʋʋʋʍʌʋʋʋʊʋʌʍʊʌʋ
                || shopType == this.ʍʍʋʊʍʋʍʍʍʌʋʌʌʋʋʍʊʊʋʌʌʋʍ
                || shopType == this.ʌʋʋʊʊʌʌʋʌʍʍʍʌʋʍʋʊʋʍʋʍʌʌ
                || shopType == this.ʍʌʌʊʋʌʌʊʌʊʌʊʌʌʌʌʌʋʋʋʍʌʋ
                || shopType == this.ʌʊʍʋʍʍʋʊʍʌʍʍʊʍʌʍʍʋʍʌʋʍʊ
                || shopType == this.ʍʌʍʋʌʋʊʊʌʊʋʌʌʋʊʋʌʍʍʍʌʊʊ
                || shopType == this.ʍʋʋʊʍʋʊʌʊʌʍʍʋʌʋʊʌʌʋʍʌʍʋ
                || shopType == this.wineItemId
                || shopType == this.ʍʍʍʊʍʊʍʍʊʊʍʍʍʌʍʋʊʋʊʍʋʋʊ
                || shopType == this.ʌʊʋʌʊʋʋʋʍʋʋʌʊʌʌʌʋʍʍʍʍʍʌ
                || shopType == this.ʊʊʋʍʋʊʌʌʋʊʌʍʌʌʍʌʋʋʌʌʍʌʊ
                || shopType == this.ʌʋʌʊʌʋʊʌʋʋʊʍʌʍʋʌʋʋʌʍʊʊʋ
                || shopType == this.ʊʊʋʋʍʍʋʊʊʋʌʊʌʌʍʋʌʍʊʊʋʌʊ
                || shopType == this.ʍʌʍʊʋʌʋʋʋʍʍʌʌʊʋʋʋʍʍʌʋʌʍ
                || shopType == this.ʌʍʊʋʍʌʊʍʍʌʍʋʌʌʊʍʍʋʊʊʋʊʊ
                || shopType == this.ʍʋʊʊʊʌʌʍʋʍʋʊʊʋʍʌʌʊʊʋʊʍʋ
                || shopType == this.ʊʊʋʌʍʊʌʋʍʍʊʋʌʍʋʍʊʋʋʊʊʋʌ
                || shopType == this.ʋʌʋʍʋʊʋʌʌʊʍʋʊʌʍʌʍʌʊʌʊʋʊ
                || shopType == this.ʊʍʍʌʊʌʊʍʍʌʊʍʌʌʌʍʋʊʋʋʌʋʊ
                || shopType == this.ʌʋʌʍʋʋʋʍʌʍʍʋʋʍʍʍʊʌʊʌʋʍʋ)
            {
                canUse = false;
            }
            // Every type in this list also appears in the list above. So for any type in the first
            // list the owned count ends up hidden either way, and for any unlisted type it is
            // shown.
            if (shopType == this.ʌʋʋʊʊʌʌʋʌʍʍʍʌʋʍʋʊʋʍʋʍʌʌ
                || shopType == this.ʍʌʌʊʋʌʌʊʌʊʌʊʌʌʌʌʌʋʋʋʍʌʋ
                || shopType == this.ʌʊʍʋʍʍʋʊʍʌʍʍʊʍʌʍʍʋʍʌʋʍʊ
                || shopType == this.ʍʌʍʋʌʋʊʊʌʊʋʌʌʋʊʋʌʍʍʍʌʊʊ
                || shopType == this.ʍʋʋʊʍʋʊʌʊʌʍʍʋʌʋʊʌʌʋʍʌʍʋ
                || shopType == this.wineItemId
                || shopType == this.ʍʍʍʊʍʊʍʍʊʊʍʍʍʌʍʋʊʋʊʍʋʋʊ
                || shopType == this.ʌʊʋʌʊʋʋʋʍʋʋʌʊʌʌʌʋʍʍʍʍʍʌ
                || shopType == this.ʊʊʋʍʋʊʌʌʋʊʌʍʌʌʍʌʋʋʌʌʍʌʊ
                || shopType == this.ʌʋʌʊʌʋʊʌʋʋʊʍʌʍʋʌʋʋʌʍʊʊʋ
                || shopType == this.ʊʊʋʋʍʍʋʊʊʋʌʊʌʌʍʋʌʍʊʊʋʌʊ
                || shopType == this.ʍʌʍʊʋʌʋʋʋʍʍʌʌʊʋʋʋʍʍʌʋʌʍ
                || shopType == this.ʌʍʊʋʍʌʊʍʍʌʍʋʌʌʊʍʍʋʊʊʋʊʊ
                || shopType == this.ʍʋʊʊʊʌʌʍʋʍʋʊʊʋʍʌʌʊʊʋʊʍʋ
                || shopType == this.ʊʊʋʌʍʊʌʋʍʍʊʋʌʍʋʍʊʋʋʊʊʋʌ
                || shopType == this.ʋʌʋʍʋʊʋʌʌʊʍʋʊʌʍʌʍʌʊʌʊʋʊ
                || shopType == this.ʊʍʍʌʊʌʊʍʍʌʊʍʌʌʌʍʋʊʋʋʌʋʊ
                || shopType == this.ʌʋʌʍʋʋʋʍʌʍʍʋʋʍʍʍʊʌʊʌʋʍʋ)
            {
                this.ownNumber.enabled = false;
            }
            else
            {
                this.ownNumber.enabled = canUse;
            }
            // Checked after the type lists, so a count above 1 hides both the use button and the
            // owned count whatever the type.
            if (this.chargeShop.ʊʍʊʊʋʊʌʍʋʍʍʊʍʋʍʌʊʋʊʍʍʍʍ > 1)
            {
                canUse = false;
                this.ownNumber.enabled = false;
            }
            this.buttonUse.enabled = canUse;
            this.buttonUseGO.SetActive(canUse);
            ʍʊʋʋʌʍʍʊʌʌʍʋʊʍʍʍʌʍʊʌʌʌʍ ownedItem = null;
            // TryGetValue leaves ownedItem null when the player has no entry for this key, which
            // sends control to the else branch.
            Main.gPlayer.ʋʊʋʌʍʍʋʌʍʌʊʍʍʋʋʌʊʊʍʊʍʌʌ.TryGetValue(this.chargeShop.ʍʋʊʍʌʋʌʌʌʋʋʋʍʋʊʊʌʍʌʌʊʊʌ, out ownedItem);
            if (ownedItem != null)
            {
                this.ownNumber.text = Main.gGlobal.texts.GetText("MSG_GUILD_PAGE_NOR_EVENT_TAG") + ownedItem.ʋʊʋʌʌʊʌʋʌʊʋʊʊʌʋʌʌʋʌʍʋʍʌ.ToString();
                // The threshold is appended only when it is above 1; a threshold of exactly 1
                // shows the owned count alone.
                if (this.chargeShop.ʊʋʍʌʋʍʊʊʌʌʊʌʊʋʌʍʊʊʊʌʊʋʌ > 1u)
                {
                    UILabel uilabel = this.ownNumber;
                    uilabel.text = uilabel.text + ".png" + this.chargeShop.ʊʋʍʌʋʍʊʊʌʌʊʌʊʋʌʍʊʊʊʌʊʋʌ;
                }
                // Only these two types touch the buy button, and only once the owned amount
                // reaches the threshold. Both enable the component, but the first hides its
                // GameObject while the second shows it. Every other type leaves the buy button as
                // it was.
                if (shopType == this.ʍʌʍʋʌʋʊʊʌʊʋʌʌʋʊʋʌʍʍʍʌʊʊ && ownedItem.ʋʊʋʌʌʊʌʋʌʊʋʊʊʌʋʌʌʋʌʍʋʍʌ >= this.chargeShop.ʊʋʍʌʋʍʊʊʌʌʊʌʊʋʌʍʊʊʊʌʊʋʌ)
                {
                    this.buttonBuy.enabled = true;
                    this.buttonBuyGO.SetActive(false);
                }
                else if (shopType == this.ʍʋʋʊʍʋʊʌʊʌʍʍʋʌʋʊʌʌʋʍʌʍʋ && ownedItem.ʋʊʋʌʌʊʌʋʌʊʋʊʊʌʋʌʌʋʌʍʋʍʌ >= this.chargeShop.ʊʋʍʌʋʍʊʊʌʌʊʌʊʋʌʍʊʊʊʌʊʋʌ)
                {
                    this.buttonBuy.enabled = true;
                    this.buttonBuyGO.SetActive(true);
                }
            }
            else
            {
                this.ownNumber.text = Main.gGlobal.texts.GetText("MSG_GENERAL_INFO_ITEM_SPEC_HEADER") + "MSG_MAIL_CONTENT_ACCEPT_BUTTON";
                // Here the threshold is appended when it is above 0, unlike the owned branch,
                // which needs it above 1.
                if (this.chargeShop.ʊʋʍʌʋʍʊʊʌʌʊʌʊʋʌʍʊʊʊʌʊʋʌ > 0u)
                {
                    UILabel uilabel2 = this.ownNumber;
                    uilabel2.text = uilabel2.text + "CommissionChapter_StartDay" + this.chargeShop.ʊʋʍʌʋʍʊʊʌʌʊʌʊʋʌʍʊʊʊʌʊʋʌ;
                }
            }
        }
        // The present label needs both a non-zero count and a non-empty text. It shows the
        // difference of the two counts alongside that text, for example 5 and 2 give "3".
        if (this.chargeShop.ʍʍʌʍʌʋʍʊʋʌʍʍʌʋʋʍʌʍʍʌʌʋʊ != 0u && this.chargeShop.ʋʍʊʍʋʌʋʍʌʋʊʍʊʌʌʌʋʍʌʍʋʍʌ != string.Empty)
        {
            this.labelPresent.text = string.Format(Main.gGlobal.texts.GetText("MSG_ACCEPT_FRIEND_FAILURE_3"), (this.chargeShop.ʍʍʌʍʌʋʍʊʋʌʍʍʌʋʋʍʌʍʍʌʌʋʊ - this.chargeShop.ʊʍʋʋʌʊʊʊʋʌʌʍʋʌʋʍʍʌʋʌʋʋʋ).ToString(), this.chargeShop.ʋʍʊʍʋʌʋʍʌʋʊʍʊʌʌʌʋʍʌʍʋʍʌ);
            this.PresentlabelGO.SetActive(true);
        }
        else
        {
            this.PresentlabelGO.SetActive(false);
        }
        // The link button is shown only when the field is neither empty nor equal to the compared
        // literal. That field then becomes the button's URL.
        if (this.chargeShop.ʊʌʌʋʍʋʊʍʌʋʍʌʊʌʌʋʋʍʍʊʌʍʌ != "Button_x" && this.chargeShop.ʊʌʌʋʍʋʊʍʌʋʍʌʊʌʌʋʋʍʍʊʌʍʌ != string.Empty)
        {
            this.Linkbutton.URL = this.chargeShop.ʊʌʌʋʍʋʊʍʌʋʍʌʊʌʌʋʋʍʍʊʌʍʌ;
            this.Linkbutton.gameObject.SetActive(true);
        }
        else
        {
            this.Linkbutton.gameObject.SetActive(false);
        }
    }

    private void OnClick()
    {
    }

    /// <summary>
    /// Sets the use caption through GetText and the buy caption through a different text lookup
    /// method.
    /// </summary>
    private void SetButtonLabels()
    {
        this.labelUseButton.text = Main.gGlobal.texts.GetText("MSG_RANKING_INFO_GUILD_WAR_HEADER");
        this.labelBuyButton.text = Main.gGlobal.texts.ʊʍʋʊʍʌʌʍʊʋʍʋʋʊʌʊʌʊʋʋʌʊʊ("buff_Name");
    }
}
