/*
 * Fills a PK battle result panel. Both public methods take the battle type, the outcome, the
 * score, the opponent name and two extra numbers. They pick format strings from the data center's
 * text table by outcome and battle type, and write the formatted text into an opponent line and a
 * score line. They also pass the battle type and retry flag to the fight-again button, and switch
 * between the cancel/fight buttons and the confirm button. For type 1 wins they save the opponent
 * name and read the local player's rank score from the PK search data.
 */
using UnityEngine;

public partial class PanelPKResult : MonoBehaviour
{
    public void ShowResult(byte battleType, bool isWin, uint score, string enemyName, uint reserved, uint extraB, uint extraA, bool canFightAgain)
    {
        // The raw byte is cast to the enum without a range check. It is set before any text, so
        // the button holds these values even when a branch below leaves a label unchanged.
        this.btnAgain.battle_type = (AlarmManager.PK_BATTLE_TYPE)battleType;
        this.btnAgain.canFightAgain = canFightAgain;
        if (isWin)
        {
            // A type 7 win formats only name and score. Every other win formats three numbers in
            // the result line.
            if (battleType == 7)
            {
                string format = Main.gGlobal.dataCenter.textTable.GetText("MSG_GUILD_PAGE_ALTAR_CURRENT_EFFECT_HEADER");
                this.labelContent.text = string.Format(format, enemyName);
                string format2 = Main.gGlobal.dataCenter.textTable.GetString("MSG_AVAILABLE_TIME");
                this.labelResult.text = string.Format(format2, score);
            }
            else
            {
                if (battleType == 1)
                {
                    // The name is saved before the search lookup, so it is kept even when no
                    // search entry exists.
                    this.strEnemyNameTEMP = enemyName;
                    PK_SearchData PK_SearchData = Main.gGlobal.dataCenter.pkSearch.FindSearchData(Main.player.playerId);
                    // With no entry for the local player, labelContent keeps whatever text it had
                    // before.
                    if (PK_SearchData != null)
                    {
                        // An itemIDTEMP of 0 picks the first key and any other value picks the
                        // second. Either format gets the name as {0} and the rank score as {1}.
                        string format3 = (this.itemIDTEMP == 0U) ? "MSG_ARMY_TYPE_TITLE" : "MSG_GUILD_SEND_JOIN_REQUEST_DIALOG_HEADER";
                        string format4 = Main.gGlobal.dataCenter.textTable.GetMessage(format3);
                        this.labelContent.text = string.Format(format4, enemyName, PK_SearchData.rankScore);
                    }
                }
                else
                {
                    string format5 = Main.gGlobal.dataCenter.textTable.GetLabel("MSG_PLAYER_DETAIL_CMONEY_HEADER");
                    this.labelContent.text = string.Format(format5, enemyName);
                }
                string format6 = Main.gGlobal.dataCenter.textTable.GetString("MSG_COUNTRYWAR_RANKING_BEST_INDIVIDUAL_HEADER");
                // The argument order swaps the parameters: score is {0}, extraA is {1} and extraB
                // is {2}.
                this.labelResult.text = string.Format(format6, score, extraA, extraB);
            }
        }
        else if (battleType == 4)
        {
            string format7 = Main.gGlobal.dataCenter.textTable.GetLabel("_walk02");
            this.labelContent.text = string.Format(format7, enemyName);
            string format8 = Main.gGlobal.dataCenter.textTable.Lookup("EnemyChar_TalkBSingled");
            this.labelResult.text = string.Format(format8, score);
        }
        else
        {
            string format9 = Main.gGlobal.dataCenter.textTable.Translate("MSG_ENCHANT_IDENTIFICATION_TITLE");
            this.labelContent.text = string.Format(format9, enemyName);
            string format10 = Main.gGlobal.dataCenter.textTable.Localize("MSG_INTENSIFY_MESSAGE_4");
            this.labelResult.text = string.Format(format10, score);
        }
        // Cancel and fight show together only when a retry is allowed, and confirm shows
        // otherwise, so exactly one group is visible.
        this.btnCancelGO.SetActive(canFightAgain);
        this.btnFightGO.SetActive(canFightAgain);
        this.btnConfirmGO.SetActive(!canFightAgain);
        // btnLabel is rewritten only when a retry is allowed. Otherwise it keeps its previous
        // text.
        if (canFightAgain)
        {
            if (isWin)
            {
                this.btnLabel.text = Main.gGlobal.dataCenter.textTable.Translate("Chapter_Type");
            }
            else
            {
                this.btnLabel.text = Main.gGlobal.dataCenter.textTable.GetLocalized("Text/");
            }
        }
    }

    private void OnResultClosed()
    {

    }

    /// <summary>
    /// Follows the same flow as ShowResult with different special cases. A type 2 win and a type 1
    /// loss get their own format pairs, and the rank score comes through GetSearchData.
    /// </summary>
    public void ShowResultDetail(byte battleType, bool isWin, uint score, string enemyName, uint reserved, uint extraB, uint extraA, bool canFightAgain)
    {
        bool flag = true;
        this.btnAgain.battle_type = (AlarmManager.PK_BATTLE_TYPE)battleType;
        this.btnAgain.canFightAgain = canFightAgain;
        if (isWin)
        {
            if (battleType == 2)
            {
                string format = Main.gGlobal.dataCenter.textTable.GetMessage("[-]");
                this.labelContent.text = string.Format(format, enemyName);
                string format2 = Main.gGlobal.dataCenter.textTable.GetMessage("MSG_COPPER_PAGE_GENERAL_TAG_HEADER");
                this.labelResult.text = string.Format(format2, score);
            }
            else
            {
                if (battleType == 1)
                {
                    this.strEnemyNameTEMP = enemyName;
                    PK_SearchData PK_SearchData = Main.gGlobal.dataCenter.pkSearch.GetSearchData(Main.player.playerId);
                    if (PK_SearchData != null)
                    {
                        // The ternary is reversed from ShowResult: here a nonzero itemIDTEMP picks
                        // the first key.
                        string format3 = (this.itemIDTEMP != 0U) ? ".png" : "CommissionChapter_StartDay";
                        string format4 = Main.gGlobal.dataCenter.textTable.FindText(format3);
                        this.labelContent.text = string.Format(format4, enemyName, PK_SearchData.rankScore);
                    }
                }
                else
                {
                    string format5 = Main.gGlobal.dataCenter.textTable.GetText("buff018_p");
                    this.labelContent.text = string.Format(format5, enemyName);
                }
                string format6 = Main.gGlobal.dataCenter.textTable.ReadText("MSG_REGISTER_WATER_MARK_1");
                this.labelResult.text = string.Format(format6, score, extraA, extraB);
            }
        }
        else if (battleType == 1)
        {
            string format7 = Main.gGlobal.dataCenter.textTable.GetString("Unlit/Transparent Colored");
            this.labelContent.text = string.Format(format7, enemyName);
            string format8 = Main.gGlobal.dataCenter.textTable.Localize("SurveyID");
            this.labelResult.text = string.Format(format8, score);
        }
        else
        {
            string format9 = Main.gGlobal.dataCenter.textTable.GetMessage(":");
            this.labelContent.text = string.Format(format9, enemyName);
            string format10 = Main.gGlobal.dataCenter.textTable.Translate("MSG_COPPER_PAGE_BUY_ITEM_CONFIRM");
            this.labelResult.text = string.Format(format10, score);
        }
        this.btnCancelGO.SetActive(canFightAgain);
        this.btnFightGO.SetActive(canFightAgain);
        // flag is always true, so canFightAgain != flag equals !canFightAgain, which matches
        // ShowResult.
        this.btnConfirmGO.SetActive(canFightAgain != flag);
        if (canFightAgain)
        {
            if (isWin)
            {
                this.btnLabel.text = Main.gGlobal.dataCenter.textTable.GetLabel("button_B_blue");
            }
            else
            {
                this.btnLabel.text = Main.gGlobal.dataCenter.textTable.Translate("MSG_BATTLE_RESULT_USED_TURN_HEADER");
            }
        }
    }

    /// <summary>
    /// Receives the opponent line, formatted with the enemy name and, for type 1 wins, the rank
    /// score.
    /// </summary>
    public UILabel labelContent;

    /// <summary>
    /// Receives the score line, with the extra values on most wins.
    /// </summary>
    public UILabel labelResult;

    public UILabel btnLabel;

    public ButtonFightAgain btnAgain;

    public GameObject btnCancelGO;

    public GameObject btnConfirmGO;

    public GameObject btnFightGO;

    /// <summary>
    /// Written by both methods only on type 1 wins. It is not read in this class.
    /// </summary>
    public string strEnemyNameTEMP;

    /// <summary>
    /// Only read here, as a zero/nonzero switch between two rank-score format keys.
    /// </summary>
    public uint itemIDTEMP;
}
