using UnityEngine;

// The sort that a check box of the collection's sort row stands for.
public class CheckBoxCollectionSortCardOptionSelection : MonoBehaviour
{
	public enum SortType
	{
		ONLY,
		FIRST,
		DESCEND
	}

	public Main.eSortCardOption sortOption;
	public SortType sortType;
}
