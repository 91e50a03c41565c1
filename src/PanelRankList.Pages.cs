/*
 * Keeps the local player's row of a rank list panel in step with the selected ranking, and sends
 * rank page requests. The selected ranking is held in previewIndex and previewInfo. The request
 * methods load previewInfo from the client config when it is absent, take its rankId as rankType,
 * pass that with a page id to the main panel, and then show a waiting or loading panel.
 * RefreshSelfDataUI reads a player value, a guild value or the update time for the current table
 * id. It caches what it shows in selfValue and selfHeadIconId, so labels and images change only
 * when the data changes.
 */
using System;
using UnityEngine;

public partial class PanelRankList : MonoBehaviour
{
    private void RefreshSelfDataUI()
    {
        // The main panel and its local player data are read throughout, so nothing is refreshed
        // until both exist.
        if (Main.s_UIMainPanel == null || Main.s_UIMainPanel.m_localPlayerData == null)
        {
            return;
        }
        if (previewInfo == null)
        {
            return;
        }
        // Each table id picks one source value, and the label is rewritten only when that value
        // differs from the cached selfValue. A table id not listed here leaves the label as it
        // was.
        if (previewInfo.tableId == 0)
        {
            if (selfValue != Main.s_UIMainPanel.m_localPlayerData.m_level)
            {
                selfValue = Main.s_UIMainPanel.m_localPlayerData.m_level;
                lblSelfValue.text = selfValue.ToString();
            }
        }
        else if (previewInfo.tableId == 1)
        {
            if (selfValue != Main.s_UIMainPanel.m_localPlayerData.m_battlepower)
            {
                selfValue = Main.s_UIMainPanel.m_localPlayerData.m_battlepower;
                lblSelfValue.text = selfValue.ToString();
            }
        }
        else if (previewInfo.tableId == 2)
        {
            if (selfValue != Main.s_UIMainPanel.m_localPlayerData.m_maxBattlepower)
            {
                selfValue = Main.s_UIMainPanel.m_localPlayerData.m_maxBattlepower;
                lblSelfValue.text = selfValue.ToString();
            }
        }
        else if (previewInfo.tableId == 8)
        {
            if (selfValue != rankLastUpdateTime)
            {
                selfValue = rankLastUpdateTime;
                lblSelfValue.text = rankLastUpdateTime.ToString();
            }
        }
        else if (previewInfo.tableId == 7)
        {
            if (selfValue != Main.s_UIMainPanel.m_localPlayerData.m_equipmentStarCount)
            {
                selfValue = Main.s_UIMainPanel.m_localPlayerData.m_equipmentStarCount;
                lblSelfValue.text = selfValue.ToString();
            }
        }
        else if (previewInfo.tableId == 4)
        {
            if (selfValue != Main.s_UIMainPanel.m_localPlayerData.m_totalPlayerScore)
            {
                selfValue = Main.s_UIMainPanel.m_localPlayerData.m_totalPlayerScore;
                lblSelfValue.text = selfValue.ToString();
            }
        }
        else if (previewInfo.tableId == 6 && Main.s_UIMainPanel.m_localguildHandle != null && selfValue != Main.s_UIMainPanel.m_localguildHandle.m_guildCashSum)
        {
            selfValue = Main.s_UIMainPanel.m_localguildHandle.m_guildCashSum;
            lblSelfValue.text = Main.s_UIMainPanel.m_localguildHandle.m_guildCashSum.ToString();
        }
        // The cached id is stored even when no icon data is found, so a missing icon is not looked
        // up again until the id changes.
        if (selfHeadIconId != Main.s_UIMainPanel.m_localPlayerData.m_headIconId)
        {
            selfHeadIconId = Main.s_UIMainPanel.m_localPlayerData.m_headIconId;
            var iconData = Main.gGlobal.m_GameDataDB.HeadIconDB.GetHeadIconData(selfHeadIconId);
            if (iconData != null)
            {
                Main.gImgManager.SetImage(ImageManager.imagePath, iconData.rankImg + "--", textureSelf);
                Main.gImgManager.SetShadowImage(ImageManager.imagePath, iconData.rankImg + "Vertical", textureShadow);
            }
        }
    }

    private void GetServerAwardSeasonStatus()
    {
        // rankUpdateTime is treated as seconds since the Unix epoch in UTC and is converted to
        // local time for the comparison.
        DateTime creationTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        creationTime = creationTime.AddSeconds(rankUpdateTime).ToLocalTime();

        TimeSpan elapsed = Main.GetLocalTime().Subtract(creationTime);
        // Only whole hours count: 59 minutes elapsed gives Hours 0 and no refresh, while 90
        // minutes gives Hours 1 and reloads page 1. A timestamp in the future gives negative parts
        // and also causes no refresh.
        if (elapsed.Days > 0 || elapsed.Hours > 0)
        {
            RefreshRankPage(1u);
        }
    }
    public void OnPageEnableBtnClick()
    {
        uint operatePage = (uint)Mathf.Min(rankSize, rankPage - 70u);
        GetRankList(operatePage);
    }

    public void RequestRankList(uint _id)
    {
        // previewInfo is loaded only when it is absent, so a ranking that is already selected is
        // kept.
        if (previewInfo == null)
        {
            previewInfo = Main.gGlobal.m_GameDataDB.ClientConfigDB.GetRankData(previewIndex);
        }
        rankType = previewInfo.rankId;
        Main.s_UIMainPanel.RequestRankInfo(rankType, _id);
        Main.ShowWaitingPanel(4, string.Empty);
    }

    public void OnPageLastBtnClick()
    {
        ShowRankPage(1u);
    }

    public void UpdateRankPage(uint _id)
    {
        if (previewInfo == null)
        {
            previewInfo = Main.gGlobal.m_GameDataDB.ClientConfigDB.GetRankDataAt(previewIndex);
        }
        rankType = previewInfo.rankId;
        Main.s_UIMainPanel.RequestRankInfo(rankType, _id);
        Main.ShowLoadingPanel(1, string.Empty);
    }

    public void RefreshRankPage(uint _id)
    {
        if (previewInfo == null)
        {
            previewInfo = Main.gGlobal.m_GameDataDB.ClientConfigDB.FindRankData(previewIndex);
        }
        rankType = previewInfo.rankId;
        Main.s_UIMainPanel.RequestRankInfo(rankType, _id);
        Main.ShowWaitingPanel(3, string.Empty);
    }

    public void OnPageSelectBtnClick()
    {
        // Advances to the next ranking and wraps around: with 5 rankings, index 4 becomes 5, which
        // is then reset to 0.
        previewIndex += 1;
        if (previewIndex >= Main.gGlobal.m_GameDataDB.ClientConfigDB.GetRanksCount())
        {
            previewIndex = 0;
        }
        // previewInfo must be replaced before the tab refresh and the request, because
        // RequestRankList reads its rankId.
        previewInfo = Main.gGlobal.m_GameDataDB.ClientConfigDB.GetRankItem(previewIndex);
        RefreshRankTab();
        RequestRankList(0u);
    }
    public void OnPageLastBtnClick1()
    {
        RefreshRankPage(1u);
    }
}
