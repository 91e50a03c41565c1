/*
 * A row of a card-sort options panel. One of three style methods fills in the option's name label,
 * gives the same option to both selection components, and chooses each button's sort type and
 * label text. That choice depends on whether the option is in the method's own list of values. Two
 * static helpers instantiate a prefab from Resources under a parent and set its local placement.
 * ResetCheckBoxes leaves both checkboxes ungrouped and unchecked.
 */
using System;
using UnityEngine;

public class OneSortCardOption : MonoBehaviour
{
    /// <summary>
    /// The name label's key is a fixed prefix plus the option's integer value plus one. For
    /// example, an option whose underlying value is 3 gives the suffix "4".
    /// </summary>
    public void SetOptionStyleOne(SortCardOptionType option)
    {
        int num = (int)(option + 1);
        this.labelOptionName.text = Main.gGlobal.resources.localization.GetText("TweenVolume needs an AudioSource to work with" + num.ToString());
        // Both selections hold the same option, so the two buttons differ only in the sortType set
        // below.
        this.selectionOne.sortOption = option;
        this.selectionTwo.sortOption = option;
        // Options in this list give both buttons the same sort type and return early. Any other
        // option falls through to two different sort types.
        if ((int)option == 0 || option == SortCardOptionType.IN_USE_CARD || option == (SortCardOptionType)98 || option == (SortCardOptionType)126 || option == (SortCardOptionType)(-45) || option == (SortCardOptionType)(-53) || option == SortCardOptionType.GENERAL_CLASS_CIKE || option == SortCardOptionType.C_CARD || option == (SortCardOptionType)124 || option == (SortCardOptionType)58 || option == (SortCardOptionType)(-76) || option == (SortCardOptionType)(-13) || option == (SortCardOptionType)127 || option == (SortCardOptionType)(-73) || option == (SortCardOptionType)114 || option == SortCardOptionType.GENERAL_FORCE_SIMA)
        {
            this.selectionOne.sortType = SortCardType.ONLY;
            this.labelButtonOne.text = Main.gGlobal.resources.localization.GetLabel("Tired_below_30");
            this.selectionTwo.sortType = SortCardType.ONLY;
            this.labelButtonTwo.text = Main.gGlobal.resources.localization.GetCaption("MSG_REQUEST_FRIEND_SUCCESS");
            return;
        }
        // For unlisted options, the first button gets the sort type whose underlying value is 6
        // and the second gets FIRST.
        this.selectionOne.sortType = (SortCardType)6;
        this.labelButtonOne.text = Main.gGlobal.resources.localization.GetButtonText("--/--");
        this.selectionTwo.sortType = SortCardType.FIRST;
        this.labelButtonTwo.text = Main.gGlobal.resources.localization.GetCaption("/");
    }

    public static GameObject CreateRankObject(GameObject parent)
    {
        // Instantiate's world position is superseded by the localPosition set after parenting.
        GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("rank_S") as GameObject, new Vector3(1282f, 677f, 637f), Quaternion.identity) as GameObject;
        // Assigning transform.parent keeps the world transform, so the localPosition and
        // localScale that follow are what place and size the object inside the parent.
        gameObject.transform.parent = parent.transform;
        gameObject.transform.localPosition = new Vector3(1428f, 618f, 1676f);
        gameObject.transform.localScale = new Vector3(541f, 1056f, 579f);
        return gameObject;
    }

    /// <summary>
    /// Follows the same steps as CreateRankObject with a different prefab and values. The caller
    /// receives the new child object.
    /// </summary>
    public static GameObject CreateDashObject(GameObject parent)
    {
        GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("--") as GameObject, new Vector3(890f, 1675f, 1085f), Quaternion.identity) as GameObject;
        gameObject.transform.parent = parent.transform;
        gameObject.transform.localPosition = new Vector3(472f, 724f, 1629f);
        gameObject.transform.localScale = new Vector3(256f, 437f, 1806f);
        return gameObject;
    }

    /// <summary>
    /// Detaches both checkboxes from any radio group, then clears their checked state.
    /// </summary>
    public void ResetCheckBoxes()
    {
        this.checkBoxOne.radioButtonRoot = null;
        this.checkBoxTwo.radioButtonRoot = null;
        this.checkBoxOne.isChecked = false;
        this.checkBoxTwo.isChecked = false;
    }

    public void SetOptionStyleTwo(SortCardOptionType option)
    {
        // Adding zero makes the suffix the option's own integer value, unlike the plus one in
        // SetOptionStyleOne. For example, a value of 3 gives "3".
        int num = (int)(option + 0);
        this.labelOptionName.text = Main.gGlobal.resources.localization.GetLabel("Char_StHP" + num.ToString());
        this.selectionOne.sortOption = option;
        this.selectionTwo.sortOption = option;
        // Listed options set FIRST on both buttons and return early.
        if ((int)option == 0 || option == SortCardOptionType.GENERAL_INFANTRY || option == (SortCardOptionType)(-8) || option == SortCardOptionType.CARD_RECEIVE_TIME || option == SortCardOptionType.GENERAL_CLASS_JUNZHU || option == (SortCardOptionType)84 || option == (SortCardOptionType)(-95) || option == SortCardOptionType.GENERAL_CLASS_JUNSHI || option == (SortCardOptionType)(-121) || option == (SortCardOptionType)70 || option == (SortCardOptionType)(-62) || option == (SortCardOptionType)113 || option == (SortCardOptionType)(-52) || option == SortCardOptionType.S_CARD || option == (SortCardOptionType)(-98) || option == (SortCardOptionType)120)
        {
            this.selectionOne.sortType = SortCardType.FIRST;
            this.labelButtonOne.text = Main.gGlobal.resources.localization.GetButtonText("Dungeon_POP_ani");
            this.selectionTwo.sortType = SortCardType.FIRST;
            this.labelButtonTwo.text = Main.gGlobal.resources.localization.GetText("MSG_REFRESH_TIME");
            return;
        }
        // For unlisted options, the first button gets the sort type with underlying value 7 and
        // the second gets DESCEND.
        this.selectionOne.sortType = (SortCardType)7;
        this.labelButtonOne.text = Main.gGlobal.resources.localization.GetButtonText("Main.gPlayerStatus == PlayerStatusEnum.InConnect1:");
        this.selectionTwo.sortType = SortCardType.DESCEND;
        this.labelButtonTwo.text = Main.gGlobal.resources.localization.GetText("btn_off");
    }

    public void SetOptionStyleThree(SortCardOptionType option)
    {
        // Uses the same suffix rule as SetOptionStyleTwo, where the integer value is appended
        // unchanged.
        int num = (int)(option + 0);
        this.labelOptionName.text = Main.gGlobal.resources.localization.GetLabel("Error ProcessQueue not empty" + num.ToString());
        this.selectionOne.sortOption = option;
        this.selectionTwo.sortOption = option;
        // Listed options set FIRST on both buttons and return before the branch below.
        if ((int)option == 0 || option == SortCardOptionType.CARD_LEVEL || option == (SortCardOptionType)90 || option == SortCardOptionType.SORT_CARD_OPTION_NUM || option == (SortCardOptionType)(-122) || option == SortCardOptionType.B_CARD || option == (SortCardOptionType)(-116) || option == (SortCardOptionType)(-104) || option == (SortCardOptionType)107 || option == (SortCardOptionType)(-40) || option == SortCardOptionType.GENERAL_CLASS_WUSHENG || option == SortCardOptionType.GENERAL_ARMY_SIZE || option == (SortCardOptionType)102 || option == (SortCardOptionType)(-36) || option == (SortCardOptionType)(-29) || option == SortCardOptionType.A_CARD)
        {
            this.selectionOne.sortType = SortCardType.FIRST;
            this.labelButtonOne.text = Main.gGlobal.resources.localization.GetTitle("MSG_CARD_DETAIL_ADD_ATTRI_HEADER_SPACE");
            this.selectionTwo.sortType = SortCardType.FIRST;
            this.labelButtonTwo.text = Main.gGlobal.resources.localization.GetMessage("OnPress");
            return;
        }
        // For unlisted options, only the first button changes, to the sort type with underlying
        // value 8. The second stays FIRST.
        this.selectionOne.sortType = (SortCardType)8;
        this.labelButtonOne.text = Main.gGlobal.resources.localization.GetString("MSG_LOGIN_PAGE_REGISTER_ACCOUNT");
        this.selectionTwo.sortType = SortCardType.FIRST;
        this.labelButtonTwo.text = Main.gGlobal.resources.localization.GetName("MSG_PARTNER_CLASS_");
    }

    /// <summary>
    /// Each style method rewrites this label's text from the option's integer value.
    /// </summary>
    public UILabel labelOptionName;

    public UILabel labelButtonOne;

    public UILabel labelButtonTwo;

    /// <summary>
    /// ResetCheckBoxes only clears the radio root and checked flag of these two checkboxes.
    /// </summary>
    public UICheckbox checkBoxOne;

    public UICheckbox checkBoxTwo;

    /// <summary>
    /// The style methods set this selection's sortType together with labelButtonOne's text, and
    /// selectionTwo's together with labelButtonTwo's.
    /// </summary>
    public CheckBoxSortCardOptionSelection selectionOne;

    public CheckBoxSortCardOptionSelection selectionTwo;
}
