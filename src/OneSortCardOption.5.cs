/*
 * Configures one row of a card-sort options panel: a label naming the sort option and two checkbox
 * buttons, each backed by a CheckBoxSortCardOptionSelection. Each of the four *TypeGeneral methods
 * does the same steps for a given SortCardOption. It writes the option into both selections, sets
 * the row label from a localization key built from the option's numeric value, and picks a pair of
 * SortType values and button captions. The pair depends on whether the option is in that method's
 * own fixed list. ShowArmySize sets the two checkboxes to a fixed start state.
 */
using UnityEngine;

public class OneSortCardOption : MonoBehaviour
{
    /// <summary>
    /// Row title; every *TypeGeneral call overwrites it with text looked up by a key that includes
    /// the option's number.
    /// </summary>
    public UILabel labelOptionName;
    /// <summary>
    /// Caption of the first button, set in step with selectionOne.sortType so text and behaviour
    /// stay matched.
    /// </summary>
    public UILabel labelButtonOne;
    public UILabel labelButtonTwo;
    public UICheckbox checkBoxOne;
    public UICheckbox checkBoxTwo;
    /// <summary>
    /// Both selections get the same sortOption; only their sortType differs, and that difference is
    /// what separates the two buttons.
    /// </summary>
    public CheckBoxSortCardOptionSelection selectionOne;
    public CheckBoxSortCardOptionSelection selectionTwo;

    /// <summary>
    /// Listed options give the pair ONLY then FIRST; any other option gives ONLY then ASCEND. For
    /// example, CARD_LEVEL takes the first branch.
    /// </summary>
    public void BoxTypeGeneral(SortCardOption sortCardOption_1)
    {
        // The key suffix is one-based: an option whose value is 2 looks up "MSG_ARMY_SIZE3".
        var num = (int) sortCardOption_1 + 1;
        labelOptionName.text = Main.gGlobal.textManager.localization.GetText("MSG_ARMY_SIZE" + num.ToString());
        // Assigned before the branch, so both selections carry the option whichever pair of sort
        // types is chosen.
        selectionOne.sortOption = sortCardOption_1;
        selectionTwo.sortOption = sortCardOption_1;
        // Comparing with the literal 0 matches the enum member whose value is zero, so that member
        // always takes the first branch here and in the other three methods.
        if (sortCardOption_1 == 0 || sortCardOption_1 == SortCardOption.CARD_LEVEL ||
            sortCardOption_1 == SortCardOption.CARD_RARITY ||
            sortCardOption_1 == SortCardOption.CARD_COST ||
            sortCardOption_1 == SortCardOption.CARD_ATTACK ||
            sortCardOption_1 == SortCardOption.GENERAL_FORCE_CAOCAO ||
            sortCardOption_1 == SortCardOption.GENERAL_FORCE_CAOCAO ||
            sortCardOption_1 == SortCardOption.SR_CARD ||
            sortCardOption_1 == SortCardOption.CARD_DEFENSE ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_CANBING ||
            sortCardOption_1 == SortCardOption.GENERAL_FORCE_LIUBEI ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_PHEONIX ||
            sortCardOption_1 == SortCardOption.GENERAL_FORCE_SUNQUAN ||
            sortCardOption_1 == SortCardOption.GENERAL_FORCE_YUANSHAO ||
            sortCardOption_1 == SortCardOption.GENERAL_FORCE_DONGZHUO ||
            sortCardOption_1 == SortCardOption.GENERAL_FORCE_NEUTRAL)
        {
            selectionOne.sortType = SortType.ONLY;
            labelButtonOne.text = Main.gGlobal.textManager.localization.GetButtonText("MSG_BOSS_LIST_PAGE_REFRESH_BUTTON");
            selectionTwo.sortType = SortType.FIRST;
            labelButtonTwo.text = Main.gGlobal.textManager.localization.GetText("MSG_GUILD_MISSION_PAGE_NEXT_AVAILABLE_COUNTDOWN");
        }
        else
        {
            // Options not in the list above keep ONLY on the first button, while the second button
            // sorts ascending.
            selectionOne.sortType = SortType.ONLY;
            labelButtonOne.text = Main.gGlobal.textManager.localization.GetString("http://k1.studio.example/photo/EventGift_001.jpg");
            selectionTwo.sortType = SortType.ASCEND;
            labelButtonTwo.text = Main.gGlobal.textManager.localization.GetLabel("buff018_p");
        }
    }

    /// <summary>
    /// Has an empty body, so calling it changes no state.
    /// </summary>
    private void ActivateSelection()
    {
    }

    /// <summary>
    /// Same steps as BoxTypeGeneral with a different option list. Listed options give FIRST then
    /// ONLY; others give LAST then ASCEND. This is the only place LAST is assigned.
    /// </summary>
    public void PlayerTypeGeneral(SortCardOption sortCardOption_1)
    {
        var num = (int) sortCardOption_1 + 1;
        // The key is ")" followed by the one-based number, so value 0 looks up ")1".
        labelOptionName.text = Main.gGlobal.textManager.localization.GetString(")" + num);
        selectionOne.sortOption = sortCardOption_1;
        selectionTwo.sortOption = sortCardOption_1;
        if (sortCardOption_1 == 0 || sortCardOption_1 == SortCardOption.GENERAL_FORCE ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_CIKE ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_ARCHER ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_DRAGON ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_CAVALRY ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_TIGER ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_TORTOISE ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_QILIN ||
            sortCardOption_1 == SortCardOption.GENERAL_LEADERSHIP ||
            sortCardOption_1 == SortCardOption.GENERAL_STRENGTH ||
            sortCardOption_1 == SortCardOption.GENERAL_INTELLIGENCE ||
            sortCardOption_1 == SortCardOption.GENERAL_PIKEMAN ||
            sortCardOption_1 == SortCardOption.GENERAL_POLITICS ||
            sortCardOption_1 == SortCardOption.GENERAL_CHARM ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_CANBING)
        {
            selectionOne.sortType = SortType.FIRST;
            labelButtonOne.text = Main.gGlobal.textManager.localization.GetMessage("MSG_GUILDWAR_MESSAGE_1_");
            selectionTwo.sortType = SortType.ONLY;
            labelButtonTwo.text = Main.gGlobal.textManager.localization.GetLabel("Char_SellCprice");
        }
        else
        {
            selectionOne.sortType = SortType.LAST;
            labelButtonOne.text = Main.gGlobal.textManager.localization.GetLabel("MSG_GUILD_PAGE_BBS_TAG");
            selectionTwo.sortType = SortType.ASCEND;
            labelButtonTwo.text = Main.gGlobal.textManager.localization.GetCaption(" RegisterobjId:");
        }
    }

    /// <summary>
    /// In both branches the two buttons receive the same sort type: FIRST and FIRST for listed
    /// options, ONLY and ONLY otherwise.
    /// </summary>
    public void MainTypeGeneral(SortCardOption sortCardOption_1)
    {
        var num = (int) sortCardOption_1 + 1;
        // Same one-based suffix as the other methods: value 4 gives the key ending in "5".
        labelOptionName.text = Main.gGlobal.textManager.localization.GetTitle("MSG_SEND_MAIL_EMPTY_RECEIVER" + num);
        selectionOne.sortOption = sortCardOption_1;
        selectionTwo.sortOption = sortCardOption_1;
        if (sortCardOption_1 == 0 || sortCardOption_1 == SortCardOption.GENERAL_ARMY_SIZE ||
            sortCardOption_1 == SortCardOption.GENERAL_SPEED ||
            sortCardOption_1 == SortCardOption.GENERAL_HP ||
            sortCardOption_1 == SortCardOption.GENERAL_SKILL ||
            sortCardOption_1 == SortCardOption.GENERAL_STAR ||
            sortCardOption_1 == SortCardOption.GENERAL_STAR ||
            sortCardOption_1 == SortCardOption.UR_CARD ||
            sortCardOption_1 == SortCardOption.ITEM_SPEC ||
            sortCardOption_1 == SortCardOption.SSR_CARD ||
            sortCardOption_1 == SortCardOption.R_CARD ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_YISHI ||
            sortCardOption_1 == SortCardOption.GENERAL_ARMY_SIZE ||
            sortCardOption_1 == SortCardOption.N_CARD ||
            sortCardOption_1 == SortCardOption.CARD_ATTACK ||
            sortCardOption_1 == SortCardOption.ITEM_TYPE)
        {
            selectionOne.sortType = SortType.FIRST;
            labelButtonOne.text = Main.gGlobal.textManager.localization.GetMessage("Server_IP");
            selectionTwo.sortType = SortType.FIRST;
            labelButtonTwo.text = Main.gGlobal.textManager.localization.GetString("MSG_GUILD_ACTION_ERROR_6");
        }
        else
        {
            selectionOne.sortType = SortType.ONLY;
            labelButtonOne.text = Main.gGlobal.textManager.localization.GetLocalized("MSG_GUILD_PAGE_DESC_EMPTY_DESC");
            selectionTwo.sortType = SortType.ONLY;
            labelButtonTwo.text = Main.gGlobal.textManager.localization.Translate("WarriorPoint");
        }
    }

    private void ActivateComponents()
    {
    }

    private void EnableUIAnychor()
    {
    }

    /// <summary>
    /// Puts the two checkboxes in a fixed state: first on, second off. It does not touch the
    /// selections or labels.
    /// </summary>
    public void ShowArmySize()
    {
        // Clearing radioButtonRoot on both detaches them from any radio group, so the checked
        // states set below are applied independently rather than one toggling the other.
        checkBoxOne.radioButtonRoot = null;
        checkBoxTwo.radioButtonRoot = null;
        checkBoxOne.isChecked = true;
        checkBoxTwo.isChecked = false;
    }

    /// <summary>
    /// Unity creates MonoBehaviour instances itself; all setup happens through the public methods
    /// and the serialized fields.
    /// </summary>
    public OneSortCardOption()
    {
    }

    /// <summary>
    /// Listed options give ONLY then ONLY; others give ONLY then DESCEND, the only place a
    /// descending sort is assigned.
    /// </summary>
    public void ItemTypeGeneral(SortCardOption sortCardOption_1)
    {
        // Unlike the other three methods there is no offset: value 2 yields "2", and the key
        // becomes "02".
        var num = (int) sortCardOption_1 + 0;
        labelOptionName.text = Main.gGlobal.textManager.localization.GetLocalized("0" + num);
        selectionOne.sortOption = sortCardOption_1;
        selectionTwo.sortOption = sortCardOption_1;
        if (sortCardOption_1 == 0 || sortCardOption_1 == SortCardOption.GENERAL_INFANTRY ||
            sortCardOption_1 == SortCardOption.ITEM_LEVEL ||
            sortCardOption_1 == SortCardOption.ITEM_RARITY ||
            sortCardOption_1 == SortCardOption.ITEM_PRICE ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_QILIN ||
            sortCardOption_1 == SortCardOption.ITEM_ATTACK ||
            sortCardOption_1 == SortCardOption.ITEM_DEFENSE ||
            sortCardOption_1 == SortCardOption.ITEM_HP ||
            sortCardOption_1 == SortCardOption.ITEM_SPEED ||
            sortCardOption_1 == SortCardOption.ITEM_COUNT ||
            sortCardOption_1 == SortCardOption.ITEM_EXP ||
            sortCardOption_1 == SortCardOption.ITEM_TYPE ||
            sortCardOption_1 == SortCardOption.OBTAIN_TIME ||
            sortCardOption_1 == SortCardOption.GENERAL_CLASS_CAVALRY ||
            sortCardOption_1 == SortCardOption.GENERAL_FORCE_DONGZHUO)
        {
            // Listed item options make both buttons use ONLY, so they differ only in caption.
            selectionOne.sortType = SortType.ONLY;
            labelButtonOne.text = Main.gGlobal.textManager.localization.Translate("MSG_GUILD_TARGET_LIST_DIALOG_BUTTON_REFRESH");
            selectionTwo.sortType = SortType.ONLY;
            labelButtonTwo.text = Main.gGlobal.textManager.localization.GetText("rtp_Instruction_Commission");
        }
        else
        {
            selectionOne.sortType = SortType.ONLY;
            labelButtonOne.text = Main.gGlobal.textManager.localization.GetString(": ");
            selectionTwo.sortType = SortType.DESCEND;
            labelButtonTwo.text = Main.gGlobal.textManager.localization.GetLabel("MSG_GUILD_PAGE_APPLICANT_REJECT_APPLICANT");
        }
    }
}
