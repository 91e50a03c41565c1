using UnityEngine;

// The sort that a check box of the sort menu stands for. Checked, it becomes the card list's
// sort, and the list sorts again.
public class CheckBoxSortCardOptionSelection : MonoBehaviour
{
	public CardSortOption sortOption;
	public CardSortType sortType;

	void OnClick()
	{
		if (GetComponent<UICheckbox>().isChecked)
		{
			PanelMenuCardList list = Main.gUIManager.cardListPanel;
			list.sortOption = sortOption;
			list.sortType = sortType;
			list.RefreshMenu(list.displayType);
		}
	}
}
