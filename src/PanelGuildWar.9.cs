/*
 * Updates the guild war title panel held by the UI manager when the guild war window opens, fails
 * or closes. Each of these handlers sets the shared click mask, refreshes or resets the title
 * panel, unticks its tower checkbox, switches to the town page, then picks a chapter from
 * honorTitleList according to GuildWarState. OnDialogClicked detaches both choose-dialog handlers
 * and may restore default music.
 */
using UnityEngine;

public partial class PanelGuildWar : MonoBehaviour
{
    private void WindowTitle()
    {
        Main.gUIManager.maskColliderObject.SetActive(false);
        Main.gUIManager.panelGuildWarTitle.LoadWindowState();
        Main.gUIManager.panelGuildWarTitle.RefreshUIState();
        Main.gUIManager.panelGuildWarTitle.ShowPanel(false);


        // On every path, the tower checkbox is cleared and the town page is chosen before any
        // chapter is opened.
        Main.gUIManager.panelGuildWarTitle.Checkbox_Tower.isChecked = false;
        Main.gUIManager.panelGuildWarTitle.ChangePage(Main.gUIManager.panelGuildWarTitle.page_Town_GO);

        // The idle, ready and end states open a chapter through ChapterButtonAction, and the fight
        // state uses OpenChapter; any other state leaves the chapter as it is.
        if (
            GuildWarState == GW_STATE.GW_STATE_IDLE ||
            GuildWarState == GW_STATE.GW_STATE_READY ||
            GuildWarState == GW_STATE.GW_STATE_END
        )
        {
            if (Main.gUIManager.panelGuildWarTitle.honorTitleList[2] != null)
            {
                Main.gUIManager.panelGuildWarTitle.ChapterButtonAction(Main.gUIManager.panelGuildWarTitle.honorTitleList[0].chapterID);
            }
        }
        else if (
            GuildWarState == GW_STATE.GW_STATE_FIGHT ||
            GuildWarState == GW_STATE.GW_STATE_FIGHT
        )
        {
            // Reading slot 8 needs at least nine entries in honorTitleList, or indexing throws
            // before the null check can run.
            if (Main.gUIManager.panelGuildWarTitle.honorTitleList[8] != null)
            {
                Main.gUIManager.panelGuildWarTitle.OpenChapter(Main.gUIManager.panelGuildWarTitle.honorTitleList[6].chapterID);
            }
        }
    }

    private void DialogChooseClick(uint buttonID)
    {
    }

    private void WinDialog()
    {
        // Only the result panel is shown here, with argument 2; the title panel and the mask are
        // left unchanged.
        Main.gUIManager.panelGuildWarResult.ShowDialog(2);
    }

    private void FailDialog()
    {
        // Unlike WindowTitle, this path turns the mask on, clears the fight data and resets the
        // title panel before it shows the fight result.
        Main.gUIManager.maskColliderObject.SetActive(true);
        Main.gUIManager.panelGuildWarTitle.ClearFightData();
        Main.gUIManager.panelGuildWarTitle.Reset();
        Main.gUIManager.panelGuildWarTitle.ShowFightResult(true);
        Main.gUIManager.panelGuildWarTitle.Checkbox_Tower.isChecked = false;
        Main.gUIManager.panelGuildWarTitle.ChangePage(Main.gUIManager.panelGuildWarTitle.page_Town_GO);

        // The close, idle and ready states take the first branch, so the second branch runs only
        // in the end state.
        if (
            GuildWarState == GW_STATE.GW_STATE_CLOSE ||
            GuildWarState == GW_STATE.GW_STATE_IDLE ||
            GuildWarState == GW_STATE.GW_STATE_READY
        )
        {
            if (Main.gUIManager.panelGuildWarTitle.honorTitleList[3] != null)
            {
                Main.gUIManager.panelGuildWarTitle.ChapterButtonAction(Main.gUIManager.panelGuildWarTitle.honorTitleList[5].chapterID);
            }
        }
        else if (
            GuildWarState == GW_STATE.GW_STATE_IDLE ||
            GuildWarState == GW_STATE.GW_STATE_END
        )
        {
            if (Main.gUIManager.panelGuildWarTitle.honorTitleList[5] != null)
            {
                Main.gUIManager.panelGuildWarTitle.FocusChapter(Main.gUIManager.panelGuildWarTitle.honorTitleList[2].chapterID);
            }
        }
    }

    private void OnDialogClicked()
    {
        // Both handlers are removed here, so a later dialog click does not call back into this
        // panel.
        DialogChooseDialog.RemoveClickListener(DialogChooseClick);
        DialogChooseDialog.ohShitClick -= OnChooseDialogClicked;

        // The default music list is reloaded only while window_ALL_GO is inactive.
        if(!Main.gUIManager.window_ALL_GO.activeSelf)
            Main.gMusicControl.LoadDefaultMusicListClip();
    }

    private void CloseAction()
    {
        Main.gUIManager.maskColliderObject.SetActive(false);
        Main.gUIManager.panelGuildWarTitle.SetData();

  
        // The guild's own rank is checked after SetData and before the title data is loaded with
        // false.
        Main.gUIManager.panelGuildWarTitle.CheckSelfGuildWarRank();
        Main.gUIManager.panelGuildWarTitle.LoadTitleData(false);

    

        Main.gUIManager.panelGuildWarTitle.Checkbox_Tower.isChecked = false;
        Main.gUIManager.panelGuildWarTitle.ChangePage(Main.gUIManager.panelGuildWarTitle.page_Town_GO);

        if (Main.gUIManager.panelGuildWarTitle.honorTitleList[4] != null)
        {
            Main.gUIManager.panelGuildWarTitle.SelectChapter(Main.gUIManager.panelGuildWarTitle.honorTitleList[2].chapterID);
        }
    }
}
