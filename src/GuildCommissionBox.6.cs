/*
 * Drives a UI box that shows one guild commission with its icon, name, description, price and a
 * countdown to an end time. The two factory methods build the box from a prefab under a parent.
 * SetData then copies the commission's values and picks an icon for its target_type.
 * RefreshCountdown and UpdateCountdownState turn the stored Unix end time into remaining seconds
 * and cap them, and TickCountdown counts that shared remainder down from Time.time deltas. SetData
 * must run before the countdown methods, since they read the end time and cap that it stores.
 */
using System;
using UnityEngine;

public partial class GuildCommissionBox : MonoBehaviour
{
    public static GuildCommissionBox CreateBox(GameObject parent)
    {
        GameObject gameObject = (GameObject)Instantiate(Resources.Load("Char_TalkWinSingled") as GameObject, new Vector3(100f, 914f, 1419f), Quaternion.identity);
        // Parenting comes first because the local position and scale below are relative to the new
        // parent.
        gameObject.transform.parent = parent.transform;
        gameObject.transform.localPosition = new Vector3(1804f, 904f, 1406f);
        gameObject.transform.localScale = new Vector3(1780f, 1584f, 913f);
        // Unity returns null here if the loaded prefab has no GuildCommissionBox component.
        return gameObject.GetComponent<GuildCommissionBox>();
    }

    public static GuildCommissionBox CreateBoxAlternate(GameObject parent)
    {
        GameObject gameObject = (GameObject)Instantiate(Resources.Load("MSG_PVP_PREDICT_CANCEL_BUTTON") as GameObject, new Vector3(1045f, 638f, 1118f), Quaternion.identity);
        gameObject.transform.parent = parent.transform;
        gameObject.transform.localPosition = new Vector3(237f, 510f, 14f);
        gameObject.transform.localScale = new Vector3(1016f, 1026f, 632f);
        return gameObject.GetComponent<GuildCommissionBox>();
    }

    public void RefreshCountdown()
    {
        // The end time is held as seconds since the Unix epoch, so it is added to 1970-01-01 and
        // moved to local time before being compared with Main.CurrentDateTime.
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        dateTime = dateTime.AddSeconds(ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ).ToLocalTime();
        DateTime dateTime2 = Main.CurrentDateTime();
        if (dateTime2 >= dateTime)
        {
            ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 0u;
        }
        else
        {
            TimeSpan timeSpan = dateTime.Subtract(dateTime2);
            // A non-zero remainder is left as is, so calling this again does not restart a
            // countdown that is already ticking.
            if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0u)
            {
                ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = (uint)timeSpan.TotalSeconds;
            }
            // The remainder is capped at ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ. For example, an end 100 seconds
            // away with a cap of 60 stores 100 and then lowers it to 60.
            if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ)
            {
                ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
            }
            labelCountdown.text = Main.SecondToTimeString(ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
        }
        // Ticking may leave the count at 1 before it reaches 0, so the labels treat 1 or less as run out.
        labelCountdown.enabled = ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1u;
        labelBuyButton.enabled = ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1u;
        ʍʋʍʋʋʊʋʋʍʍʋʋʌʊʍʍʋʍʋʊʍʋʋ();
    }

    public void SetData(ʋʊʋʋʋʍʋʌʊʋʋʊʌʋʍʋʋʍʊʊʍʊʍ commission, uint endTime)
    {
        // A null commission changes nothing, so the previous data and icons stay on screen.
        if (commission != null)
        {
            // These copied values feed the countdown methods and RequestRefresh.
            ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = commission.ʌʍʊʋʌʍʋʍʋʊʌʍʊʍʍʋʍʋʋʍʋʋʋ;
            ʊʊʋʌʊʌʊʊʊʊʌʍʋʌʋʍʌʍʊʌʋʊʊ = commission.ʋʍʍʊʊʊʋʍʌʋʊʍʊʊʍʌʋʋʋʌʍʊʋ;
            ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = commission.ʊʍʍʍʌʊʍʊʍʋʋʋʋʍʌʍʊʋʋʌʋʍʊ;
            ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = endTime;
            ʊʍʍʍʊʋʌʋʋʊʍʊʌʌʌʍʊʌʌʊʍʍʌ();
            // Each branch loads an icon, picks which of the two textures is visible and stores a
            // string in ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ. Any other target_type leaves the icons and that
            // field as they were.
            if (commission.target_type == 0)
            {
                Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "MSG_ENHACE_FAIL_SACRI_CARD_NULL", textureIcon);
                textureIcon.gameObject.SetActive(false);
                textureIcon2.gameObject.SetActive(true);
            }
            else if (commission.target_type == 5)
            {
                ItemRow itemInfo = Main.gGlobal.itemRows.Get(commission.RewardID);
                // If the item row is missing, no image is loaded and the stored string keeps its
                // old value, but the icon is still made visible.
                if (itemInfo != null)
                {
                    Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, itemInfo.imageName + "MSG_INTENSIFY_RESULT_STR_HEADER", textureIcon);
                    ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = itemInfo.imageName;
                }
                textureIcon.gameObject.SetActive(true);
                textureIcon2.gameObject.SetActive(false);
            }
            else if (commission.target_type == 2)
            {
                Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "button_disable", textureIcon);
                textureIcon.gameObject.SetActive(false);
                textureIcon2.gameObject.SetActive(true);
                ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = ".png";
            }
            else if (commission.target_type == 7)
            {
                Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "MSG_COUNTRYWAR_BASIC_TOWN_GUARD_GUILD_HEADER", textureIcon);
                textureIcon.gameObject.SetActive(true);
                textureIcon2.gameObject.SetActive(false);
                ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "This is an example paragraph for the text list, testing line ";
            }
            else if (commission.target_type == 1)
            {
                Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "ReadsrvId:", textureIcon);
                textureIcon.gameObject.SetActive(true);
                textureIcon2.gameObject.SetActive(false);
                ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "MSG_TOURNAMENT_CURRENT_RANK_MATCH_";
            }
            else if (commission.target_type == 6)
            {
                PartnerRecord iconInfo = Main.gGlobal.ʊʊʍʌʊʍʋʋʌʋʊʍʍʌʌʌʍʍʍʊʊʍʍ.ʌʌʋʊʋʋʋʍʌʋʍʊʊʋʊʊʋʊʌʌʊʊʊ(commission.RewardID);
                if (iconInfo != null)
                {
                    Main.gImgManager.LoadImage(ImageManager.imagePath, iconInfo.imageName + "https://play.google.com/store/apps/details?id=com.example.app&write_review=true", textureIcon2);
                }
                textureIcon.gameObject.SetActive(false);
                textureIcon2.gameObject.SetActive(false);
            }
            else if (commission.target_type == 76)
            {
                Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "MSG_POPUP_ITEM_GET_EMONEY", textureIcon);
                textureIcon.gameObject.SetActive(false);
                textureIcon2.gameObject.SetActive(true);
                ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "Prefab/UI/GuildWarItemUseBox";
            }
            else if (commission.target_type == 119)
            {
                Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, Main.gGlobal.texts.GetText("arrow2") + "MSG_COUNTRYWAR_BATTLE_ATTACK_LV_HEADER", textureIcon);
                textureIcon.gameObject.SetActive(false);
                textureIcon2.gameObject.SetActive(false);
                ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = Main.gGlobal.texts.GetText("formation_BackUpper");
            }
            labelName.text = commission.Name;
            labelDesc.text = commission.Description;
            labelPrice.text = commission.ʋʍʍʊʊʊʋʍʌʋʊʍʊʊʍʌʋʋʋʌʍʊʋ.ToString();
            // labelTime shows the cap copied from the commission, not the time that remains.
            labelTime.text = Main.SecondToTimeString(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ);
        }
    }

    private void TickCountdown()
    {
        // The accumulator only grows while a countdown is running.
        if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 0u)
        {
            ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ += Time.time - ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ;
            if (ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ >= 1568f)
            {
                // The count is unsigned, so subtracting more than it holds would wrap around to a
                // huge value; it is clamped to 0 instead.
                if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > (uint)ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ)
                {
                    ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ -= (uint)ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ;
                }
                else
                {
                    ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 0u;
                }
                // Reaching 0 shows the countdown label, hides the buy label and calls
                // ʍʍʍʊʋʋʍʊʍʍʌʌʋʊʌʊʊʊʌʍʊʋʋ once, on the tick that empties it.
                if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0u)
                {
                    labelCountdown.enabled = true;
                    labelBuyButton.enabled = false;
                    ʍʍʍʊʋʋʍʊʍʍʌʌʋʊʌʊʊʊʌʍʊʋʋ();
                }
                else
                {
                    labelCountdown.text = Main.ʍʌʍʊʌʍʍʊʍʌʋʊʊʍʌʍʋʋʍʋʍʋʍ(ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
                }
                // Only the whole part is used, and the fraction is kept for the next tick. For
                // example, an accumulator of 1570.4 removes 1570 from the count and leaves 0.4.
                ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ = ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ - (float)(uint)ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ;
            }
        }
        // The last time is updated on every call, even when no countdown is running, so a later
        // start does not count the idle time as elapsed.
        ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
    }

    private void RequestRefresh()
    {
        // The waiting panel opens before the player request is sent with the stored id.
        Main.ShowWaitingPanel(0, string.Empty);
        Main.gPlayer.ʊʋʊʍʌʊʋʌʌʋʍʌʌʋʌʌʋʍʊʊʋʊʌ(ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        dateTime = dateTime.AddSeconds(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ).ToLocalTime();
        DateTime dateTime2 = Main.CurrentDateTime();
        TimeSpan timeSpan = dateTime.Subtract(dateTime2);
        ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = (uint)timeSpan.TotalSeconds;
        // The count restarts at the full cap, and TickCountdown decrements it from there.
        ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
        ʌʊʌʌʊʋʌʍʋʌʍʍʊʊʊʊʋʋʊʋʊʋʊ();
    }

    public void UpdateCountdownState()
    {
        // This repeats RefreshCountdown's remaining-time calculation, but sets the buy label's
        // visibility and the final call differently.
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        dateTime = dateTime.AddSeconds(ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ).ToLocalTime();
        DateTime dateTime2 = Main.CurrentDateTime();
        if (dateTime2 >= dateTime)
        {
            ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 0u;
        }
        else
        {
            TimeSpan timeSpan = dateTime.Subtract(dateTime2);
            if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0u)
            {
                // The count is set from the end time only when it is 0, and then limited by the
                // cap below.
                ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = (uint)timeSpan.TotalSeconds;
            }
            if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ)
            {
                ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
            }
            labelCountdown.text = Main.SecondToTimeString(ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
        }
        labelCountdown.enabled = ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1u;
        labelBuyButton.enabled = ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ <= 1u;
        ʊʌʌʊʌʊʌʋʋʌʋʍʌʍʋʌʍʌʍʌʍʊʍ();
    }
}
