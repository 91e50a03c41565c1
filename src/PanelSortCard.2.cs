/*
 * Builds the card list's sort-option menu and fills it to match the list's current mode. Awake
 * fills the option list of each sort mode, then makes one inactive row per distinct option under
 * the pool object. Each time the menu is enabled, it reads the card list's mode and display type
 * and starts a slide. It returns the shown rows to the pool, picks a sort mode with getSortMode
 * and moves that mode's rows into the grid in list order. Each row GameObject sits in exactly one
 * of pooledOptionRows and shownOptionRows, so the Add calls never meet a duplicate key.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PanelSortCard : MonoBehaviour
{
	// The menu's widgets, set in the scene.
	public GameObject optionGrid, optionPool, blockerPanel, tweenPanel, blackPanel;
	public UIGrid optionUIGrid;
	public UIDraggablePanel optionDrag;
	public UILabel labelHeader, labelSelectTypeHeader, labelPartnerHeader, labelItemHeader;
	/// <summary>
	/// Mode last given by the card list; it is stored before the slide step and passed on to
	/// getSortMode.
	/// </summary>
	ACTIVE_PANEL_MODE listMode;
	/// <summary>
	/// Grid position taken in initPanel; fillWithSortOptions puts the grid back to this y, so each
	/// refill starts from the same vertical offset wherever the grid was left.
	/// </summary>
	Vector3 origGridPos;

	// The options of each sort mode, the option rows not shown (the pool) and those shown, and
	// the slide state.
	Dictionary<SORT_TYPE_MODE, List<SORT_OPTION_TYPE>> sortModeOptions = new Dictionary<SORT_TYPE_MODE, List<SORT_OPTION_TYPE>>();
	Dictionary<SORT_OPTION_TYPE, GameObject> pooledOptionRows = new Dictionary<SORT_OPTION_TYPE, GameObject>();
	Dictionary<SORT_OPTION_TYPE, GameObject> shownOptionRows = new Dictionary<SORT_OPTION_TYPE, GameObject>();
	/// <summary>
	/// moveMenuOnScreen sets only movingOnScreen, while updateSortMenuForStorage sets both flags.
	/// </summary>
	bool movingOnScreen, movingOffScreen;
	float slidePosition;

	public enum SORT_TYPE_MODE
	{
		FORMATION,
		INTENSIFY,
		STORAGE,
		COLLECTION,
		ITEM_INTENSIFY,
		ITEM_STORAGE,
		ITEM_FORMATION,
		ITEM_COLLECTION,
		ARMY_FORMATION
	}

	void Awake()
	{
		initPanel();
	}

	// Opened from the card list, the menu shows the options of the list's mode.
	void OnEnable()
	{
		// listMode and displayType are ints cast to this class's enums. displayType is passed as
		// both the sort and the owner type, so it is what getSortMode chooses by.
		PanelMenuCardList list = Main.gUIManager.cardListPanel;
		if (list.listMode == (int)ACTIVE_PANEL_MODE.STORAGE)
		{
			// The storage path differs only in its slide step, which uses the values of
			// updateSortMenuForStorage.
			setListModeForStorage((ACTIVE_PANEL_MODE)list.listMode, (STORAGE_SHOW_TYPE)list.displayType, (STORAGE_SHOW_TYPE)list.displayType);
		}
		else
		{
			setListMode((ACTIVE_PANEL_MODE)list.listMode, (STORAGE_SHOW_TYPE)list.displayType, (STORAGE_SHOW_TYPE)list.displayType);
		}
	}

	// The steps that the menu's methods call with the list's modes.
	void moveMenuOnScreen(ACTIVE_PANEL_MODE mode, STORAGE_SHOW_TYPE sort, STORAGE_SHOW_TYPE owner) { moveMenuOnScreen(); }
	/// <summary>
	/// Both overloads ignore their arguments and call the parameterless method.
	/// </summary>
	void updateSortMenuForStorage(ACTIVE_PANEL_MODE mode, STORAGE_SHOW_TYPE sort, STORAGE_SHOW_TYPE owner) { updateSortMenuForStorage(); }

	// The shown options go back to the pool.
	void returnShownOptionsToPool()
	{
		foreach (KeyValuePair<SORT_OPTION_TYPE, GameObject> option in shownOptionRows)
		{
			option.Value.SetActive(false);
			option.Value.transform.parent = optionPool.transform;
			// Add throws if the key is already pooled, so a row must never be in both
			// dictionaries.
			pooledOptionRows.Add(option.Key, option.Value);
		}
		// Cleared after the loop, because changing a dictionary during its foreach throws.
		shownOptionRows.Clear();
	}

	// One option row for each option that a mode lists, kept in the pool; then the headers.
	void createOptionRows()
	{
		foreach (List<SORT_OPTION_TYPE> options in sortModeOptions.Values)
		{
			foreach (SORT_OPTION_TYPE option in options)
			{
				// Most options recur across modes, and some modes share one list, so this check
				// gives each option one row. CARD_ID, for example, is in all six lists but gets a
				// single row.
				if (!pooledOptionRows.ContainsKey(option))
				{
					GameObject row = OneSortCardOption.CreateAlternate(optionPool);
					row.GetComponent<OneSortCardOption>().SetOption(option);
					row.SetActive(false);
					pooledOptionRows.Add(option, row);
				}
			}
		}
		updateLabelText();
	}

	private void makeMainLists()
	{
		// Cleared first so that a repeated call does not throw on Add of existing keys.
		sortModeOptions.Clear();
		List<SORT_OPTION_TYPE> list = new List<SORT_OPTION_TYPE>();
		list.Add(SORT_OPTION_TYPE.IN_USE_CARD);
		list.Add(SORT_OPTION_TYPE.CARD_RECEIVE_TIME);
		list.Add(SORT_OPTION_TYPE.CARD_ID);
		list.Add(SORT_OPTION_TYPE.CARD_REIN_NUM);
		list.Add(SORT_OPTION_TYPE.CARD_PRECIOUSNESS);
		list.Add(SORT_OPTION_TYPE.CARD_LEVEL);
		list.Add(SORT_OPTION_TYPE.GENERAL_FORCE);
		list.Add(SORT_OPTION_TYPE.GENERAL_INTELLIGENCE);
		list.Add(SORT_OPTION_TYPE.GENERAL_ARMY_SIZE);
		list.Add(SORT_OPTION_TYPE.GENERAL_INFANTRY);
		list.Add(SORT_OPTION_TYPE.GENERAL_PIKEMAN);
		list.Add(SORT_OPTION_TYPE.GENERAL_CAVALRY);
		list.Add(SORT_OPTION_TYPE.GENERAL_ARCHER);
		list.Add(SORT_OPTION_TYPE.SR_CARD);
		list.Add(SORT_OPTION_TYPE.SS_CARD);
		list.Add(SORT_OPTION_TYPE.S_CARD);
		list.Add(SORT_OPTION_TYPE.A_CARD);
		list.Add(SORT_OPTION_TYPE.B_CARD);
		list.Add(SORT_OPTION_TYPE.C_CARD);
		list.Add(SORT_OPTION_TYPE.D_CARD);
		list.Add(SORT_OPTION_TYPE.ARMY_GRADE);
		// FORMATION and INTENSIFY refer to the same list object, so a change to one shows in both.
		// STORAGE gets its own list with the same 21 entries.
		this.sortModeOptions.Add(PanelSortCard.SORT_TYPE_MODE.FORMATION, list);
		this.sortModeOptions.Add(PanelSortCard.SORT_TYPE_MODE.INTENSIFY, list);
		List<SORT_OPTION_TYPE> list2 = new List<SORT_OPTION_TYPE>();
		list2.Add(SORT_OPTION_TYPE.IN_USE_CARD);
		list2.Add(SORT_OPTION_TYPE.CARD_RECEIVE_TIME);
		list2.Add(SORT_OPTION_TYPE.CARD_ID);
		list2.Add(SORT_OPTION_TYPE.CARD_REIN_NUM);
		list2.Add(SORT_OPTION_TYPE.CARD_PRECIOUSNESS);
		list2.Add(SORT_OPTION_TYPE.CARD_LEVEL);
		list2.Add(SORT_OPTION_TYPE.GENERAL_FORCE);
		list2.Add(SORT_OPTION_TYPE.GENERAL_INTELLIGENCE);
		list2.Add(SORT_OPTION_TYPE.GENERAL_ARMY_SIZE);
		list2.Add(SORT_OPTION_TYPE.GENERAL_INFANTRY);
		list2.Add(SORT_OPTION_TYPE.GENERAL_PIKEMAN);
		list2.Add(SORT_OPTION_TYPE.GENERAL_CAVALRY);
		list2.Add(SORT_OPTION_TYPE.GENERAL_ARCHER);
		list2.Add(SORT_OPTION_TYPE.SR_CARD);
		list2.Add(SORT_OPTION_TYPE.SS_CARD);
		list2.Add(SORT_OPTION_TYPE.S_CARD);
		list2.Add(SORT_OPTION_TYPE.A_CARD);
		list2.Add(SORT_OPTION_TYPE.B_CARD);
		list2.Add(SORT_OPTION_TYPE.C_CARD);
		list2.Add(SORT_OPTION_TYPE.D_CARD);
		list2.Add(SORT_OPTION_TYPE.ARMY_GRADE);
		this.sortModeOptions.Add(PanelSortCard.SORT_TYPE_MODE.STORAGE, list2);
		List<SORT_OPTION_TYPE> list3 = new List<SORT_OPTION_TYPE>();
		list3.Add(SORT_OPTION_TYPE.CARD_ID);
		list3.Add(SORT_OPTION_TYPE.CARD_PRECIOUSNESS);
		list3.Add(SORT_OPTION_TYPE.GENERAL_FORCE);
		list3.Add(SORT_OPTION_TYPE.GENERAL_INTELLIGENCE);
		list3.Add(SORT_OPTION_TYPE.GENERAL_ARMY_SIZE);
		list3.Add(SORT_OPTION_TYPE.GENERAL_INFANTRY);
		list3.Add(SORT_OPTION_TYPE.GENERAL_PIKEMAN);
		list3.Add(SORT_OPTION_TYPE.GENERAL_CAVALRY);
		list3.Add(SORT_OPTION_TYPE.GENERAL_ARCHER);
		list3.Add(SORT_OPTION_TYPE.ARMY_GRADE);
		this.sortModeOptions.Add(PanelSortCard.SORT_TYPE_MODE.COLLECTION, list3);
		List<SORT_OPTION_TYPE> list4 = new List<SORT_OPTION_TYPE>();
		list4.Add(SORT_OPTION_TYPE.IN_USE_CARD);
		list4.Add(SORT_OPTION_TYPE.CARD_RECEIVE_TIME);
		list4.Add(SORT_OPTION_TYPE.CARD_ID);
		list4.Add(SORT_OPTION_TYPE.CARD_PRECIOUSNESS);
		list4.Add(SORT_OPTION_TYPE.CARD_LEVEL);
		list4.Add(SORT_OPTION_TYPE.ITEM_ATK);
		list4.Add(SORT_OPTION_TYPE.ITEM_DEF);
		list4.Add(SORT_OPTION_TYPE.ITEM_SPEC);
		list4.Add(SORT_OPTION_TYPE.ITEM_TREA);
		// ITEM_INTENSIFY and ITEM_STORAGE share list4 in the same way. ARMY_FORMATION gets no
		// entry in this method.
		this.sortModeOptions.Add(PanelSortCard.SORT_TYPE_MODE.ITEM_INTENSIFY, list4);
		this.sortModeOptions.Add(PanelSortCard.SORT_TYPE_MODE.ITEM_STORAGE, list4);
		List<SORT_OPTION_TYPE> list5 = new List<SORT_OPTION_TYPE>();
		list5.Add(SORT_OPTION_TYPE.IN_USE_CARD);
		list5.Add(SORT_OPTION_TYPE.CARD_RECEIVE_TIME);
		list5.Add(SORT_OPTION_TYPE.CARD_ID);
		list5.Add(SORT_OPTION_TYPE.CARD_PRECIOUSNESS);
		list5.Add(SORT_OPTION_TYPE.CARD_LEVEL);
		this.sortModeOptions.Add(PanelSortCard.SORT_TYPE_MODE.ITEM_FORMATION, list5);
		List<SORT_OPTION_TYPE> list6 = new List<SORT_OPTION_TYPE>();
		list6.Add(SORT_OPTION_TYPE.CARD_ID);
		list6.Add(SORT_OPTION_TYPE.CARD_PRECIOUSNESS);
		list6.Add(SORT_OPTION_TYPE.ITEM_ATK);
		list6.Add(SORT_OPTION_TYPE.ITEM_DEF);
		list6.Add(SORT_OPTION_TYPE.ITEM_SPEC);
		list6.Add(SORT_OPTION_TYPE.ITEM_TREA);
		this.sortModeOptions.Add(PanelSortCard.SORT_TYPE_MODE.ITEM_COLLECTION, list6);
	}

	public void moveMenuOnScreen()
	{
		movingOnScreen = true;
		slidePosition = 89f;
		blockerPanel.SetActive(false);
	}

	public void setListMode(ACTIVE_PANEL_MODE nextMode, STORAGE_SHOW_TYPE useSortType, STORAGE_SHOW_TYPE useOwnerType)
	{
		// The clear step runs only when the grid holds two or more children.
		if (optionGrid.transform.childCount > 1)
		{
			removeAllSortCardOptions();
		}
		listMode = nextMode;
		// The slide starts before the rows are filled.
		moveMenuOnScreen(listMode, useSortType, useOwnerType);
		// The owner type, not the sort type, selects the mode.
		PanelSortCard.SORT_TYPE_MODE sortMode = getSortMode(listMode, useOwnerType);
		fillWithSortOptions(sortMode);
	}

	private void removeAllSortCardOptions()
	{
		returnShownOptionsToPool();
		// Unparents whatever is still under the grid after the shown rows have moved to the pool.
		optionGrid.transform.DetachChildren();
		optionUIGrid.Reposition();
		// The pool is turned back on here; moveMenuOffScreen turns it off.
		optionPool.SetActive(true);
	}

	private void fillWithSortOptions(PanelSortCard.SORT_TYPE_MODE sortMode)
	{
		List<SORT_OPTION_TYPE> value = null;
		// A mode without an entry leaves value null, so no rows move and only the grid position is
		// reset.
		sortModeOptions.TryGetValue(sortMode, out value);
		if (value != null)
		{
			for (int i = 0; i < value.Count; i++)
			{
				GameObject go = null;
				// An option that is already shown is not in the pool, so go is null and the row is
				// skipped instead of being added twice.
				pooledOptionRows.TryGetValue(value[i], out go);
				if (!(go == null))
				{
					shownOptionRows.Add(value[i], go);
					// Removing the row from the pool keeps each row in one dictionary only.
					pooledOptionRows.Remove(value[i]);
					go.transform.parent = optionGrid.transform;
					go.SetActive(true);
					go.GetComponent<UIDragPanelContents>().draggablePanel = optionDrag;
					OneSortCardOption component = go.GetComponent<OneSortCardOption>();
					// Giving both check boxes of every shown row the grid as their radio root
					// groups them all into one radio set, as NGUI does for a shared root.
					component.checkBoxOne.radioButtonRoot = optionGrid.transform;
					component.checkBoxTwo.radioButtonRoot = optionGrid.transform;
				}
			}
		}
		Vector3 position = optionGrid.transform.position;
		// Only y is reset; x and z keep their current values.
		optionGrid.transform.position = new Vector3(position.x, origGridPos.y, position.z);
		// Lays out the rows after they have been reparented.
		optionUIGrid.Reposition();
	}

	public void moveMenuOffScreen()
	{
		movingOffScreen = true;
		optionPool.SetActive(false);
		// Plays the slide and fade tweens forward, and then the blocker covers the screen.
		tweenPanel.GetComponent<TweenPosition>().Play(true);
		blackPanel.GetComponent<TweenAlpha>().Play(true);
		blockerPanel.SetActive(true);
	}

	private void updateLabelText()
	{
		// Each header gets its text looked up by key in the global text table. This runs once,
		// from createOptionRows at init.
		labelHeader.text = Main.gGlobal.texts.GetText("ChainTeamEnemy_Point");
		labelSelectTypeHeader.text = Main.gGlobal.texts.GetText("MSG_TRAIN_HOUSE_SHORTEN_TRAIN_ERROR_");
		labelPartnerHeader.text = Main.gGlobal.texts.GetText("buff019_p");
		labelItemHeader.text = Main.gGlobal.texts.GetText("Challenge_Condition{0:00}");
	}

	private void updateSortMenuForStorage()
	{
		movingOnScreen = true;
		movingOffScreen = true;
		slidePosition = 1933f;
		blockerPanel.SetActive(false);
	}

	private void initPanel()
	{
		// The position is taken before any rows are placed in the grid.
		origGridPos = optionGrid.transform.position;
		makeMainLists();
		createOptionRows();
	}

	public void setListModeForStorage(ACTIVE_PANEL_MODE nextMode, STORAGE_SHOW_TYPE useSortType, STORAGE_SHOW_TYPE useOwnerType)
	{
		if (optionGrid.transform.childCount > 1)
		{
			removeAllSortCardOptions();
		}
		listMode = nextMode;
		updateSortMenuForStorage(listMode, useSortType, useOwnerType);
		PanelSortCard.SORT_TYPE_MODE sortMode = getSortMode(listMode, useOwnerType);
		fillWithSortOptions(sortMode);
	}

	private PanelSortCard.SORT_TYPE_MODE getSortMode(ACTIVE_PANEL_MODE nextMode, STORAGE_SHOW_TYPE useOwnerType)
	{
		// The first test adds nothing to the second: flag is true exactly when the owner type is
		// SHOW_TYPE_ITEM_ASSETS_ONLY.
		bool flag = useOwnerType != STORAGE_SHOW_TYPE.SHOW_TYPE_ALL && useOwnerType == STORAGE_SHOW_TYPE.SHOW_TYPE_ITEM_ASSETS_ONLY;
		// The result is one of five modes. For example, ARMY_FORMATION with item assets only gives
		// ITEM_INTENSIFY, and with any other owner type gives ARMY_FORMATION.
		if (nextMode == ACTIVE_PANEL_MODE.ARMY_FORMATION)
		{
			if (!flag)
			{
				return PanelSortCard.SORT_TYPE_MODE.ARMY_FORMATION;
			}
			return PanelSortCard.SORT_TYPE_MODE.ITEM_INTENSIFY;
		}
		else
		{
			// INTENSIFY and ENCHANT share one rule: item assets only gives ITEM_INTENSIFY,
			// otherwise ITEM_COLLECTION.
			if (nextMode == ACTIVE_PANEL_MODE.INTENSIFY || nextMode == ACTIVE_PANEL_MODE.ENCHANT)
			{
				if (!flag)
				{
					return PanelSortCard.SORT_TYPE_MODE.ITEM_COLLECTION;
				}
				return PanelSortCard.SORT_TYPE_MODE.ITEM_INTENSIFY;
			}
			else if (nextMode == ACTIVE_PANEL_MODE.INTENSIFYBREAKTHROUGH)
			{
				if (!flag)
				{
					return PanelSortCard.SORT_TYPE_MODE.ITEM_INTENSIFY;
				}
				return PanelSortCard.SORT_TYPE_MODE.INTENSIFY;
			}
			else
			{
				// Every other mode lands here, including STORAGE when it comes from OnEnable.
				if (!flag)
				{
					return PanelSortCard.SORT_TYPE_MODE.ITEM_COLLECTION;
				}
				return PanelSortCard.SORT_TYPE_MODE.ITEM_FORMATION;
			}
		}
	}
}
