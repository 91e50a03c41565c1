/*
 * Sets up one row of a card sort menu and builds its child objects. Each Setup method turns a sort
 * option into a key suffix for the row caption and stores the option in both selections. It then
 * picks a pair of sort types and button captions, depending on whether the option is in a fixed
 * list. The Select and Reset methods clear both checkboxes' radio roots and leave exactly one of
 * them checked. The static CreateChild helpers each load a prefab from Resources and place it
 * under a given parent with a set local position and scale.
 */
using UnityEngine;

public partial class OneSortCardOption : MonoBehaviour
{
	public void SetupOptionZeroBased(SortCardOption option)
	{
		// Adding 0 keeps the suffix equal to the raw enum value, so an option whose value is 5
		// looks up the key ending in "5".
		int num = (int)option + 0;
		labelOptionName.text = Main.gGlobal.dataManager.stringTable.GetString("MSG_COUNTRYWAR_JOIN_BATTLE_FAIL_" + num.ToString());
		selectionOne.sortOption = option;
		selectionTwo.sortOption = option;
		// Options in this list get the ONLY/FIRST pair. Any other value, including ones outside
		// the named members, falls to the else branch. Adding or removing an option here moves it
		// between the two button setups.
		if (option == (SortCardOption)0 || option == SortCardOption.CARD_RECEIVE_TIME || option == (SortCardOption)(-20) || option == SortCardOption.GENERAL_CLASS_GODFIGHTER || option == (SortCardOption)(-111) || option == (SortCardOption)(-111) || option == SortCardOption.GENERAL_CLASS_NONE || option == SortCardOption.ITEM_DEF || option == (SortCardOption)(-81) || option == (SortCardOption)99 || option == (SortCardOption)(-69) || option == (SortCardOption)78 || option == (SortCardOption)(-99) || option == (SortCardOption)(-15) || option == (SortCardOption)(-94) || option == (SortCardOption)(-104))
		{
			selectionOne.sortType = SortCardType.ONLY;
			labelButtonOne.text = Main.gGlobal.dataManager.stringTable.GetText("Prefab/Effect/effect008_hit2P");
			selectionTwo.sortType = SortCardType.FIRST;
			labelButtonTwo.text = Main.gGlobal.dataManager.stringTable.GetText("Transparent/Diffuse");
		}
		else
		{
			// The second selection's type is a raw cast to 4, so it need not match a named
			// SortCardType member.
			selectionOne.sortType = SortCardType.DESCEND;
			labelButtonOne.text = Main.gGlobal.dataManager.stringTable.GetMessage("MSG_NO_COMMAND_CONTENT");
			selectionTwo.sortType = (SortCardType)4;
			labelButtonTwo.text = Main.gGlobal.dataManager.stringTable.GetMessage("MSG_PLAYER_DETAIL_NOONE_HEADER");
		}
	}

	public void SelectFirst()
	{
		// Both radio roots are cleared before the check states are written, so each checkbox takes
		// its own isChecked value. The roots stay null after this call.
		checkBoxOne.radioButtonRoot = null;
		checkBoxTwo.radioButtonRoot = null;
		checkBoxOne.isChecked = true;
		checkBoxTwo.isChecked = false;
	}

	public void SelectSecond()
	{
		checkBoxOne.radioButtonRoot = null;
		checkBoxTwo.radioButtonRoot = null;
		checkBoxOne.isChecked = false;
		checkBoxTwo.isChecked = true;
	}

	/// <summary>
	/// Resources.Load gives null when no asset exists at the path. Instantiate then throws on the
	/// null original, so a bad path fails here.
	/// </summary>
	public static GameObject CreateChildOne(GameObject parent)
	{
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("?platform=") as GameObject, new Vector3(42f, 238f, 765f), Quaternion.identity);
		// Assigning transform.parent keeps the world position given to Instantiate. The
		// localPosition and localScale set next then replace it, so only those values decide where
		// the child ends up.
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(456f, 1207f, 1824f);
		gameObject.transform.localScale = new Vector3(1321f, 572f, 1267f);
		return gameObject;
	}

	public void SetupOption(SortCardOption option)
	{
		// Here the suffix is the enum value plus one, so option 0 reads the key ending in "1" and
		// option 5 reads the one ending in "6".
		int num = (int)option + 1;
		labelOptionName.text = Main.gGlobal.dataManager.stringTable.GetString("shopItem035" + num.ToString());
		selectionOne.sortOption = option;
		selectionTwo.sortOption = option;
		// This branch uses its own option list and the FIRST/ONLY order, unlike
		// SetupOptionZeroBased. An option's button layout therefore depends on which Setup method
		// is called.
		if (option == (SortCardOption)0 || option == SortCardOption.GENERAL_INFANTRY || option == (SortCardOption)84 || option == (SortCardOption)(-31) || option == (SortCardOption)(-32) || option == SortCardOption.GENERAL_CLASS_GODSODIER || option == (SortCardOption)91 || option == (SortCardOption)(-20) || option == (SortCardOption)(-95) || option == (SortCardOption)115 || option == (SortCardOption)(-2) || option == (SortCardOption)(-113) || option == SortCardOption.SR_CARD || option == (SortCardOption)80 || option == (SortCardOption)120 || option == SortCardOption.NONE)
		{
			selectionOne.sortType = SortCardType.FIRST;
			labelButtonOne.text = Main.gGlobal.dataManager.stringTable.GetMessage("MSG_CARD_DETAIL_SHOW_ENCHANT");
			selectionTwo.sortType = SortCardType.ONLY;
			labelButtonTwo.text = Main.gGlobal.dataManager.stringTable.GetText("MSG_COPPER_PAGE_BUY_ITEM_CD");
		}
		else
		{
			selectionOne.sortType = SortCardType.ASCEND;
			labelButtonOne.text = Main.gGlobal.dataManager.stringTable.GetLabel("MSG_SEND_MAIL_EMPTY_TITLE");
			// The cast to 8 sets a sort type by raw value, not by a named member.
			selectionTwo.sortType = (SortCardType)8;
			labelButtonTwo.text = Main.gGlobal.dataManager.stringTable.GetCaption("MSG_YOU_GOT");
		}
	}

	/// <summary>
	/// Leaves the same end state as SelectFirst: roots cleared, first box checked, second cleared.
	/// </summary>
	public void ResetSelection()
	{
		checkBoxOne.radioButtonRoot = null;
		checkBoxTwo.radioButtonRoot = null;
		checkBoxOne.isChecked = true;
		checkBoxTwo.isChecked = false;
	}

	public static GameObject CreateChildTwo(GameObject parent)
	{
		// Same pattern as CreateChildOne, with a different resource path and transform values. A
		// missing asset throws at Instantiate.
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("MSG_COUNTRYWAR_JOIN_BATTLE_FAIL_") as GameObject, new Vector3(1655f, 1160f, 1584f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(461f, 348f, 1669f);
		gameObject.transform.localScale = new Vector3(687f, 1187f, 546f);
		return gameObject;
	}

	public static GameObject CreateChildThree(GameObject parent)
	{
		// The Instantiate position is overwritten once the object is parented and localPosition is
		// set.
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load(": ") as GameObject, new Vector3(1238f, 636f, 699f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(20f, 304f, 1032f);
		gameObject.transform.localScale = new Vector3(726f, 1194f, 1164f);
		return gameObject;
	}

	public static GameObject CreateChildFour(GameObject parent)
	{
		// Local scale is set per axis, so the child's proportions come from these three values and
		// not from the prefab.
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("MSG_HOME_PAGE_UNLOCK_CONDITION") as GameObject, new Vector3(1193f, 672f, 677f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(386f, 1276f, 456f);
		gameObject.transform.localScale = new Vector3(921f, 1909f, 896f);
		return gameObject;
	}

	public static GameObject CreateChildFive(GameObject parent)
	{
		// The returned object is already parented, so callers need not attach it again.
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("(+") as GameObject, new Vector3(751f, 767f, 895f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(1136f, 362f, 812f);
		gameObject.transform.localScale = new Vector3(26f, 1530f, 1374f);
		return gameObject;
	}

	public static GameObject CreateChildSix(GameObject parent)
	{
		// As with the other helpers, each call creates a new instance. Repeated calls add more
		// children under the parent.
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("partner_icon") as GameObject, new Vector3(649f, 633f, 1193f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(1557f, 1601f, 1864f);
		gameObject.transform.localScale = new Vector3(384f, 452f, 1119f);
		return gameObject;
	}

	private void Update()
	{
	}

	public void SetupOptionAlternate(SortCardOption option)
	{
		// Uses the plus-one suffix, as SetupOption does, but with a different key prefix and a
		// different lookup method.
		int num = (int)option + 1;
		labelOptionName.text = Main.gGlobal.dataManager.stringTable.Translate("MSG_DAY_LOGIN_REWARD_HEADER" + num.ToString());
		selectionOne.sortOption = option;
		selectionTwo.sortOption = option;
		// For listed options, the first selection sorts ONLY and the second FIRST.
		if (option == (SortCardOption)0 || option == SortCardOption.GENERAL_FORCE || option == SortCardOption.NONE || option == (SortCardOption)(-6) || option == SortCardOption.A_CARD || option == (SortCardOption)85 || option == (SortCardOption)87 || option == (SortCardOption)63 || option == (SortCardOption)(-11) || option == (SortCardOption)(-12) || option == SortCardOption.GENERAL_CLASS_BAGUAI || option == (SortCardOption)(-63) || option == (SortCardOption)(-47) || option == SortCardOption.SS_CARD || option == (SortCardOption)(-120) || option == (SortCardOption)(-125))
		{
			selectionOne.sortType = SortCardType.ONLY;
			labelButtonOne.text = Main.gGlobal.dataManager.stringTable.Translate("/");
			selectionTwo.sortType = SortCardType.FIRST;
			labelButtonTwo.text = Main.gGlobal.dataManager.stringTable.Lookup("rank_D");
		}
		else
		{
			// Both branches give the first selection ONLY. Only the button captions and the second
			// selection's type, a raw cast to 7, depend on the option list.
			selectionOne.sortType = SortCardType.ONLY;
			labelButtonOne.text = Main.gGlobal.dataManager.stringTable.GetCaption("--");
			selectionTwo.sortType = (SortCardType)7;
			labelButtonTwo.text = Main.gGlobal.dataManager.stringTable.GetLocalized("publish_actions");
		}
	}

	public static GameObject CreateChildSeven(GameObject parent)
	{
		// Loads a different prefab with the same instantiate, parent and local-transform sequence
		// used by the other CreateChild helpers.
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("button_disable") as GameObject, new Vector3(365f, 1565f, 1089f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(1730f, 367f, 274f);
		gameObject.transform.localScale = new Vector3(133f, 1539f, 1751f);
		return gameObject;
	}
}
