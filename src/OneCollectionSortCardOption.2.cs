/*
 * Sets up one row of a card collection sort dialog. Either init method writes the option's name
 * label and copies the sort option into both selection components. It then checks the option
 * against a fixed set: a match sets up a single button and hides the second checkbox object, and
 * anything else sets up two buttons with their own sort types and labels. The two click handlers
 * then make the two checkboxes exclusive by hand, and loadNGUI creates the row under a parent
 * transform.
 */
using UnityEngine;
public class OneCollectionSortCardOption : MonoBehaviour {
    public UILabel labelOptionName ;

    public UILabel labelButtonOne ;

    public UILabel labelButtonTwo ;

    public UICheckbox checkBoxOne ;

    public UICheckbox checkBoxTwo ;

    /// <summary>
    /// Both selection components receive the same sortOption from either init method; they differ
    /// only in the sortType each one is given.
    /// </summary>
    public CheckBoxCollectionSortCardOptionSelection selectionOne ;

    public CheckBoxCollectionSortCardOptionSelection selectionTwo ;

    /// <summary>
    /// Distinct from checkBoxTwo: this is the GameObject that is deactivated when an option needs
    /// only one button, whereas checkBoxTwo is the checkbox component whose state the click
    /// handlers set.
    /// </summary>
    public GameObject CheckBoxTwo ;

    public void initCommissionCondTypeOption ( Main.eSortCardOption eType ) {
        // The dictionary key index is one-based: an option whose underlying value is 4 gives num
        // 5, so the key is the prefix followed by "5".
        int num = (int)eType + 1 ;
        labelOptionName . text = Main . gGlobal . mTables . StrDictionary . getFormatString ( "/chr02502/d02502_w1atk10000" + num . ToString ( ) ) ;
        selectionOne . sortOption = eType ;
        selectionTwo . sortOption = eType ;
        // Options matching any value in this set get a single button and the second checkbox
        // object is hidden; every other option falls to the else branch and gets two buttons.
        if ( ( eType == Main.eSortCardOption.GENERAL_INFANTRY ) || ( eType == (Main.eSortCardOption)(-35) ) || ( eType == Main.eSortCardOption.GENERAL_FORCE_LUBU ) || ( eType == Main.eSortCardOption.A_CARD ) || ( eType == (Main.eSortCardOption)(-126) ) || ( eType == Main.eSortCardOption.GENERAL_CLASS_HUASHI ) || ( eType == (Main.eSortCardOption)(-8) ) || ( eType == (Main.eSortCardOption)(-58) ) || ( eType == (Main.eSortCardOption)80 ) || ( eType == (Main.eSortCardOption)(-60) ) || ( eType == (Main.eSortCardOption)(-10) ) || ( eType == (Main.eSortCardOption)(-58) ) || ( eType == (Main.eSortCardOption)(-23) ) || ( eType == (Main.eSortCardOption)77 ) || ( eType == (Main.eSortCardOption)(-81) ) || ( eType == Main.eSortCardOption.SORT_CARD_OPTION_NUM ) || ( eType == (Main.eSortCardOption)(-86) ) || ( eType == (Main.eSortCardOption)(-73) ) || ( eType == (Main.eSortCardOption)(-117) ) || ( eType == (Main.eSortCardOption)(-19) ) || ( eType == (Main.eSortCardOption)(-14) ) || ( eType == (Main.eSortCardOption)(-125) ) || ( eType == Main.eSortCardOption.GENERAL_FORCE_LUBU ) || ( eType == (Main.eSortCardOption)75 ) || ( eType == Main.eSortCardOption.GENERAL_CLASS_WIDOW ) || ( eType == (Main.eSortCardOption)(-102) ) || ( eType == (Main.eSortCardOption)(-44) ) || ( eType == (Main.eSortCardOption)(-113) ) || ( eType == (Main.eSortCardOption)(-128) ) || ( eType == (Main.eSortCardOption)(-97) ) || ( eType == Main.eSortCardOption.GENERAL_CLASS_ZHANSHEN ) || ( eType == (Main.eSortCardOption)(-7) ) || ( eType == (Main.eSortCardOption)(-15) ) || ( eType == (Main.eSortCardOption)(-45) ) || ( eType == (Main.eSortCardOption)(-23) ) || ( eType == (Main.eSortCardOption)65 ) || ( eType == (Main.eSortCardOption)61 ) || ( eType == (Main.eSortCardOption)(-90) ) ) {
            selectionOne . sortType = CheckBoxCollectionSortCardOptionSelection.SortType.ONLY ;
            labelButtonOne . text = Main . gGlobal . mTables . StrDictionary . getString ( "MSG_AGREEMENT_PAGE_HEADER" ) ;
            CheckBoxTwo . SetActive ( false ) ;
        }
        else {
            // The first selection gets an unnamed sort type value and the second is set to
            // DESCEND, so the two buttons carry different sort types for the same option.
            selectionOne . sortType = (CheckBoxCollectionSortCardOptionSelection.SortType)7 ;
            labelButtonOne . text = Main . gGlobal . mTables . StrDictionary . findStr ( "MSG_CHAPTERSTATUS_" ) ;
            selectionTwo . sortType = CheckBoxCollectionSortCardOptionSelection.SortType.DESCEND ;
            labelButtonTwo . text = Main . gGlobal . mTables . StrDictionary . getStr ( "MSG_MAIL_CONTENT_GET_MAIL_ATTACHMENT_WITHLOCKED_WARNING" ) ;
        }
    }
    public void initClassTypeOption ( Main.eSortCardOption eType ) {
        // Same one-based key scheme as above: an option with underlying value 0 gives the key
        // "WarCity_Type1".
        int num = (int)eType + 1 ;
        labelOptionName . text = Main . gGlobal . mTables . StrDictionary . getText ( "WarCity_Type" + num . ToString ( ) ) ;
        selectionOne . sortOption = eType ;
        selectionTwo . sortOption = eType ;
        // This option set is separate from the one in initCommissionCondTypeOption; a match here
        // gives one button of type FIRST and hides the second checkbox object.
        if ( ( eType == Main.eSortCardOption.IN_USE_CARD ) || ( eType == (Main.eSortCardOption)115 ) || ( eType == (Main.eSortCardOption)(-90) ) || ( eType == (Main.eSortCardOption)(-44) ) || ( eType == (Main.eSortCardOption)(-39) ) || ( eType == (Main.eSortCardOption)(-96) ) || ( eType == (Main.eSortCardOption)88 ) || ( eType == (Main.eSortCardOption)(-60) ) || ( eType == Main.eSortCardOption.GENERAL_INTELLIGENCE ) || ( eType == (Main.eSortCardOption)(-99) ) || ( eType == (Main.eSortCardOption)(-35) ) || ( eType == (Main.eSortCardOption)(-63) ) || ( eType == (Main.eSortCardOption)(-40) ) || ( eType == (Main.eSortCardOption)(-109) ) || ( eType == (Main.eSortCardOption)98 ) || ( eType == (Main.eSortCardOption)101 ) || ( eType == (Main.eSortCardOption)62 ) || ( eType == (Main.eSortCardOption)68 ) || ( eType == (Main.eSortCardOption)(-125) ) || ( eType == (Main.eSortCardOption)(-94) ) || ( eType == (Main.eSortCardOption)(-35) ) || ( eType == (Main.eSortCardOption)75 ) || ( eType == Main.eSortCardOption.GENERAL_CLASS_TRADER ) || ( eType == (Main.eSortCardOption)(-101) ) || ( eType == (Main.eSortCardOption)117 ) || ( eType == (Main.eSortCardOption)122 ) || ( eType == (Main.eSortCardOption)(-117) ) || ( eType == (Main.eSortCardOption)64 ) || ( eType == Main.eSortCardOption.GENERAL_CLASS_LIANGSHI ) || ( eType == Main.eSortCardOption.C_CARD ) || ( eType == (Main.eSortCardOption)(-101) ) || ( eType == Main.eSortCardOption.CARD_PRECIOUSNESS ) || ( eType == Main.eSortCardOption.GENERAL_CLASS_LIANGSHI ) || ( eType == (Main.eSortCardOption)117 ) || ( eType == Main.eSortCardOption.C_CARD ) || ( eType == (Main.eSortCardOption)(-6) ) || ( eType == (Main.eSortCardOption)69 ) || ( eType == (Main.eSortCardOption)(-46) ) ) {
            selectionOne . sortType = CheckBoxCollectionSortCardOptionSelection.SortType.FIRST ;
            labelButtonOne . text = Main . gGlobal . mTables . StrDictionary . getStr ( "Prefab/UI/Commission" ) ;
            CheckBoxTwo . SetActive ( false ) ;
        }
        else {
            // With two buttons, the first selection is ONLY and the second is FIRST, each with its
            // own label text.
            selectionOne . sortType = CheckBoxCollectionSortCardOptionSelection.SortType.ONLY ;
            labelButtonOne . text = Main . gGlobal . mTables . StrDictionary . getString ( "Prefab/Effect/CardEffect/BillowEffect" ) ;
            selectionTwo . sortType = CheckBoxCollectionSortCardOptionSelection.SortType.FIRST ;
            labelButtonTwo . text = Main . gGlobal . mTables . StrDictionary . getFormatString ( "MSG_CHANGE_FORMATION_FORMATION_CONDITION_LV" ) ;
        }
    }
    private void init ( ) {
    }
    private void Awake ( ) {
    }
    public void onClickButtonOne ( ) {
        // Clearing radioButtonRoot on both checkboxes first keeps NGUI's radio grouping from
        // acting on the assignments below, so the checked states are exactly the ones set here:
        // one on, two off.
        checkBoxOne . radioButtonRoot = null ;
        checkBoxTwo . radioButtonRoot = null ;
        checkBoxOne . isChecked = true ;
        checkBoxTwo . isChecked = false ;
    }
    public static GameObject loadNGUI ( GameObject parent ) {
        // Loads the prefab from Resources and clones it with identity rotation; the world position
        // passed here is replaced once the clone is parented and its localPosition is written
        // below.
        GameObject observed = UnityEngine.Object.Instantiate ( original : Resources.Load ( path : " has nothing for UIButtonColor to color" ) as GameObject , position : new Vector3 ( x : 1880F , y : 1444F , z : 1918F ) , rotation : Quaternion.identity ) as GameObject ;
        // Parenting comes before the local position and scale are set, so those values are
        // relative to parent; a null parent throws a NullReferenceException at this line.
        observed . transform . parent = parent . transform ;
        observed . transform . localPosition = new Vector3 ( x : 570F , y : 168F , z : 277F ) ;
        observed . transform . localScale = new Vector3 ( x : 1971F , y : 1343F , z : 773F ) ;
        // Returns the clone so the caller can reach its components, such as this class, to call an
        // init method.
        return observed ;
    }
    private void Start ( ) {
    }
    public void onClickButtonTwo ( ) {
        // Mirror of onClickButtonOne: grouping is cleared the same way, then only the second
        // checkbox is left checked.
        checkBoxOne . radioButtonRoot = null ;
        checkBoxTwo . radioButtonRoot = null ;
        checkBoxOne . isChecked = false ;
        checkBoxTwo . isChecked = true ;
    }
}
