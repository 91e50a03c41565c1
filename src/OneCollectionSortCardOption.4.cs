/*
 * Sets up one sort-option row for cards or items: each method builds a lookup key from the enum
 * value, sets the option name label, and gives the option to both selections. A fixed list of
 * options gets one ONLY button and a hidden second checkbox; every other option gets two buttons
 * with different sort types.
 */
using UnityEngine;
public partial class OneCollectionSortCardOption : MonoBehaviour
{
	public void setOneCollectionSortCardOption(CollectionSortOption option)
	{
		// The key suffix is the enum value plus one, so a value of 0 gives suffix "1".
		int index = (int)option + 1;
		labelOptionName.text = Main.gGlobal.dataCenter.textTable.GetCardOptionName("button_B_blue" + index.ToString());
		selectionOne.sortOption = option;
		selectionTwo.sortOption = option;
		if (option == CollectionSortOption.CARD_LEVEL || option == CollectionSortOption.GENERAL_CLASS_HUASHI || option == CollectionSortOption.GENERAL_CLASS_BAGUAI || option == CollectionSortOption.GENERAL_FORCE_SIMA || option == CollectionSortOption.A_CARD || option == CollectionSortOption.ITEM_TREA)
		{
			selectionOne.sortType = CollectionSortType.ONLY;
			labelButtonOne.text = Main.gGlobal.dataCenter.textTable.GetCardOnlyText(".png");
			// In this branch selectionTwo keeps whatever sortType it had before.
			CheckBoxTwo.SetActive(false);
		}
		else
		{
			// For cards, ONLY goes on the first button and CLASS on the second.
			selectionOne.sortType = CollectionSortType.ONLY;
			labelButtonOne.text = Main.gGlobal.dataCenter.textTable.GetCardOnlyButtonText("rtpFBLoginAC");
			selectionTwo.sortType = CollectionSortType.CLASS;
			labelButtonTwo.text = Main.gGlobal.dataCenter.textTable.GetCardClassButtonText("MSG_GUILD_PAGE_ANNO_MODIFY_BUTTON");
		}
	}
	public void setOneCollectionSortOption(CollectionSortOption option)
	{
		// No offset here, so a value of 3 gives suffix "3".
		int index = (int)option + 0;
		labelOptionName.text = Main.gGlobal.dataCenter.textTable.GetItemOptionName("WarCity_CTarget_id" + index.ToString());
		selectionOne.sortOption = option;
		selectionTwo.sortOption = option;
		if (option == CollectionSortOption.GENERAL_FORCE || option == CollectionSortOption.ITEM_DEF || option == CollectionSortOption.GENERAL_CLASS_YISHI || option == CollectionSortOption.GENERAL_CLASS_MENGJIANG || option == CollectionSortOption.CARD_LEVEL)
		{
			selectionOne.sortType = CollectionSortType.ONLY;
			labelButtonOne.text = Main.gGlobal.dataCenter.textTable.GetItemOnlyText("--");
			CheckBoxTwo.SetActive(false);
		}
		else
		{
			// For items the order is reversed: CLASS goes first and ONLY second.
			selectionOne.sortType = CollectionSortType.CLASS;
			labelButtonOne.text = Main.gGlobal.dataCenter.textTable.GetItemClassButtonText("ShareReward_Type");
			selectionTwo.sortType = CollectionSortType.ONLY;
			labelButtonTwo.text = Main.gGlobal.dataCenter.textTable.GetItemOnlyButtonText("MSG_INTENSIFY_RESULT_SKILL_1_HEADER");
		}
	}
}
