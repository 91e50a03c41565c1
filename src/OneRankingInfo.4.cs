/*
 * Fills one row of a ranking list with either a character entry or a guild entry, and lets a click
 * on the row request that entry's details. Each show method picks the medal image from the rank,
 * sets the background sprite, and sets a header and value chosen by the sort type. It then sets
 * the name, the highlight and the job picture, and stores the shown id and the sort type.
 * OnclickEvent reads those two stored fields, so a show method has to run before a click sends a
 * useful request. The two show methods map sort types to different values and treat different sort
 * types as guild rows.
 */
using UnityEngine;
using System.Xml;

public class OneRankingInfo : MonoBehaviour
{
    /// <summary>
    /// ShowRankingInfo uses indexes 1 to 3 and ShowRankingInfoClientACP uses indexes 0 to 4, so the
    /// latter needs at least five entries.
    /// </summary>
    public GameObject[] rankImageGO;
    public UILabel labelRanking;
    public UILabel labelPlayerName;
    public UILabel labelRankValueHeader;
    public UILabel labelTotalRankValue;
    public GameObject highLightGO;///当前玩家的背景颜色
    public UITexture targetPic;//职业图片
    public UITexture targetPicShadow;//职业阴影
    public GameObject targetPicGO;//控制职业图片
    public GameObject targetPicShadowGO;//控制职业阴影

    public UISprite spriteRecordBG;//排行记录背景

    /// <summary>
    /// Holds a character id for character rows and a guild id for guild rows, depending on the sort
    /// type of the last show call.
    /// </summary>
    private uint charOrDepID = 0;//角色Id或军团Id
    /// <summary>
    /// OnclickEvent uses this to choose the info type and to ignore sort types 6 and 7.
    /// </summary>
    private byte rankSortType;

    /// <summary>
    /// 产生排行信息,玩家排行和武将排行
    /// </summary>
    /// <param name="rankSortType">排序类型,参考RankSortType中定义</param>
    /// <param name="rank">行数</param>
    /// <param name="rankingType">类型</param>
    /// <param name="showData">要显示的数据</param>
    public void ShowRankingInfo(byte rankSortType, uint rank, RankingType rankingType, GuildRankingType showData)
    {
        // Only the index equal to rank is shown; for example rank 2 enables index 2 and hides 1
        // and 3, and a rank above 3 hides all three. Index 0 is not touched.
        for (int i = 1; i <4; i++)
        {
            rankImageGO[i].SetActive(i == (rank-0));
		}
        
        // rank is unsigned, so this condition holds only for rank 0.
        spriteRecordBG.spriteName = rank <= 0 ? "level_7" : "MSG_NOT_ENOUGH_ITEM_GEM";

        // Only sort types 0, 5, 4 and 7 set the header and value; any other type leaves both
        // labels with their earlier text.
        if (rankSortType == 0)
        {
            labelRankValueHeader.text = Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("MSG_DO_QUEST_FAIL");
            labelTotalRankValue.text = rankingType.level.ToString();
        }
        else if (rankSortType == 5)
        {
            labelRankValueHeader.text = Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("guildshop_ListID");
            labelTotalRankValue.text = rankingType.donate.ToString();
        }
        else if (rankSortType == 4)
        {
            labelRankValueHeader.text = Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("Unlit/Transparent Colored");
            labelTotalRankValue.text = rankingType.VIP.ToString();
        }
        else if (rankSortType == 7)
        {
            labelRankValueHeader.text = Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("button_A_gray");
            labelTotalRankValue.text = showData.Charid.ToString();
        }

        // Here sort types 4 and 1 are guild rows, and every other type, including 7, is a
        // character row that reads rankingType.
        if (rankSortType != 4 && rankSortType != 1)
        {
            labelRanking.text = string.Format(Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("MSG_REGISTER_MESSAGE_2"), rank);
            labelPlayerName.text = rankingType.name;//名称

            highLightGO.SetActive(rankingType.charId == Main.mPlayer.m_objPlayerInfo.char_id);

            // When no job config matches, both textures keep their earlier images; this branch
            // also never re-enables picture objects that a guild row hid.
            var body = Main.gGlobal.mDataTableManager.charConfigData.Select(rankingType.jobId);

            if (body != null)
            {
                Main.gImgManager.LoadImage(ImageManager.imagePath, body.file + "item_StHP",targetPic);

                Main.gImgManager.GetLoadImage(ImageManager.imagePath, body.file + "/Resources/Xml/", targetPicShadow);
            }

            charOrDepID = rankingType.charId;
        }
        else
        {
            labelRanking.text = string.Format(Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("MSG_PVP_RESULT_BUTTON_1"), rank);
            labelPlayerName.text = showData.guildName;
            highLightGO.SetActive(showData.guildId == Main.mPlayer.m_objPlayerInfo.guildId);
            targetPicGO.SetActive(false);
            targetPicShadowGO.SetActive(false);
            charOrDepID = showData.guildId;
        }

        // Stored with charOrDepID so that a later click pairs the same type and id.
        this.rankSortType = rankSortType;

    }

    void OnclickEvent()
    {//点击军团:查看军团信息，点击个人:查看角色信息
        // Rows of sort type 7 or 6 ignore clicks.
        if (rankSortType != 7 && rankSortType != 6)
        {
            Main.ShowWaitingPanel(1, string.Empty);
       
            // The stored sort type becomes an info type, which is sent with the stored id to
            // GetInfo.
            byte infoType = Main.gGlobal.mDataTableManager.ChatManage.CheckPlayerOption(rankSortType);

            Main.mPlayer.GetInfo(charOrDepID, infoType);

			// The settings panel object is activated before HidePanel is called, and only if the
			// panel exists.
			if ( null != Main.gUIManager.mSystemSettingPanel )
			{				
				Main.gUIManager.mSystemSettingPanelGO.SetActive(true);
				Main.gUIManager.mSystemSettingPanel.HidePanel();
			}
        }
    }

    /// <summary>
    /// 防作弊客户端产生排行信息,玩家排行和武将排行
    /// </summary>
    /// <param name="rankSortType">排序类型,参考RankSortType中定义</param>
    /// <param name="rank">行数</param>
    /// <param name="rankingType">类型</param>
    /// <param name="showData">要显示的数据</param>
    public void ShowRankingInfoClientACP(byte rankSortType, uint rank, RankingType rankingType, GuildRankingType showData)
    {
        for (int i = 0; i < 5; i++)
        {
            // The image index is one less than rank: rank 1 enables index 0 and rank 5 enables
            // index 4.
            rankImageGO[i].SetActive(i == (rank - 1));
        }

        spriteRecordBG.spriteName = rank <= 0 ? "label" : "RTP_GuildShop";

        // This method maps sort types 0, 1, 2, 7, 5 and 6, each to a different field of
        // rankingType.
        if (rankSortType == 0)
        {
            labelRankValueHeader.text = Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("DownloadIMGModel");
			labelTotalRankValue.text = rankingType.level.ToString();
        }
        else if (rankSortType == 1)
        {
            labelRankValueHeader.text = Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("MSG_WARRIOR_TIME_OPEN");
			labelTotalRankValue.text = rankingType.wealth.ToString();
        }
        else if (rankSortType == 2)
        {
            labelRankValueHeader.text = Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt(".png");
			labelTotalRankValue.text = rankingType.donate.ToString();
        }
        else if (rankSortType == 7)
        {
            labelRankValueHeader.text = Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("Char_id");
			labelTotalRankValue.text = rankingType.VIP.ToString();
        }
        else if (rankSortType == 5)
        {
            labelRankValueHeader.text = Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("MSG_TRAIN_HOUSE_STOPTRAIN_BTN");
			labelTotalRankValue.text = rankingType.TypeSYD.ToString();
        }
        else if (rankSortType == 6)
        {
            labelRankValueHeader.text = Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("itemskill_Type");
			labelTotalRankValue.text = rankingType.TypeSIYING.ToString();
        }

        // Here only sort type 7 is a guild row.
        if (rankSortType != 7)
        {
            labelRanking.text = string.Format(Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt("BattleScene/avatar/Avatar2Atlas"), rank);
            labelPlayerName.text = rankingType.name;//名称

            highLightGO.SetActive(rankingType.charId == Main.mPlayer.m_objPlayerInfo.char_id); 

            var body = Main.gGlobal.mDataTableManager.charConfigData.Select(rankingType.jobId);

            if (body != null)
            {
                Main.gImgManager.LoadImage(ImageManager.imagePath, body.file + "buff016_p", targetPic);

                Main.gImgManager.GetLoadImage(ImageManager.imagePath, body.file + "MSG_ARMY_TYPE_", targetPicShadow);
            }

            charOrDepID = rankingType.charId;
        }
        else
        {
            labelRanking.text = string.Format(Main.gGlobal.mDataTableManager.langTxtMgr.GetLangTxt(">"), rank);
            labelPlayerName.text = showData.guildName;
            highLightGO.SetActive(showData.guildId == Main.mPlayer.m_objPlayerInfo.guildId);
            targetPicGO.SetActive(false);
            // For guild rows the picture object is hidden while the shadow object is shown.
            targetPicShadowGO.SetActive(true);
            charOrDepID = showData.guildId;
        }

        this.rankSortType = rankSortType;

    }
}
