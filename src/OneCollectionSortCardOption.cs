/*
 * Configures a sort-option row with two selections and two check boxes. SetSortOption and
 * ApplySortOption each build a label key from the enum's integer value and pass the same enum
 * value to both selections. Each then checks its own list of values to choose the sort types and
 * button labels. Three methods set the two check boxes, each clearing both boxes' radioButtonRoot
 * before setting their checked states. The static Create methods load a prefab from Resources,
 * instantiate it, reparent it under the given object and then set a fixed local position and
 * scale.
 */
using UnityEngine;

public partial class OneCollectionSortCardOption : MonoBehaviour
{
	/// <summary>
	/// Both selections get the enum before the branch, so sortType is the only thing that differs
	/// between the two paths.
	/// </summary>
	public void SetSortOption(SortCardOption sortOption)
	{
		// The enum plus 1 is still the enum type, so the cast yields its integer plus one; a value
		// whose integer is 3 produces the key suffix "4".
		int num = (int)(sortOption + 1);
		labelOptionName.text = Main.gGlobal.globalParam.label.GetString("MSG_CARD_DETAIL_ADD_ATTRI_RESET" + num.ToString());
		selectionOne.sortOption = sortOption;
		selectionTwo.sortOption = sortOption;
		// In the first branch only selectionOne's sortType and labelButtonOne are set, so
		// selectionTwo.sortType and labelButtonTwo keep whatever an earlier call left in them.
		if (sortOption == SortCardOption.GENERAL_FORCE || sortOption == SortCardOption.GENERAL_GLORY || sortOption == SortCardOption.GENERAL_GOVERNING || sortOption == SortCardOption.GENERAL_CHARM || sortOption == SortCardOption.ITEM_SPEC || sortOption == SortCardOption.GENERAL_FORCE_BAWANG || sortOption == SortCardOption.STAR || sortOption == SortCardOption.GENERAL_ARMY_SIZE || sortOption == SortCardOption.A_CARD || sortOption == SortCardOption.ITEM_GOOD || sortOption == SortCardOption.GENERAL_CLASS_GUNSHOU || sortOption == SortCardOption.GENERAL_CLASS_FOUR || sortOption == SortCardOption.GENERAL_CLASS_PIECE || sortOption == SortCardOption.ARMY_GRADE || sortOption == SortCardOption.GENERAL_CLASS_BOLI || sortOption == SortCardOption.GENERAL_CLASS_BADO || sortOption == SortCardOption.GENERAL_CLASS_MOVE || sortOption == SortCardOption.GENERAL_CLASS_RIZHAO || sortOption == SortCardOption.GENERAL_CLASS_TIEQI || sortOption == SortCardOption.GENERAL_CLASS_JINGYING || sortOption == SortCardOption.GENERAL_CLASS_YISHI || sortOption == SortCardOption.GENERAL_CLASS_NONE || sortOption == SortCardOption.ITEM_PARCEL || sortOption == SortCardOption.GENERAL_CHARM || sortOption == SortCardOption.GENERAL_CLASS_SHETUAN || sortOption == SortCardOption.GENERAL_CLASS_SHETUAN || sortOption == SortCardOption.GENERAL_CLASS_MAGMAN || sortOption == SortCardOption.GENERAL_CLASS_SHMAN || sortOption == SortCardOption.GENERAL_CLASS_GODFIGHTER || sortOption == SortCardOption.GENERAL_CLASS_ZHANSHEN || sortOption == SortCardOption.GENERAL_CLASS_MAQ || sortOption == SortCardOption.GENERAL_DUNGEON_CLEAR || sortOption == SortCardOption.GENERAL_DUNGEON_COMPLETE || sortOption == SortCardOption.GENERAL_DUNGEON_PROGRESS || sortOption == SortCardOption.GENERAL_POLITICS || sortOption == SortCardOption.GENERAL_LEADERSHIP || sortOption == SortCardOption.GENERAL_CLASS_HUWEI || sortOption == SortCardOption.GENERAL_CLASS_LIANGSHI)
		{
			selectionOne.sortType = Sortable.ONLY;
			labelButtonOne.text = Main.gGlobal.globalParam.label.GetHeaderString("MSG_DUNGEON_COMPLETE_HEADER");
			// CheckBoxTwo is activated in this branch, whereas the matching branch of
			// ApplySortOption deactivates it.
			CheckBoxTwo.SetActive(true);
		}
		else
		{
			// For any value not listed, both selections get a sort type and both button labels are
			// set.
			selectionOne.sortType = Sortable.SECOND;
			labelButtonOne.text = Main.gGlobal.globalParam.label.GetButtonString("af_content_id");
			selectionTwo.sortType = Sortable.FIRST;
			labelButtonTwo.text = Main.gGlobal.globalParam.label.GetFrameString("item_frame");
		}
	}

	private void InitOptionView()
	{
	}

	private void UpdateOptionView()
	{
	}

	/// <summary>
	/// Clears radioButtonRoot on both boxes first and then sets the checked states directly,
	/// leaving the second box checked and the first unchecked. ResetToSecond has the same body.
	/// </summary>
	public void SelectSecond()
	{
		checkBoxOne.radioButtonRoot = null;
		checkBoxTwo.radioButtonRoot = null;
		checkBoxOne.isChecked = false;
		checkBoxTwo.isChecked = true;
	}

	/// <summary>
	/// Instantiate gets a world position, but the reparenting and localPosition below replace that
	/// placement. If the prefab does not load, the as-cast gives null and Instantiate rejects it.
	/// </summary>
	public static GameObject CreateResultPanel(GameObject parent)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("MSG_PVP_RESULT_10") as GameObject, new Vector3(640f, 1616f, 1898f), UnityEngine.Quaternion.identity);
		// The parent setter keeps the world position, so the next line is what places the object
		// relative to the parent.
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new UnityEngine.Vector3(296f, 401f, 784f);
		// Scale is set after reparenting so that it is measured in the parent's space.
		gameObject.transform.localScale = new UnityEngine.Vector3(1760f, 1558f, 196f);
		return gameObject;
	}

	private void ClearOptionView()
	{
	}

	/// <summary>
	/// Same steps as SelectSecond, so after either call the second box is the checked one.
	/// </summary>
	public void ResetToSecond()
	{
		checkBoxOne.radioButtonRoot = null;
		checkBoxTwo.radioButtonRoot = null;
		checkBoxOne.isChecked = false;
		checkBoxTwo.isChecked = true;
	}

	/// <summary>
	/// Follows the same load, instantiate, reparent and local-placement steps as CreateResultPanel,
	/// with its own prefab name and vectors.
	/// </summary>
	public static GameObject CreateEndDayPanel(GameObject parent)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("CommissionChapter_EndDay") as GameObject, new Vector3(168f, 1354f, 1917f), UnityEngine.Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new UnityEngine.Vector3(1026f, 197f, 1718f);
		gameObject.transform.localScale = new UnityEngine.Vector3(155f, 1833f, 522f);
		return gameObject;
	}

	/// <summary>
	/// Same pattern as the other factories. The returned object is already a child of parent, so
	/// the caller only needs to keep the reference.
	/// </summary>
	public static GameObject CreateBuyItemPanel(GameObject parent)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("MSG_COPPER_PAGE_BUY_ITEM_CD") as GameObject, new UnityEngine.Vector3(420f, 1785f, 26f), UnityEngine.Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new UnityEngine.Vector3(1700f, 921f, 261f);
		gameObject.transform.localScale = new UnityEngine.Vector3(221f, 177f, 593f);
		return gameObject;
	}

	/// <summary>
	/// Unlike the two methods above, this leaves both boxes unchecked.
	/// </summary>
	public void ClearSelection()
	{
		checkBoxOne.radioButtonRoot = null;
		checkBoxTwo.radioButtonRoot = null;
		checkBoxOne.isChecked = false;
		checkBoxTwo.isChecked = false;
	}

	/// <summary>
	/// Same pattern again; only the resource path and the three vectors differ.
	/// </summary>
	public static GameObject CreateFolderPanel(GameObject parent)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1/") as GameObject, new Vector3(3f, 1843f, 1058f), UnityEngine.Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new UnityEngine.Vector3(1368f, 404f, 553f);
		gameObject.transform.localScale = new UnityEngine.Vector3(433f, 532f, 365f);
		return gameObject;
	}

	/// <summary>
	/// Same factory pattern, with its own prefab and placement values.
	/// </summary>
	public static GameObject CreateClassPanel(GameObject parent)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Char_Class1") as GameObject, new Vector3(120f, 339f, 1040f), UnityEngine.Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new UnityEngine.Vector3(1082f, 645f, 1431f);
		gameObject.transform.localScale = new UnityEngine.Vector3(452f, 804f, 949f);
		return gameObject;
	}

	/// <summary>
	/// Parallel to SetSortOption, but the key uses the enum's own integer and a different label
	/// lookup, and its value list and sort types differ.
	/// </summary>
	public void ApplySortOption(SortCardOption sortOption)
	{
		// Adding 0 leaves the value unchanged, so an enum whose integer is 5 gives the suffix "5".
		int num = (int)(sortOption + 0);
		labelOptionName.text = Main.gGlobal.globalParam.label.GetOptionString("(+" + num.ToString());
		selectionOne.sortOption = sortOption;
		selectionTwo.sortOption = sortOption;
		// Values in this list leave the row in single-selection mode and hide the second check box
		// object. As in SetSortOption, selectionTwo and labelButtonTwo are not touched on this
		// path.
		if (sortOption == SortCardOption.IN_USE_CARD || sortOption == SortCardOption.WEAPON_CARD || sortOption == SortCardOption.GENERAL_CLASS_BAQI || sortOption == SortCardOption.ARMOR_CARD || sortOption == SortCardOption.ITEM_FOOD || sortOption == SortCardOption.ITEM_BOX || sortOption == SortCardOption.ITEM_PARCEL || sortOption == SortCardOption.ITEM_BOX || sortOption == SortCardOption.ITEM_GOOD || sortOption == SortCardOption.ITEM_INFO || sortOption == SortCardOption.ITEM_BOX || sortOption == SortCardOption.ITEM_SHOE || sortOption == SortCardOption.ITEM_CAR || sortOption == SortCardOption.ITEM_GOLD || sortOption == SortCardOption.ITEM_TRUMP || sortOption == SortCardOption.ITEM_STONE || sortOption == SortCardOption.ITEM_FASH || sortOption == SortCardOption.GENERAL_FORCE_SILIANG || sortOption == SortCardOption.ITEM_MATERIAL || sortOption == SortCardOption.ITEM_GEM || sortOption == SortCardOption.ITEM_SCROLL || sortOption == SortCardOption.ITEM_MEDICINE || sortOption == SortCardOption.SORT_CARD_OPTION_NUM || sortOption == SortCardOption.ITEM_KEY || sortOption == SortCardOption.ITEM_TICKET || sortOption == SortCardOption.ITEM_MOUNT || sortOption == SortCardOption.SORT_CARD_OPTION_NUM || sortOption == SortCardOption.ITEM_TREA || sortOption == SortCardOption.ITEM_EXP || sortOption == SortCardOption.ITEM_ENHANCE || sortOption == SortCardOption.NONE || sortOption == SortCardOption.ITEM_EVOLVE || sortOption == SortCardOption.ITEM_SKILL || sortOption == SortCardOption.GENERAL_INTELLIGENCE || sortOption == SortCardOption.ITEM_CHEST || sortOption == SortCardOption.GENERAL_CLASS_BADO || sortOption == SortCardOption.ITEM_COIN || sortOption == SortCardOption.ITEM_OTHER)
		{
			selectionOne.sortType = Sortable.ONLY;
			labelButtonOne.text = Main.gGlobal.globalParam.label.GetOptionString("");
			CheckBoxTwo.SetActive(false);
		}
		else
		{
			// Otherwise selectionOne gets THIRD and selectionTwo gets SECOND, one step later than
			// the SECOND and FIRST pair that SetSortOption assigns.
			selectionOne.sortType = Sortable.THIRD;
			labelButtonOne.text = Main.gGlobal.globalParam.label.GetIconString(".png");
			selectionTwo.sortType = Sortable.SECOND;
			labelButtonTwo.text = Main.gGlobal.globalParam.label.GetTitleString("MSG_PARTNER_CLASS_TITLE");
		}
	}
}
