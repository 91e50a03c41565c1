/*
 * Manages a panel of sort-option rows: rows are built into an object pool and shown in a grid, and
 * two selection checkboxes are kept in step with them. ShowList, ChangeList and RefreshList all
 * follow the same pattern. Each clears the grid if it holds rows, stores the list mode, sets the
 * selection boxes, works out a tab type and then builds or changes the list for that tab. The
 * shared state is listMode, optionGrid, optionPool, pooledOptionRows and sortModeOptions, and
 * RemoveList reads the listMode left by the last of those three calls.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PanelSortCard : MonoBehaviour
{
	/// <summary>
	/// Existing rows are cleared only when the grid has at least one child, so the first call on an
	/// empty grid skips RemoveList. The tab type comes from both the list mode and the selected
	/// show type.
	/// </summary>
	public void ShowList(ListMode _listMode, CardTableShowType _ShowType, CardTableShowType _selectShowType)
	{
		if (this.optionGrid.transform.childCount > 0)
		{
			this.RemoveList();
		}
		// Stored on the instance because RemoveList(CardTableShowType) later reuses it instead of
		// taking a mode argument.
		this.listMode = _listMode;
        
		this.UpdateSelectionBoxStatus(this.listMode, _ShowType, _selectShowType);
		global::PanelSortCard.ItemInUseSortType tabType = this.GetTabType(this.listMode, _selectShowType);
		this.CreateList(tabType);
	}

	/// <summary>
	/// Builds 28 pooled rows, keyed by the SortType values 1 through 28 in pooledOptionRows. Both
	/// checkboxes on every row get the pool's transform as their radio-button root.
	/// </summary>
	private void CreateListName()
	{
		for (int i = 1; i < 29; i++)
		{
			GameObject gameObject = OneSortCardOption.CreateNew(this.optionPool);
			this.pooledOptionRows.Add((SortType)i, gameObject);
			OneSortCardOption component = gameObject.GetComponent<OneSortCardOption>();
			component.ChangeSortType((SortType)i);
			component.checkBoxOne.radioButtonRoot = this.optionPool.transform;
			component.checkBoxTwo.radioButtonRoot = this.optionPool.transform;
		}
	}

	/// <summary>
	/// Unlike ShowList, this clears old options only when the grid has more than one child, and it
	/// uses the Change* helpers instead of the Update/Create ones.
	/// </summary>
	public void ChangeList(ListMode _listMode, CardTableShowType _ShowType, CardTableShowType _selectShowType)
	{
		if (this.optionGrid.transform.childCount > 1)
		{
			this.RemoveOptionList();
		}
		this.listMode = _listMode;
        
		this.ChangeSelectionBoxStatus(this.listMode, _ShowType, _selectShowType);
		global::PanelSortCard.ItemInUseSortType tabType = this.GetChangeTabType(this.listMode, _selectShowType);
		this.ChangeOptionList(tabType);
	}

	/// <summary>
	/// The sort-type event is removed before the rows are detached. DetachChildren only unparents
	/// the rows, it does not destroy them. Reposition then lays out the now-empty grid before the
	/// pool is hidden.
	/// </summary>
	private void ClosePanel()
	{
		this.RemoveSortTypeEvent();
		this.optionGrid.transform.DetachChildren();
		this.optionUIGrid.Reposition();
		this.optionPool.SetActive(false);
	}

	/// <summary>
	/// Same flow as ShowList, except existing rows go through RefreshListAction instead of
	/// RemoveList.
	/// </summary>
	public void RefreshList(ListMode _listMode, CardTableShowType _ShowType, CardTableShowType _selectShowType)
	{
		if (this.optionGrid.transform.childCount > 0)
		{
			this.RefreshListAction();
		}
		this.listMode = _listMode;
        
		this.UpdateSelectionBoxStatus(this.listMode, _ShowType, _selectShowType);
		global::PanelSortCard.ItemInUseSortType tabType = this.GetTabType(this.listMode, _selectShowType);
		this.CreateList(tabType);
	}

	/// <summary>
	/// Keys run from 0 to 27, one lower than CreateListName's 1 to 28. Rows come from
	/// CreateNewItemCollection and are set with SetSortType.
	/// </summary>
	private void CreateListNameAgeinForItem()
	{
		for (int i = 0; i < 28; i++)
		{
			GameObject gameObject = OneSortCardOption.CreateNewItemCollection(this.optionPool);
			this.pooledOptionRows.Add((SortType)i, gameObject);
			OneSortCardOption component = gameObject.GetComponent<OneSortCardOption>();
			component.SetSortType((SortType)i);
			component.checkBoxOne.radioButtonRoot = this.optionPool.transform;
			component.checkBoxTwo.radioButtonRoot = this.optionPool.transform;
		}
	}

	/// <summary>
	/// Picks enable and check states for the general and equipment selection boxes, then tints
	/// their backgrounds to match.
	/// </summary>
	private void RefreshSelectionBoxStatus(ListMode _listMode, CardTableShowType _ShowType, CardTableShowType _selectShowType)
	{
		// In this branch both boxes are made unclickable and their checked state mirrors the
		// selection. For example, _selectShowType == SHOW_TYPE_ALL checks the equipment box and
		// leaves the general box unchecked.
		if (_listMode == (ListMode)8 || _listMode == ListMode.INTENSIFY || (_listMode == ListMode.FORMATION && (int)_ShowType == 0))
		{
			this.objectGeneralSelection.GetComponent<BoxCollider>().enabled = false;
			this.objectEquipmentSelection.GetComponent<BoxCollider>().enabled = false;
			this.objectEquipmentSelection.GetComponent<UICheckbox>().isChecked = (_selectShowType == CardTableShowType.SHOW_TYPE_ALL);
			this.objectGeneralSelection.GetComponent<UICheckbox>().isChecked = (_selectShowType == CardTableShowType.SHOW_TYPE_CHAR_ALL);
			this.objectEquipmentSelection.GetComponent<CheckBoxShowTypeSelection>().showType = CardTableShowType.SHOW_TYPE_ITEM_ALL;
			this.objectGeneralSelection.GetComponent<CheckBoxShowTypeSelection>().showType = (CardTableShowType)7;
		}
		else if (_ShowType == CardTableShowType.SHOW_TYPE_ITEM_ALL || _ShowType == CardTableShowType.SHOW_TYPE_ALL)
		{
			this.objectGeneralSelection.GetComponent<BoxCollider>().enabled = false;
			this.objectEquipmentSelection.GetComponent<BoxCollider>().enabled = true;
			this.objectEquipmentSelection.GetComponent<UICheckbox>().isChecked = true;
			this.objectGeneralSelection.GetComponent<UICheckbox>().isChecked = false;
		}
		else if (_ShowType == CardTableShowType.SHOW_TYPE_ITEM_ALL || _ShowType == CardTableShowType.SHOW_TYPE_ALL)
		{
			this.objectGeneralSelection.GetComponent<BoxCollider>().enabled = false;
			this.objectEquipmentSelection.GetComponent<BoxCollider>().enabled = true;
			this.objectEquipmentSelection.GetComponent<UICheckbox>().isChecked = true;
			this.objectGeneralSelection.GetComponent<UICheckbox>().isChecked = true;
		}
		// The tint is read back from the collider state, so it reflects whichever branch ran. If
		// no branch matched, it reflects the collider state left by an earlier call.
		if (this.objectGeneralSelection.GetComponent<BoxCollider>().enabled)
		{
			this.spriteGeneralSelectionBG.color = Color.white;
		}
		else
		{
			this.spriteGeneralSelectionBG.color = Color.gray;
		}
		if (this.objectEquipmentSelection.GetComponent<BoxCollider>().enabled)
		{
			this.spriteEquipmentSelectionBG.color = Color.white;
		}
		else
		{
			this.spriteEquipmentSelectionBG.color = Color.gray;
		}
	}

	/// <summary>
	/// Rebuilds the table that maps each tab type to its ordered list of sort types. It is cleared
	/// first so that a repeated call starts from an empty table.
	/// </summary>
	private void CreateOptionCondition()
	{
		this.sortModeOptions.Clear();
		List<SortType> list = new List<SortType>();
		list.Add(SortType.IN_USE_CARD);
		list.Add(SortType.IN_USE_CARD);
		list.Add(SortType.IN_USE_CARD);
		list.Add(SortType.ITEM_TREA);
		list.Add(SortType.IN_USE_CARD);
		list.Add(SortType.CARD_ID);
		list.Add(SortType.IN_USE_CARD);
		list.Add(SortType.GENERAL_FORCE);
		list.Add(SortType.GENERAL_INFANTRY);
		list.Add(SortType.GENERAL_FORCE);
		list.Add((SortType)(-86));
		list.Add((SortType)(-107));
		list.Add((SortType)(-19));
		list.Add(SortType.GENERAL_FORCE_SILIANG);
		list.Add((SortType)(-88));
		list.Add((SortType)(-12));
		list.Add(SortType.GENERAL_INTELLIGENCE);
		list.Add((SortType)(-37));
		list.Add(SortType.ITEM_DEF);
		list.Add((SortType)106);
		list.Add((SortType)(-2));
		// The same list instance is stored under two keys, so changing the list through one key
		// also changes what the other key returns.
		this.sortModeOptions.Add(global::PanelSortCard.ItemInUseSortType.ITEM_INTENSIFY, list);
		this.sortModeOptions.Add((global::PanelSortCard.ItemInUseSortType)8, list);
		List<SortType> list2 = new List<SortType>();
		list2.Add(SortType.CARD_RECEIVE_TIME);
		list2.Add(SortType.IN_USE_CARD);
		list2.Add(SortType.GENERAL_INFANTRY);
		list2.Add((SortType)(-3));
		list2.Add(SortType.CARD_RECEIVE_TIME);
		list2.Add(SortType.CARD_ID);
		list2.Add(SortType.IN_USE_CARD);
		list2.Add(SortType.IN_USE_CARD);
		list2.Add(SortType.GENERAL_FORCE);
		list2.Add(SortType.GENERAL_INFANTRY);
		list2.Add((SortType)83);
		list2.Add(SortType.GENERAL_CLASS_BAWANG);
		list2.Add(SortType.GENERAL_FORCE_CAOCAO);
		list2.Add((SortType)(-119));
		list2.Add((SortType)(-96));
		list2.Add(SortType.CARD_PRECIOUSNESS);
		list2.Add(SortType.SR_CARD);
		list2.Add((SortType)115);
		list2.Add(SortType.GENERAL_CLASS_MENGJIANG);
		list2.Add((SortType)(-42));
		list2.Add((SortType)(-61));
		this.sortModeOptions.Add((global::PanelSortCard.ItemInUseSortType)8, list2);
		List<SortType> list3 = new List<SortType>();
		list3.Add(SortType.IN_USE_CARD);
		list3.Add(SortType.GENERAL_INTELLIGENCE);
		list3.Add(SortType.IN_USE_CARD);
		list3.Add(SortType.GENERAL_FORCE);
		list3.Add(SortType.CARD_RECEIVE_TIME);
		list3.Add(SortType.CARD_LEVEL);
		list3.Add((SortType)(-113));
		list3.Add((SortType)(-121));
		list3.Add((SortType)113);
		list3.Add((SortType)99);
		this.sortModeOptions.Add(global::PanelSortCard.ItemInUseSortType.ITEM_COLLECTION, list3);
		List<SortType> list4 = new List<SortType>();
		list4.Add(SortType.IN_USE_CARD);
		list4.Add(SortType.IN_USE_CARD);
		list4.Add(SortType.IN_USE_CARD);
		list4.Add(SortType.CARD_LEVEL);
		list4.Add(SortType.CARD_ID);
		list4.Add((SortType)123);
		list4.Add((SortType)(-107));
		list4.Add((SortType)(-76));
		list4.Add(SortType.S_CARD);
		// list4 is shared by the ITEM_INTENSIFY and STORAGE entries in the same way.
		this.sortModeOptions.Add(global::PanelSortCard.ItemInUseSortType.ITEM_INTENSIFY, list4);
		this.sortModeOptions.Add(global::PanelSortCard.ItemInUseSortType.STORAGE, list4);
		List<SortType> list5 = new List<SortType>();
		list5.Add(SortType.IN_USE_CARD);
		list5.Add(SortType.CARD_RECEIVE_TIME);
		list5.Add(SortType.CARD_RECEIVE_TIME);
		list5.Add(SortType.GENERAL_INTELLIGENCE);
		list5.Add(SortType.CARD_LEVEL);
		this.sortModeOptions.Add(global::PanelSortCard.ItemInUseSortType.ITEM_INTENSIFY, list5);
		List<SortType> list6 = new List<SortType>();
		list6.Add(SortType.CARD_LEVEL);
		list6.Add(SortType.CARD_PRECIOUSNESS);
		list6.Add((SortType)(-17));
		list6.Add((SortType)(-107));
		list6.Add((SortType)(-126));
		list6.Add((SortType)60);
		this.sortModeOptions.Add(global::PanelSortCard.ItemInUseSortType.ITEM_FORMATION, list6);
	}

	/// <summary>
	/// Clears rows only when the grid holds more than one child. It then maps the stored listMode
	/// and the given show type to a tab type and removes that tab's option names.
	/// </summary>
	public void RemoveList(CardTableShowType _ShowType)
	{
		if (this.optionGrid.transform.childCount > 1)
		{
			this.RemoveListAction();
		}
		global::PanelSortCard.ItemInUseSortType tabType = this.ChangeIDToPanelType(this.listMode, _ShowType);
		this.RemoveListOptionName(tabType);
	}
}
