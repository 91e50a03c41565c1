public partial class OneFormationContent : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Branches on value: 0 shows a fixed do-button with its button set inactive. Any other value,
    /// negatives included, loads the card picture and click action for formationStatus.messageType
    /// and then sets the button from formationStatus.inAppProductInSendPOPUP.
    /// </summary>
    public void ShowInfoSynCommunity(int value)
    {
        if (value == 0)
        {
            SetDoButtonMode(ʍʋʌʍʍʋʍʍʍʊʌʍʌʍʋʌʋʊʋʌʋʊʍ);

            spriteDoButton.spriteName = "RTP_EnemyChar";

            labelDoButton.text = Main.gGlobal.cTable.cFormatString.odFormatString("WarCity_MEnemy_id");
            // The button keeps its sprite and label, but SetButtonActive(false) leaves it inactive
            // in this branch.
            buttonDo.SetButtonActive(false);
        }
        else
        {
            if (formationStatus.messageType == RegularMessageData.CommunityNews)
            {
                // The news entry is looked up by formationStatus.messageID. A null result falls
                // through to CheckUpdateMessageBuSelf instead of loading a picture.
                CommunityNewMessage message = Main.gGlobal.cTable.cRegularMessage.FindCommunityNewsByID(formationStatus.messageID);
                if (message != null)
                {
                    // The picture path is pictureID with a fixed suffix appended, and the image is
                    // drawn into textureCard.
                    Main.gImgManager.LoadPic(ImageManager.imagePath, message.pictureID + "MSG_INTENSIFY_MESSAGE_5", textureCard);
                    UpdateClickAction(message.isOnClickQuery);
                    UpdateBGS(ʌʌʌʌʊʋʊʋʋʌʌʊʌʍʌʋʋʋʋʌʌʌʋ);
                }
                else
                {
                    CheckUpdateMessageBuSelf(ʊʊʍʍʌʋʍʋʌʌʍʊʊʌʊʌʋʋʍʍʊʋʌ);
                }
            }
            else if (formationStatus.messageType == RegularMessageData.CommunityPK)
            {
                CommunityMessage message = Main.gGlobal.cTable.cCommunityMessage.FindCommunityMessageByUID(formationStatus.messageID);
                if (message != null)
                {
                    // Only these four pkResultType values load the profile image and PK click
                    // action. A found message with any other result goes to CheckUpdatePKMessage.
                    if (message.pkResultType == CommunityMessage.ResultVictory || message.pkResultType == CommunityMessage.ResultRevenge || message.pkResultType == CommunityMessage.ResultDefense || message.pkResultType == CommunityMessage.ResultDefeat)
                    {
                        Main.gImgManager.LoadPicItem(ImageManager.imagePathItem, message.szimageProfilePath + "pvp", textureCard);
                        UpdatePKClickAction(message.isOnClickQuery);
                        UpdateBGS(ʌʌʌʌʊʋʊʋʋʌʌʊʌʍʌʋʋʋʋʌʌʌʋ);
                    }
                    else
                    {
                        CheckUpdatePKMessage(ʊʊʍʍʌʋʍʋʌʌʍʊʊʌʊʌʋʋʍʍʊʋʌ);
                    }
                }
                else
                {
                    // A missing PK message goes straight to UpdateBGS with the second argument,
                    // not to CheckUpdatePKMessage.
                    UpdateBGS(ʊʊʍʍʌʋʍʋʌʌʍʊʊʌʊʌʋʋʍʍʊʋʌ);
                }
            }
            else
            {
                // Any message type other than news or PK is handled by CheckUpdateMessageBuSelf.
                CheckUpdateMessageBuSelf(ʊʊʍʍʌʋʍʋʌʌʍʊʊʌʊʌʋʋʍʍʊʋʌ);
            }

            // Zero means no in-app product is attached. A nonzero ID that FindProductData cannot
            // resolve hides the button instead of graying it.
            if (formationStatus.inAppProductInSendPOPUP != 0)
            {
                ProductData productData = Main.inApPurchaseManager.FindProductData(formationStatus.inAppProductInSendPOPUP);
                if (productData == null)
                {
                    spriteDoButton.spriteName = "[00FF00]";
                    buttonDo.SetButtonInvisible(true);
                }
                else
                {
                    spriteDoButton.spriteName = "Server_IP";
                    buttonDo.SetButtonGray(false);
                }
            }
            else
            {
                spriteDoButton.spriteName = "SurveyImportant";
                buttonDo.SetButtonActive(true);
            }

            // This runs after every non-zero branch, so the label text is the same whichever
            // message path was taken.
            labelDoButton.text = Main.gGlobal.cTable.cFormatString.GetString("MSG_REGISTER_MESSAGE_1");
        }
    }

    /// <summary>
    /// Tip box when CheckMessageID fails; otherwise formationStatus.contentID goes to
    /// onChallengeClickCB, or nothing happens if no callback is registered.
    /// </summary>
    void OnOneConnectButton()
    {
        if (!CheckMessageID())
        {
            Main.CreateBoxTipBtn(Main.gGlobal.cTable.cFormatString.odFormatString("guildshop_ProductID"), 0, null);
        }
        else if (onChallengeClickCB != null)
        {
            onChallengeClickCB(formationStatus.contentID);
        }
    }

    /// <summary>
    /// Same layout as ShowInfoSynCommunity, but the fixed button is keyed on value 1, so 0 and
    /// every other value take the refresh branch. It uses the Get lookups, LoadPicAsync and the Vip
    /// update methods.
    /// </summary>
    public void ShowVipTips(int value)
    {
        if (value == 1)
        {
            SetDoButtonMode(ʍʋʌʍʍʋʍʍʍʊʌʍʌʍʋʌʋʊʋʌʋʊʍ);

            spriteDoButton.spriteName = "Prefab/UI/PanelDLProgressBar";

            labelDoButton.text = Main.gGlobal.cTable.cFormatString.GetText("Load Pic AB FAIL!!!!!");

            buttonDo.SetButtonShow(true);
        }
        else
        {
            if (formationStatus.messageType == RegularMessageData.CommunityNews)
            {
                // The lookup uses GetCommunityNewsByID rather than FindCommunityNewsByID.
                CommunityNewMessage message = Main.gGlobal.cTable.cRegularMessage.GetCommunityNewsByID(formationStatus.messageID);
                if (message != null)
                {
                    Main.gImgManager.LoadPicAsync(ImageManager.imagePath, message.pictureID + "MSG_GUILD_PAGE_ALTAR_TAG", textureCard);
                    UpdateVipClickAction(message.isOnClickQuery);
                    UpdateVipBGS(ʌʌʌʌʊʋʊʋʋʌʌʊʌʍʌʋʋʋʋʌʌʌʋ);
                }
                else
                {
                    // A missing news message here calls UpdateBGS directly, unlike the news path
                    // in ShowInfoSynCommunity.
                    UpdateBGS(ʊʊʍʍʌʋʍʋʌʌʍʊʊʌʊʌʋʋʍʍʊʋʌ);
                }
            }
            else if (formationStatus.messageType == RegularMessageData.CommunityPK)
            {
                CommunityMessage message = Main.gGlobal.cTable.cCommunityMessage.GetCommunityMessageByUID(formationStatus.messageID);
                if (message != null)
                {
                    // These are the same four PK results as above. Other results for a found
                    // message go to CheckUpdateVipMessage.
                    if (message.pkResultType == CommunityMessage.ResultVictory || message.pkResultType == CommunityMessage.ResultRevenge || message.pkResultType == CommunityMessage.ResultDefense || message.pkResultType == CommunityMessage.ResultDefeat)
                    {
                        Main.gImgManager.LoadPicItem(ImageManager.imagePathItem, message.szimageProfilePath + ">", textureCard);
                        UpdateVipPKClickAction(message.isOnClickQuery);
                        UpdateVipPKBGS(ʌʌʌʌʊʋʊʋʋʌʌʊʌʍʌʋʋʋʋʌʌʌʋ);
                    }
                    else
                    {
                        CheckUpdateVipMessage(ʊʊʍʍʌʋʍʋʌʌʍʊʊʌʊʌʋʋʍʍʊʋʌ);
                    }
                }
                else
                {
                    // A missing PK message goes to CheckUpdateMessageBuSelf here, not to UpdateBGS
                    // as in ShowInfoSynCommunity.
                    CheckUpdateMessageBuSelf(ʊʊʍʍʌʋʍʋʌʌʍʊʊʌʊʌʋʋʍʍʊʋʌ);
                }
            }
            else
            {
                CheckUpdateVipMessage(ʊʊʍʍʌʋʍʋʌʌʍʊʊʌʊʌʋʋʍʍʊʋʌ);
            }

            // The product check mirrors the one above. A resolved product makes the button
            // clickable, and no product leaves it enabled.
            if (formationStatus.inAppProductInSendPOPUP != 0)
            {
                ProductData productData = Main.inApPurchaseManager.FindProductData(formationStatus.inAppProductInSendPOPUP);
                if (productData == null)
                {
                    spriteDoButton.spriteName = "Prefab/reconnect/PanelReconnect";
                    buttonDo.SetButtonInvisible(true);
                }
                else
                {
                    spriteDoButton.spriteName = ".png";
                    buttonDo.SetButtonClickable(true);
                }
            }
            else
            {
                spriteDoButton.spriteName = "MSG_CONFIRM_INTENSIFY_BREAK_THROUGH";
                buttonDo.SetButtonEnabled(true);
            }

            labelDoButton.text = Main.gGlobal.cTable.cFormatString.odFormatString("soldier_1st_type");
        }
    }

    /// <summary>
    /// The gate is CheckGoldStandby instead of CheckMessageID, and the tip box gets 1 instead of 0.
    /// On success it uses the same callback and contentID as OnOneConnectButton.
    /// </summary>
    void OnBuyVip()
    {
        if (!CheckGoldStandby())
        {
            Main.CreateBoxTipBtn(Main.gGlobal.cTable.cFormatString.GetTipString("MSG_COMMISSION_STANDBY_START"), 1, null);
        }
        else if (onChallengeClickCB != null)
        {
            // If no callback is registered, a passed check does nothing.
            onChallengeClickCB(formationStatus.contentID);
        }
    }
}
