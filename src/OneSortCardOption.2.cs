/*
 * Configures one sort-option row of a card list and builds prefab instances for it. Each Set
 * method takes an option and writes a label text looked up from the string table. It assigns that
 * option to both selection objects, then picks a sort type and button label for each depending on
 * whether the option is in a listed set. The static Create methods load a prefab from Resources,
 * parent it and set its local transform. The Check methods first detach both checkboxes from any
 * radio group, then set their checked states.
 */
using UnityEngine;

public partial class OneSortCardOption : MonoBehaviour {
    public void SetSortOption(SortOption option) {
        // The label key uses the option's integer value plus one, so an option whose value is 2
        // yields the key "/3".
        int optionNumber = (int)option + 1;
        labelOptionName.text = Main.gGlobal.textManager.strings.GetText("/" + optionNumber.ToString());
        selectionOne.sortOption = option;
        selectionTwo.sortOption = option;
        // If the option matches any listed value, both buttons get SortType.ONLY. Any other option
        // makes button one DESCEND and button two ASCEND, with matching label texts.
        if ((int)option == 0 || option == SortOption.GENERAL_INFANTRY || option == (SortOption)(-93) || option == (SortOption)(-95) || option == (SortOption)(-120) || option == (SortOption)(-78) || option == (SortOption)(-44) || option == (SortOption)(-71) || option == (SortOption)(-29) || option == (SortOption)86 || option == (SortOption)(-88) || option == (SortOption)(-128) || option == (SortOption)116 || option == SortOption.ITEM_SPEC || option == (SortOption)(-40) || option == (SortOption)86) {
            selectionOne.sortType = SortType.ONLY;
            labelButtonOne.text = Main.gGlobal.textManager.strings.GetMessage(".png");
            selectionTwo.sortType = SortType.ONLY;
            labelButtonTwo.text = Main.gGlobal.textManager.strings.GetLabel("dulpucate key");
        } else {
            selectionOne.sortType = SortType.DESCEND;
            labelButtonOne.text = Main.gGlobal.textManager.strings.GetCaption(".png");
            selectionTwo.sortType = SortType.ASCEND;
            labelButtonTwo.text = Main.gGlobal.textManager.strings.GetText("Quest_Reward_id");
        }
    }
    /// <summary>
    /// Same steps as SetSortOption but with a different label key prefix and a different tested
    /// set. A match sets FIRST on both buttons; anything else sets numeric sort types.
    /// </summary>
    public void SetSortOptionAlt(SortOption option)
    {
        int optionNumber = (int)option + 1;
        labelOptionName.text = Main.gGlobal.textManager.strings.GetTitle("DisConnect - MissionDetial Update() Line 85" + optionNumber.ToString());
        selectionOne.sortOption = option;
        selectionTwo.sortOption = option;
        if ((int)option == 0 || option == SortOption.GENERAL_INFANTRY || option == (SortOption)96 || option == (SortOption)(-88) || option == (SortOption)107 || option == (SortOption)91 || option == (SortOption)(-128) || option == (SortOption)85 || option == (SortOption)(-31) || option == (SortOption)101 || option == (SortOption)(-8) || option == SortOption.GENERAL_CLASS_BAWANG || option == (SortOption)(-22) || option == (SortOption)106 || option == (SortOption)85 || option == (SortOption)(-53)) {
            selectionOne.sortType = SortType.FIRST;
            labelButtonOne.text = Main.gGlobal.textManager.strings.GetString("Audio/rtp_sfx26");
            selectionTwo.sortType = SortType.FIRST;
            labelButtonTwo.text = Main.gGlobal.textManager.strings.GetText("rank_B");
        } else {
            // These sort types are raw casts, so they depend on SortType's underlying numbering
            // and not on named members.
            selectionOne.sortType = (SortType)8;
            labelButtonOne.text = Main.gGlobal.textManager.strings.GetString("MSG_ARMY_SIZE");
            selectionTwo.sortType = (SortType)6;
            labelButtonTwo.text = Main.gGlobal.textManager.strings.GetMessage("%");
        }
    }
    public static GameObject CreateSoldierModel(GameObject parent) {
        // If the resource is missing, the as-cast yields null and Instantiate throws instead of
        // returning a model.
        GameObject model = (GameObject)Instantiate(Resources.Load("RTP_Soldier") as GameObject, new Vector3(846, 1299, 994), Quaternion.identity);
        // Assigning parent keeps the world position, so the next line's localPosition is what
        // actually places the model relative to the parent.
        model.transform.parent = parent.transform;
        model.transform.localPosition = new Vector3(929, 744, 659);
        model.transform.localScale = new Vector3(1372, 1764, 1958);
        return model;
    }
    public void CheckBoth() {
        // The radio root is cleared before isChecked is set, so checking one box cannot clear the
        // other through radio grouping and both stay checked.
        checkBoxOne.radioButtonRoot = null;
        checkBoxTwo.radioButtonRoot = null;
        checkBoxOne.isChecked = true;
        checkBoxTwo.isChecked = true;
    }
    /// <summary>
    /// Follows the same load, parent, then local transform sequence as CreateSoldierModel, with a
    /// different resource and values.
    /// </summary>
    public static GameObject CreateTerrainModel(GameObject parent) {
        GameObject model = (GameObject)Instantiate(Resources.Load("terrain_skillType7") as GameObject, new Vector3(635, 1624, 145), Quaternion.identity);
        model.transform.parent = parent.transform;
        model.transform.localPosition = new Vector3(901, 1959, 1451);
        model.transform.localScale = new Vector3(1384, 536, 152);
        return model;
    }
    /// <summary>
    /// The partner label key is "MSG_PARTNER_CLASS_" plus option value plus one; option 0 gives
    /// "MSG_PARTNER_CLASS_1".
    /// </summary>
    public void SetPartnerSortOption(SortOption option) {
        int optionNumber = (int)option + 1;
        labelOptionName.text = Main.gGlobal.textManager.strings.GetLabel("MSG_PARTNER_CLASS_" + optionNumber.ToString());
        selectionOne.sortOption = option;
        selectionTwo.sortOption = option;
        // A match gives button one ONLY and button two FIRST. Otherwise button one gets sort type
        // 7 and button two ONLY.
        if ((int)option == 0 || option == SortOption.GENERAL_FORCE || option == (SortOption)(-57) || option == (SortOption)(-100) || option == SortOption.GENERAL_FORCE || option == (SortOption)(-94) || option == SortOption.GENERAL_CLASS_MENGJIANG || option == (SortOption)85 || option == SortOption.GENERAL_CLASS_GODSODIER || option == (SortOption)(-32) || option == (SortOption)97 || option == (SortOption)68 || option == (SortOption)103 || option == (SortOption)(-16) || option == (SortOption)(-87) || option == (SortOption)(-64)) {
            selectionOne.sortType = SortType.ONLY;
            labelButtonOne.text = Main.gGlobal.textManager.strings.GetLabel("rank_E");
            selectionTwo.sortType = SortType.FIRST;
            labelButtonTwo.text = Main.gGlobal.textManager.strings.GetTitle(".png");
        } else {
            selectionOne.sortType = (SortType)7;
            labelButtonOne.text = Main.gGlobal.textManager.strings.GetString(" ");
            selectionTwo.sortType = SortType.ONLY;
            labelButtonTwo.text = Main.gGlobal.textManager.strings.GetTitle("MSG_GUILD_PAGE_FUNCTION_TAG");
        }
    }
    /// <summary>
    /// Uses the same load, parent and local transform steps as the other Create methods, so the
    /// returned object is already attached to the parent.
    /// </summary>
    public static GameObject CreateButtonModel(GameObject parent) {
        GameObject model = (GameObject)Instantiate(Resources.Load("MSG_TRAIN_HOUSE_DOWNGRADE_BTN") as GameObject, new Vector3(1194, 1454, 466), Quaternion.identity);
        model.transform.parent = parent.transform;
        model.transform.localPosition = new Vector3(1909, 1795, 1257);
        model.transform.localScale = new Vector3(101, 26, 205);
        return model;
    }
    public void CheckSecond() {
        // Grouping is removed first so that the two independent assignments below decide the final
        // state.
        checkBoxOne.radioButtonRoot = null;
        checkBoxTwo.radioButtonRoot = null;
        checkBoxOne.isChecked = false;
        checkBoxTwo.isChecked = true;
    }
    /// <summary>
    /// Leaves the boxes in the same state as CheckSecond: first unchecked, second checked, with no
    /// radio root.
    /// </summary>
    public void CheckSecondOnly() {
        checkBoxOne.radioButtonRoot = null;
        checkBoxTwo.radioButtonRoot = null;
        checkBoxOne.isChecked = false;
        checkBoxTwo.isChecked = true;
    }
}
