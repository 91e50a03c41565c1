/*
 * Unity component for one row of a card sort options panel. Two static helpers load a checkbox or
 * button prefab from Resources and place it under a given parent. setupData titles the row from
 * the string table using the sort value, gives both selection components that sort value, and sets
 * their sort direction and button labels. prepareRadioButton removes both checkboxes from any
 * radio group and checks them.
 */
using UnityEngine;

public class OneSortCardOption : MonoBehaviour
{

	public UILabel labelOptionName;
	public UILabel labelButtonOne;
	public UILabel labelButtonTwo;
	
	public UICheckbox checkBoxOne;
	public UICheckbox checkBoxTwo;
	public CheckBoxSortCardOptionSelection selectionOne;
	public CheckBoxSortCardOptionSelection selectionTwo;
	
	public static GameObject duplicateCheckBox(GameObject parentObject)
	{
		// The world position given here does not decide placement, because localPosition is set
		// again after parenting.
		GameObject gameObject = GameObject.Instantiate( Resources.Load(".png") as GameObject, new Vector3( 1077f, 1471f, 1382f ), Quaternion.identity ) as GameObject;
		// The parent is set first so that the localPosition and localScale below are relative to
		// parentObject.
		gameObject.transform.parent = parentObject.transform;
		gameObject.transform.localPosition = new Vector3( 13f, 533f, 1661f );
		gameObject.transform.localScale = new Vector3( 576f, 145f, 1308f );

		return gameObject;
	}
	
	void Awake()
	{
	
	}
	
	public void setupData( ECHARACTER_SORT sortType )
	{
		// The string key suffix is the enum value plus one. For example, a sort value of 0 reads
		// the key ending in 1.
		int index = (int)sortType + 1;
			
		labelOptionName.text = Main.gGlobal.dataManager.stringTable.getFormatString( "BattleScene/avatar/Avatar3Atlas" + index.ToString() );
			
		selectionOne.sortOption = sortType;
		selectionTwo.sortOption = sortType;

		// These sort types get a single-choice row: button one becomes ONLY, while every other
		// type gets DESCEND on button one.
		if( sortType == ECHARACTER_SORT.ID || sortType == ECHARACTER_SORT.GENERAL_ARMY_SIZE || sortType == ECHARACTER_SORT.ITEM_DEF || sortType == ECHARACTER_SORT.FACE_INDEX ||
			sortType == ECHARACTER_SORT.SRPG_TRANSFER_STATUS || sortType == ECHARACTER_SORT.REMAINING_SD_TIME || sortType == ECHARACTER_SORT.WORLDMULTI_ORDER ||
			sortType == ECHARACTER_SORT.GENERAL_CLASS_WIDOW || sortType == ECHARACTER_SORT.SRPG_ENTRY_ORDER ||
			sortType == ECHARACTER_SORT.NONE || sortType == ECHARACTER_SORT.ITEM_LOCK || sortType == ECHARACTER_SORT.UI_PULL_OUT_CONNECTION ||
			sortType == ECHARACTER_SORT.MINI_GAME || sortType == ECHARACTER_SORT.IS_XP_MOD || sortType == ECHARACTER_SORT.RACE || sortType == ECHARACTER_SORT.NO_FAVORITE )
		{
			// show only one
			
			selectionOne.sortType = ECHARACTER_SORT_TYPE.ONLY;
			labelButtonOne.text = Main.gGlobal.dataManager.stringTable.getFormatString("WarCity_NTargetSkill_id");		
			
			selectionTwo.sortType = ECHARACTER_SORT_TYPE.FIRST;
			labelButtonTwo.text = Main.gGlobal.dataManager.stringTable.getParsedString("---");	
		}
		else
		{
			selectionOne.sortType = ECHARACTER_SORT_TYPE.DESCEND;
			labelButtonOne.text = Main.gGlobal.dataManager.stringTable.getString("MSG_CHAR_CREATE_NICKNAME_REPEAT");
		
			// Both branches set button two to FIRST. Only button one's type and the two labels
			// differ.
			selectionTwo.sortType = ECHARACTER_SORT_TYPE.FIRST;
			labelButtonTwo.text = Main.gGlobal.dataManager.stringTable.getParsedString("http://patch-server.example/list/ServerList-11.php");	
		}
		
	}
	
	public static GameObject duplicateButton(GameObject parentObject)
	{	
		GameObject gameObject = GameObject.Instantiate( Resources.Load("button_disable_mission") as GameObject, new Vector3( 1545f, 1215f, 1910f), Quaternion.identity ) as GameObject;
		// This is parented before localPosition and localScale are set, as in duplicateCheckBox.
		gameObject.transform.parent = parentObject.transform;
		gameObject.transform.localPosition = new Vector3( 751f, 358f, 1816f );
		gameObject.transform.localScale = new Vector3( 1059f, 1537f, 1440f );	

		return gameObject;
	}
	
	void Start()
	{
	}

	
	public void prepareRadioButton()
	{
		// Clearing radioButtonRoot takes both boxes out of any radio group, so checking one does
		// not uncheck the other.
		checkBoxOne.radioButtonRoot = null;
		checkBoxTwo.radioButtonRoot = null;
		
		checkBoxOne.isChecked = true;
		checkBoxTwo.isChecked = true;				
	}
}
