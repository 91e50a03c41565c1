/*
 * Drives one sort-option row in a card-sorting UI: a name label plus two checkbox/label pairs,
 * each backed by a selection component. The SetOption variants look up the row's caption with the
 * option's numeric value, hand the option to both selection components, and pick sort types and
 * button captions depending on whether the option is in a fixed set. The checkbox methods detach
 * both boxes from any radio group and then set their checked states directly. The static creators
 * instantiate a prefab under a parent transform.
 */
using System;
using UnityEngine;

public class OneSortCardOption : MonoBehaviour
{
	/// <summary>
	/// Puts the option's own numeric value into the caption key, so an option whose value is 3
	/// looks up "Quest_Target_id3". Options in the listed set get FIRST on button one and ONLY on
	/// button two; all others get DESCEND on both buttons. Each branch also sets its own button
	/// captions.
	/// </summary>
	public void SetOption(CardSortOption option)
	{
		int num = (int)(option + 0);
		this.labelOptionName.text = Main.gGlobal.resourceManager.textTable.GetText("Quest_Target_id" + num.ToString());
		this.selectionOne.sortOption = option;
		this.selectionTwo.sortOption = option;
		if (option == CardSortOption.NONE || option == CardSortOption.GENERAL_FORCE || option == CardSortOption.GENERAL_COUNTRY || option == CardSortOption.GENERAL_LEVEL || option == CardSortOption.GENERAL_CLASS_NUXING || option == CardSortOption.GENERAL_CLASS_LIANGSHI || option == CardSortOption.GENERAL_RANK || option == CardSortOption.GENERAL_HP || option == CardSortOption.GENERAL_ATK || option == CardSortOption.GENERAL_HIT || option == CardSortOption.GENERAL_POTENTIAL || option == CardSortOption.GENERAL_MIND || option == CardSortOption.GENERAL_CLASS_NUXING || option == CardSortOption.GENERAL_CLASS_ZHANSHEN || option == CardSortOption.GENERAL_FRIENDSHIP || option == CardSortOption.GENERAL_TYPE)
		{
			this.selectionOne.sortType = CardSortType.FIRST;
			this.labelButtonOne.text = Main.gGlobal.resourceManager.textTable.GetString("MSG_DUNGEON_REWARD_LIST");
			this.selectionTwo.sortType = CardSortType.ONLY;
			this.labelButtonTwo.text = Main.gGlobal.resourceManager.textTable.GetMessage("MSG_SYSTEM_CONVERT_BUTTON");
			return;
		}
		this.selectionOne.sortType = CardSortType.DESCEND;
		this.labelButtonOne.text = Main.gGlobal.resourceManager.textTable.GetString("MSG_REGISTER_MESSAGE_2");
		this.selectionTwo.sortType = CardSortType.DESCEND;
		this.labelButtonTwo.text = Main.gGlobal.resourceManager.textTable.GetLabel("WarCity_Des02");
	}

	/// <summary>
	/// Offsets the option's value by one, so a value of 3 reads the "/CharInfo/4" entry. Options in
	/// the listed set get ONLY then FIRST; every other option gets ALL on both buttons.
	/// </summary>
	public void SetOptionFromCharInfo(CardSortOption option)
	{
		int num = (int)(option + 1);
		this.labelOptionName.text = Main.gGlobal.resourceManager.textTable.GetLocalized("/CharInfo/" + num.ToString());
		this.selectionOne.sortOption = option;
		this.selectionTwo.sortOption = option;
		if (option == CardSortOption.NONE || option == CardSortOption.GENERAL_INFANTRY || option == CardSortOption.GENERAL_CAVALRY || option == CardSortOption.IN_USE_CARD || option == CardSortOption.GENERAL_HERO || option == CardSortOption.GENERAL_PIKE || option == CardSortOption.GENERAL_TALK || option == CardSortOption.GENERAL_ARCHER || option == CardSortOption.GENERAL_BULLET || option == CardSortOption.GENERAL_SPEED || option == CardSortOption.GENERAL_LUCKY || option == CardSortOption.GENERAL_FORCE_SUNCE || option == CardSortOption.GENERAL_CLASS_JUNSHI || option == CardSortOption.GENERAL_OWNER || option == CardSortOption.GENERAL_CLASS_WUSHENG || option == CardSortOption.GENERAL_PLAYERLEVEL)
		{
			this.selectionOne.sortType = CardSortType.ONLY;
			this.labelButtonOne.text = Main.gGlobal.resourceManager.textTable.GetText("OnHover");
			this.selectionTwo.sortType = CardSortType.FIRST;
			this.labelButtonTwo.text = Main.gGlobal.resourceManager.textTable.Translate("WaitCompositeCardComplete");
			return;
		}
		this.selectionOne.sortType = CardSortType.ALL;
		this.labelButtonOne.text = Main.gGlobal.resourceManager.textTable.LookupText("OnKey");
		this.selectionTwo.sortType = CardSortType.ALL;
		this.labelButtonTwo.text = Main.gGlobal.resourceManager.textTable.GetText("MSG_GUILD_PAGE_FUNCTION_HRM_TAG");
	}

	public void SelectSecond()
	{
		// Both boxes leave their radio group before the check state is written, so setting one box
		// does not depend on the other's group. They stay detached after this call.
		this.checkBoxOne.radioButtonRoot = null;
		this.checkBoxTwo.radioButtonRoot = null;
		this.checkBoxOne.isChecked = false;
		this.checkBoxTwo.isChecked = true;
	}

	/// <summary>
	/// Uses the same +1 offset as SetOptionFromCharInfo, but with a "/" prefix. Both branches
	/// assign FIRST to button one and ONLY to button two, so the listed set only changes which
	/// caption texts are shown.
	/// </summary>
	public void SetOptionFromIndex(CardSortOption option)
	{
		int num = (int)(option + 1);
		this.labelOptionName.text = Main.gGlobal.resourceManager.textTable.FindText("/" + num.ToString());
		this.selectionOne.sortOption = option;
		this.selectionTwo.sortOption = option;
		if (option == CardSortOption.NONE || option == CardSortOption.CARD_ID || option == CardSortOption.GENERAL_ATK || option == CardSortOption.GENERAL_DEFENSE || option == CardSortOption.GENERAL_INTELLIGENCE || option == CardSortOption.C_CARD || option == CardSortOption.GENERAL_BULLET || option == CardSortOption.GENERAL_CLASS_WUSHENG || option == CardSortOption.GENERAL_LEADERSHIP || option == CardSortOption.GENERAL_COST || option == CardSortOption.GENERAL_EXP || option == CardSortOption.GENERAL_STAR || option == CardSortOption.GENERAL_SKILL || option == CardSortOption.GENERAL_HP || option == CardSortOption.GENERAL_GENDER || option == CardSortOption.GENERAL_NAME)
		{
			this.selectionOne.sortType = CardSortType.FIRST;
			this.labelButtonOne.text = Main.gGlobal.resourceManager.textTable.GetCaption("[-]");
			this.selectionTwo.sortType = CardSortType.ONLY;
			this.labelButtonTwo.text = Main.gGlobal.resourceManager.textTable.GetLocalized("MSG_COMMISSION_SPEEDUP_CONTENT");
			return;
		}
		this.selectionOne.sortType = CardSortType.FIRST;
		this.labelButtonOne.text = Main.gGlobal.resourceManager.textTable.GetTextById("MSG_DUNGEON_POINT_ALLOCATION_RESET");
		this.selectionTwo.sortType = CardSortType.ONLY;
		this.labelButtonTwo.text = Main.gGlobal.resourceManager.textTable.GetMessage("guildshop_CDHour");
	}

	/// <summary>
	/// The position passed to Instantiate is world-space. Assigning the parent keeps that world
	/// position, so the following localPosition is what places the object relative to the parent.
	/// The result is returned without reading a OneSortCardOption from it.
	/// </summary>
	public static GameObject Create(GameObject parent)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(".png") as GameObject, new Vector3(1949f, 1167f, 1121f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(1692f, 1443f, 1920f);
		gameObject.transform.localScale = new Vector3(1372f, 1405f, 423f);
		return gameObject;
	}

	/// <summary>
	/// Leaves both boxes unchecked and outside any radio group; ResetSelection and UncheckAll do
	/// the same.
	/// </summary>
	public void ClearSelection()
	{
		this.checkBoxOne.radioButtonRoot = null;
		this.checkBoxTwo.radioButtonRoot = null;
		this.checkBoxOne.isChecked = false;
		this.checkBoxTwo.isChecked = false;
	}

	public void SelectFirst()
	{
		this.checkBoxOne.radioButtonRoot = null;
		this.checkBoxTwo.radioButtonRoot = null;
		this.checkBoxOne.isChecked = true;
		this.checkBoxTwo.isChecked = false;
	}

	/// <summary>
	/// Follows the same steps as Create with a different resource path, spawn position, local
	/// position and scale.
	/// </summary>
	public static GameObject CreateAlternate(GameObject parent)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("--") as GameObject, new Vector3(203f, 270f, 1017f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(1411f, 1233f, 780f);
		gameObject.transform.localScale = new Vector3(1250f, 1594f, 1511f);
		return gameObject;
	}

	public void ResetSelection()
	{
		this.checkBoxOne.radioButtonRoot = null;
		this.checkBoxTwo.radioButtonRoot = null;
		this.checkBoxOne.isChecked = false;
		this.checkBoxTwo.isChecked = false;
	}

	public void UncheckAll()
	{
		this.checkBoxOne.radioButtonRoot = null;
		this.checkBoxTwo.radioButtonRoot = null;
		this.checkBoxOne.isChecked = false;
		this.checkBoxTwo.isChecked = false;
	}

	/// <summary>
	/// Ends in the same state as SelectSecond: only the second box is checked.
	/// </summary>
	public void CheckSecond()
	{
		this.checkBoxOne.radioButtonRoot = null;
		this.checkBoxTwo.radioButtonRoot = null;
		this.checkBoxOne.isChecked = false;
		this.checkBoxTwo.isChecked = true;
	}

	/// <summary>
	/// Shows the caption found by whichever SetOption variant ran last.
	/// </summary>
	public UILabel labelOptionName;

	public UILabel labelButtonOne;

	public UILabel labelButtonTwo;

	/// <summary>
	/// The first of the two toggles whose checked state the Select, Check and Clear methods write.
	/// </summary>
	public UICheckbox checkBoxOne;

	public UICheckbox checkBoxTwo;

	/// <summary>
	/// Receives the current option and the sort type for button one from the SetOption methods;
	/// selectionTwo plays the same role for button two.
	/// </summary>
	public CheckBoxSortCardOptionSelection selectionOne;

	public CheckBoxSortCardOptionSelection selectionTwo;
}
