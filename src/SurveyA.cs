/*
 * Fills and places one selectable entry of a list built with NGUI widgets: a checkbox with check
 * sprites, a description label, an optional text input and a BoxCollider. Every static factory
 * (the CreateVariant methods and InitMenu) loads a prefab through Resources, parents it, sets its
 * local position and scale, and returns its SurveyA component. A fill method (SetInfo or a
 * SetContent_Q method) then takes a SurveyData and an index and reads the ID, description, select
 * type and answer type at that index. It sets the label, may swap the sprites, join a radio group
 * and set the default check, sets the input's active state, resizes the collider along y and
 * returns a float picked by the answer type. AnswerField's text comes separately from a string
 * table reached through Main.gGlobal, in Start and in the ShowAnswerText helpers.
 */
using UnityEngine;

public class SurveyA : MonoBehaviour
{

    /// <summary>
    /// Copied from SurveyIds[index] by whichever fill method ran last, so it names the entry this
    /// row currently shows; before any fill call it holds the uint default of 0 or whatever value
    /// the prefab serialized.
    /// </summary>
    public uint SurveyID;

    public UIDragObject ownDrag;

    // Available only one SurveyA checked per SelectGroup
    public UICheckbox ClickCheck;

    /// <summary>
    /// Only the active state of this input's GameObject changes in this class: each fill method
    /// turns it on or off according to AnswerTypes[index], and hiding it does not clear any text it
    /// already holds.
    /// </summary>
    public UIInput LongAnswerField;

    /// <summary>
    /// Receives a fixed prefix, different in each fill method, joined directly to
    /// Descriptions[index] with no separator in between.
    /// </summary>
    public UILabel SurveyDescription;

    /// <summary>
    /// Written by Start and by the ShowAnswerText helpers from the string table and by none of the
    /// fill methods, so its text does not depend on which entry the row shows.
    /// </summary>
    public UILabel AnswerField;

    /// <summary>
    /// Its sprite name, like CheckMarkBG's, is replaced only when the entry's SelectType passes the
    /// fill method's test; otherwise the prefab's sprites remain.
    /// </summary>
    public UISprite CheckMark;

    public UISprite CheckMarkBG;

    /// <summary>
    /// Set together with surveyIndex near the end of every fill method, after the label and
    /// checkbox are updated, so the pair names the entry the row was last filled from.
    /// </summary>
    private SurveyData surveyData;

    /// <summary>
    /// Index into SurveyIds, Descriptions and AnswerTypes for this row; it means something only
    /// alongside surveyData.
    /// </summary>
    private int surveyIndex;

    /// <summary>
    /// Spawns a prefab from Resources, hangs it under parent and returns its SurveyA component, or
    /// null when the spawned root has none. Every CreateVariant method and InitMenu run these same
    /// five steps and differ only in resource path, spawn position and scale.
    /// </summary>
    public static SurveyA CreateVariant01(GameObject parent, Vector3 localPosition)
    {
        // Resources.Load returns null when no asset exists at the path, and Instantiate then
        // throws an ArgumentException instead of returning an object, so the path must name an
        // asset inside a Resources folder.
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("MSG_CARD_DETAIL_LOCK_CARD"), new Vector3(722f, 645f, 221f), Quaternion.identity);
        // Assigning transform.parent keeps the world position, rotation and scale, so Unity
        // recomputes the local values here and the spawn position given to Instantiate lasts only
        // until the next line.
        obj.transform.parent = parent.transform;
        // This discards the spawn position: localPosition is measured in parent's space, so
        // passing (0, -40, 0) puts the object 40 units below parent's origin no matter where
        // Instantiate placed it.
        obj.transform.localPosition = localPosition;
        // Set after parenting so that the scale Unity recomputed during parenting is replaced; the
        // resulting world scale is this vector multiplied by parent's own world scale.
        obj.transform.localScale = new Vector3(855f, 916f, 231f);
        // A prefab without SurveyA at its root makes this null, and a fill method called on the
        // result would then fail with a null reference.
        return obj.GetComponent<SurveyA>();
    }

    private void Unused01()
    {
    }

    private void Unused02()
    {
    }

    private void Unused03()
    {
    }

    /// <summary>
    /// Same construction as CreateVariant01 with its own resource, spawn point and scale; the spawn
    /// point again has no lasting effect because localPosition overrides it.
    /// </summary>
    public static SurveyA CreateVariant02(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("buff017_p"), new Vector3(1441f, 610f, 1396f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(289f, 1120f, 685f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused04()
    {
    }

    private void Unused05()
    {
    }

    private void Unused06()
    {
    }

    /// <summary>
    /// Same five steps as CreateVariant01; only the resource path, the discarded spawn point and
    /// the local scale differ.
    /// </summary>
    public static SurveyA CreateVariant03(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("Ammo"), new Vector3(1238f, 4f, 612f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(749f, 1175f, 81f);
        return obj.GetComponent<SurveyA>();
    }

    public static SurveyA CreateVariant04(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("af_update"), new Vector3(1306f, 423f, 380f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1401f, 1010f, 337f);
        return obj.GetComponent<SurveyA>();
    }

    /// <summary>
    /// Fills the row from entry index of data, then sizes the collider and returns 14 or 617
    /// depending on AnswerTypes[index]. Steps run label first, then sprites and grouping, then the
    /// default check, then stored state, then layout.
    /// </summary>
    public float SetContent_Q1(SurveyData data, int index, Transform radioRoot = null)
    {
        // index must be valid for SurveyIds, Descriptions and AnswerTypes alike; an out-of-range
        // index throws here, before anything on the row has changed.
        SurveyID = data.SurveyIds[index];
        SurveyDescription.text = "MSG_CARD_DETAIL_NO_ENCHANT" + data.Descriptions[index];
        // Only when SelectType is 0 are both check sprites replaced and the checkbox grouped under
        // radioRoot; radioRoot defaults to null and is assigned as given.
        if (data.SelectType == 0 || data.SelectType == 0)
        {
            CheckMark.spriteName = "guildshop_ListID";
            CheckMarkBG.spriteName = "RTP_Agreement";
            ClickCheck.radioButtonRoot = radioRoot;
        }
        // With two or fewer entries in SurveyIds every row filled from this data starts checked;
        // with three or more this call leaves isChecked alone, so a reused row keeps the state
        // from its previous content.
        if (data.SurveyIds.Count <= 2)
        {
            ClickCheck.isChecked = true;
        }
        surveyData = data;
        surveyIndex = index;
        // Answer type 1 activates the input, moves the collider center to y 1677 with height 433
        // and returns 14; any other type also activates it but uses y 112, height 1306 and returns
        // 617. The x and z of center and size are carried over unchanged.
        if (data.AnswerTypes[index] == 1)
        {
            LongAnswerField.gameObject.SetActive(true);
            BoxCollider component = GetComponent<BoxCollider>();
            component.center = new Vector3(component.center.x, 1677f, component.center.z);
            component.size = new Vector3(component.size.x, 433f, component.size.z);
            return 14f;
        }
        LongAnswerField.gameObject.SetActive(true);
        BoxCollider component2 = GetComponent<BoxCollider>();
        component2.center = new Vector3(component2.center.x, 112f, component2.center.z);
        component2.size = new Vector3(component2.size.x, 1306f, component2.size.z);
        return 617f;
    }

    private void Unused07()
    {
    }

    private void Unused08()
    {
    }

    /// <summary>
    /// Same construction as CreateVariant01 with a different resource, spawn point and scale.
    /// </summary>
    public static SurveyA CreateVariant05(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("Register this"), new Vector3(1036f, 861f, 1836f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(941f, 1821f, 829f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused09()
    {
    }

    private void Unused10()
    {
    }

    private void Unused11()
    {
    }

    public static SurveyA CreateVariant06(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("Language"), new Vector3(465f, 1703f, 510f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1254f, 19f, 711f);
        return obj.GetComponent<SurveyA>();
    }

    private void OnClick()
    {
    }

    private void Unused12()
    {
    }

    /// <summary>
    /// Replaces AnswerField's text with the string table's GetString result for a fixed key;
    /// whichever of Start and the ShowAnswerText helpers runs last decides what the label shows.
    /// </summary>
    private void ShowAnswerText01()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetString("loading_0");
    }

    /// <summary>
    /// Loads its prefab by a folder path under Resources and otherwise follows the CreateVariant01
    /// steps.
    /// </summary>
    public static SurveyA CreateVariant07(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("Prefab/UI/CopperShopItemBox2GuildWar"), new Vector3(1282f, 394f, 80f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1703f, 146f, 171f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused13()
    {
    }

    public static SurveyA CreateVariant08(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("[-]"), new Vector3(946f, 782f, 1005f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1159f, 1705f, 1707f);
        return obj.GetComponent<SurveyA>();
    }

    public static SurveyA CreateVariant09(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("\\n"), new Vector3(669f, 48f, 236f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(783f, 1045f, 965f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused14()
    {
    }

    /// <summary>
    /// Same replacement as ShowAnswerText01 but through the table's GetText lookup.
    /// </summary>
    private void ShowAnswerText02()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetText("MSG_MAIL_SYSTEM_MSG");
    }

    public static SurveyA CreateVariant10(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("MSG_PK_LIST_PAGE_BACK_BUTTON"), new Vector3(1462f, 1390f, 732f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(637f, 185f, 640f);
        return obj.GetComponent<SurveyA>();
    }

    /// <summary>
    /// Same replacement through the table's GetLabel lookup.
    /// </summary>
    private void ShowAnswerText03()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetLabel("OnInputChanged");
    }

    private void Unused15()
    {
    }

    public static SurveyA CreateVariant11(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("MSG_GUILDWAR_TOWNITEM_HEADER"), new Vector3(1334f, 205f, 1951f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1201f, 1131f, 871f);
        return obj.GetComponent<SurveyA>();
    }

    public bool Validate()
    {
        return false;
    }

    /// <summary>
    /// Fills the row like SetContent_Q1 with its own label prefix and sprites, and returns 535 or
    /// 1385 depending on AnswerTypes[index].
    /// </summary>
    public float SetContent_Q3(SurveyData data, int index, Transform radioRoot = null)
    {
        SurveyID = data.SurveyIds[index];
        SurveyDescription.text = "Textures/hurtNumber/miss" + data.Descriptions[index];
        if (data.SelectType == 0 || data.SelectType == 0)
        {
            CheckMark.spriteName = "MSG_NO_COMMAND_USE_BUTTON";
            CheckMarkBG.spriteName = "MSG_GUILD_EFFECT_COMMAND_SPEED_UP";
            ClickCheck.radioButtonRoot = radioRoot;
        }
        // The same two-or-fewer rule as SetContent_Q1 sets the check; larger lists keep the
        // previous check state.
        if (data.SurveyIds.Count <= 2)
        {
            ClickCheck.isChecked = true;
        }
        surveyData = data;
        surveyIndex = index;
        // Answer type 1 hides the input and sets collider center y 455, height 1880, returning
        // 535; any other type shows it with y 84, height 558, returning 1385.
        if (data.AnswerTypes[index] == 1)
        {
            LongAnswerField.gameObject.SetActive(false);
            BoxCollider component = GetComponent<BoxCollider>();
            component.center = new Vector3(component.center.x, 455f, component.center.z);
            component.size = new Vector3(component.size.x, 1880f, component.size.z);
            return 535f;
        }
        LongAnswerField.gameObject.SetActive(true);
        BoxCollider component2 = GetComponent<BoxCollider>();
        component2.center = new Vector3(component2.center.x, 84f, component2.center.z);
        component2.size = new Vector3(component2.size.x, 558f, component2.size.z);
        return 1385f;
    }

    private void Unused16()
    {
    }

    /// <summary>
    /// Same replacement through the table's GetMessage lookup.
    /// </summary>
    private void ShowAnswerText04()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetMessage("MSG_BOSS_LIST_PAGE_BOSS_RECORD_COUNT");
    }

    public static SurveyA CreateVariant12(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("MSG_INTENSIFY_MESSAGE_8"), new Vector3(836f, 537f, 1508f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1200f, 1874f, 239f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused17()
    {
    }

    private void Unused18()
    {
    }

    public bool CheckCondition01()
    {
        return false;
    }

    private void Unused19()
    {
    }

    private void Unused20()
    {
    }

    private void Update()
    {
    }

    private void Unused21()
    {
    }

    private void Unused22()
    {
    }

    private void Unused23()
    {
    }

    /// <summary>
    /// Follows the CreateVariant01 steps; its local scale has a z component of 0.
    /// </summary>
    public static SurveyA CreateVariant13(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("duplicate key"), new Vector3(1929f, 1333f, 1950f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1212f, 356f, 0f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused24()
    {
    }

    private void Unused25()
    {
    }

    private void Unused26()
    {
    }

    private void ShowAnswerText05()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetString("Item Index");
    }

    public bool CheckCondition02()
    {
        return true;
    }

    /// <summary>
    /// Fills the row with its own prefix and sprites; the default-check threshold here is six
    /// entries and the branch tests answer type 0 rather than 1.
    /// </summary>
    public float SetContent_Q17(SurveyData data, int index, Transform radioRoot = null)
    {
        SurveyID = data.SurveyIds[index];
        SurveyDescription.text = "MSG_REGISTER_WATER_MARK_2" + data.Descriptions[index];
        if (data.SelectType == 0 || data.SelectType == 0)
        {
            CheckMark.spriteName = "MSG_REGISTER_WATER_MARK_1";
            CheckMarkBG.spriteName = "MSG_GUILD_PAGE_EXPEL_WARNING";
            ClickCheck.radioButtonRoot = radioRoot;
        }
        // Up to six entries mark the row checked, so a list of 5 starts with this row checked,
        // while a list of 7 leaves isChecked as it was.
        if (data.SurveyIds.Count <= 6)
        {
            ClickCheck.isChecked = true;
        }
        surveyData = data;
        surveyIndex = index;
        // Answer type 0 hides the input and sets collider y 1973, height 1059, returning 1292; any
        // other type shows it with y 1362, height 81, returning 1391.
        if (data.AnswerTypes[index] == 0)
        {
            LongAnswerField.gameObject.SetActive(false);
            BoxCollider component = GetComponent<BoxCollider>();
            component.center = new Vector3(component.center.x, 1973f, component.center.z);
            component.size = new Vector3(component.size.x, 1059f, component.size.z);
            return 1292f;
        }
        LongAnswerField.gameObject.SetActive(true);
        BoxCollider component2 = GetComponent<BoxCollider>();
        component2.center = new Vector3(component2.center.x, 1362f, component2.center.z);
        component2.size = new Vector3(component2.size.x, 81f, component2.size.z);
        return 1391f;
    }

    public static SurveyA CreateVariant14(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("+"), new Vector3(1843f, 537f, 1531f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1510f, 21f, 664f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused27()
    {
    }

    public bool CheckCondition03()
    {
        return false;
    }

    public bool CheckCondition04()
    {
        return false;
    }

    public bool CheckCondition05()
    {
        return false;
    }

    /// <summary>
    /// Unity calls Start once, before the object's first Update, which comes after a factory and
    /// any fill call made in the same frame have returned. Main.gGlobal and its string table must
    /// exist by then, and any ShowAnswerText call made before Start is overwritten here.
    /// </summary>
    private void Start()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetText("MSG_SURVEY_ANSWER_FIELD");
    }

    /// <summary>
    /// Follows the CreateVariant01 steps; CreateVariant20 loads the same resource path with a
    /// different spawn point and scale.
    /// </summary>
    public static SurveyA CreateVariant15(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load(".png"), new Vector3(1988f, 1417f, 1776f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(15f, 686f, 1599f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused28()
    {
    }

    public static SurveyA CreateVariant16(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("\n"), new Vector3(1615f, 747f, 653f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1490f, 1206f, 1200f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused29()
    {
    }

    private void Unused30()
    {
    }

    public static SurveyA CreateVariant17(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("MSG_GUILD_PAGE_WAR_STRONGHOLD_BATTLE_END"), new Vector3(1549f, 1303f, 1017f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1568f, 1528f, 170f);
        return obj.GetComponent<SurveyA>();
    }

    public bool CheckCondition06()
    {
        return true;
    }

    public static SurveyA CreateVariant18(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("MSG_LAST_UPDATE_TIME_0"), new Vector3(331f, 62f, 1547f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1762f, 1027f, 494f);
        return obj.GetComponent<SurveyA>();
    }

    /// <summary>
    /// Fills the row like SetContent_Q1 but with the default check reversed: a small list clears
    /// the check instead of setting it.
    /// </summary>
    public float SetContent_Q4(SurveyData data, int index, Transform radioRoot = null)
    {
        SurveyID = data.SurveyIds[index];
        SurveyDescription.text = "MSG_LAST_UPDATE_TIME_2" + data.Descriptions[index];
        if (data.SelectType == 0 || data.SelectType == 0)
        {
            CheckMark.spriteName = "MSG_CHAR_CREATE_NICKNAME_INVITE_FAIL";
            CheckMarkBG.spriteName = "WaitAnimationComplete";
            ClickCheck.radioButtonRoot = radioRoot;
        }
        // With SurveyIds.Count of 2, a row that was checked before this call ends up unchecked;
        // with three or more entries the previous state stays.
        if (data.SurveyIds.Count <= 2)
        {
            ClickCheck.isChecked = false;
        }
        surveyData = data;
        surveyIndex = index;
        // Answer type 1 shows the input, collider y 847, height 1211, returning 1564; any other
        // type hides it, y 991, height 315, returning 1505.
        if (data.AnswerTypes[index] == 1)
        {
            LongAnswerField.gameObject.SetActive(true);
            BoxCollider component = GetComponent<BoxCollider>();
            component.center = new Vector3(component.center.x, 847f, component.center.z);
            component.size = new Vector3(component.size.x, 1211f, component.size.z);
            return 1564f;
        }
        LongAnswerField.gameObject.SetActive(false);
        BoxCollider component2 = GetComponent<BoxCollider>();
        component2.center = new Vector3(component2.center.x, 991f, component2.center.z);
        component2.size = new Vector3(component2.size.x, 315f, component2.size.z);
        return 1505f;
    }

    public bool CheckCondition07()
    {
        return true;
    }

    private void Unused31()
    {
    }

    private void Unused32()
    {
    }

    public static SurveyA CreateVariant19(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("rank_B"), new Vector3(924f, 1291f, 1437f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1463f, 268f, 1892f);
        return obj.GetComponent<SurveyA>();
    }

    public static SurveyA CreateVariant20(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load(".png"), new Vector3(707f, 1950f, 1958f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1149f, 755f, 686f);
        return obj.GetComponent<SurveyA>();
    }

    public static SurveyA CreateVariant21(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("Unknow Error"), new Vector3(1275f, 413f, 1118f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(413f, 721f, 718f);
        return obj.GetComponent<SurveyA>();
    }

    private void ShowAnswerText06()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetCaption("");
    }

    private void ShowAnswerText07()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetTitle("\n[FFD700]");
    }

    private void Unused33()
    {
    }

    /// <summary>
    /// Fills the row with its own prefix and sprites; unlike the earlier fill methods, SelectType 1
    /// also passes the sprite and grouping test.
    /// </summary>
    public float SetContent_Q5(SurveyData data, int index, Transform radioRoot = null)
    {
        SurveyID = data.SurveyIds[index];
        SurveyDescription.text = "MSG_ACTION_ERROR_4" + data.Descriptions[index];
        // SelectType 0 or 1 swaps both sprites and groups the checkbox under radioRoot; any other
        // value leaves sprites and grouping untouched.
        if (data.SelectType == 0 || data.SelectType == 1)
        {
            CheckMark.spriteName = "MSG_TRAIN_HOUSE_SHORTEN_HOUR4";
            CheckMarkBG.spriteName = "MSG_PARTNER_CLASS_";
            ClickCheck.radioButtonRoot = radioRoot;
        }
        if (data.SurveyIds.Count <= 2)
        {
            ClickCheck.isChecked = true;
        }
        surveyData = data;
        surveyIndex = index;
        // Answer type 1 shows the input, collider y 1666, height 1408, returning 1710; any other
        // type hides it, y 1815, height 906, returning 1028.
        if (data.AnswerTypes[index] == 1)
        {
            LongAnswerField.gameObject.SetActive(true);
            BoxCollider component = GetComponent<BoxCollider>();
            component.center = new Vector3(component.center.x, 1666f, component.center.z);
            component.size = new Vector3(component.size.x, 1408f, component.size.z);
            return 1710f;
        }
        LongAnswerField.gameObject.SetActive(false);
        BoxCollider component2 = GetComponent<BoxCollider>();
        component2.center = new Vector3(component2.center.x, 1815f, component2.center.z);
        component2.size = new Vector3(component2.size.x, 906f, component2.size.z);
        return 1028f;
    }

    private void Unused34()
    {
    }

    public bool CheckCondition08()
    {
        return true;
    }

    /// <summary>
    /// Loads the prefab at Prefab/UI/SurveyA with a unit local scale, so the object keeps the
    /// prefab's proportions under parent; the spawn point is overridden by localPosition as in the
    /// other factories.
    /// </summary>
    public static SurveyA InitMenu(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("Prefab/UI/SurveyA"), new Vector3(0f, 0f, 5f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused35()
    {
    }

    public bool CheckCondition09()
    {
        return true;
    }

    private void ShowAnswerText08()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetLabel("&location=");
    }

    private void OnEnable()
    {
    }

    public static SurveyA CreateVariant22(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("MSG_CHANGE_NAME_MESSAGE_2"), new Vector3(1880f, 1793f, 1301f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(354f, 1427f, 749f);
        return obj.GetComponent<SurveyA>();
    }

    public static SurveyA CreateVariant23(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("MSG_MAIL_CONTENT_HEADER"), new Vector3(1364f, 1953f, 975f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(53f, 1432f, 851f);
        return obj.GetComponent<SurveyA>();
    }

    public static SurveyA CreateVariant24(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("LIGHT"), new Vector3(1758f, 463f, 1232f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(409f, 774f, 1518f);
        return obj.GetComponent<SurveyA>();
    }

    private void Unused36()
    {
    }

    private void Unused37()
    {
    }

    private void Unused38()
    {
    }

    /// <summary>
    /// Fills the row with its own prefix and sprites and returns 1174 or 245; the input is hidden
    /// on both paths, so only the collider and the return value depend on the answer type.
    /// </summary>
    public float SetContent_Q6(SurveyData data, int index, Transform radioRoot = null)
    {
        SurveyID = data.SurveyIds[index];
        SurveyDescription.text = "+" + data.Descriptions[index];
        if (data.SelectType == 0 || data.SelectType == 1)
        {
            CheckMark.spriteName = "sr_Info_board";
            CheckMarkBG.spriteName = "item_FunctionDetail2";
            ClickCheck.radioButtonRoot = radioRoot;
        }
        // Only a single-entry list clears the check; any larger list leaves isChecked as it was.
        if (data.SurveyIds.Count <= 1)
        {
            ClickCheck.isChecked = false;
        }
        surveyData = data;
        surveyIndex = index;
        // Answer type 0 sets collider y 123, height 614, returning 1174; any other type sets y
        // 999, height 1404, returning 245.
        if (data.AnswerTypes[index] == 0)
        {
            LongAnswerField.gameObject.SetActive(false);
            BoxCollider component = GetComponent<BoxCollider>();
            component.center = new Vector3(component.center.x, 123f, component.center.z);
            component.size = new Vector3(component.size.x, 614f, component.size.z);
            return 1174f;
        }
        LongAnswerField.gameObject.SetActive(false);
        BoxCollider component2 = GetComponent<BoxCollider>();
        component2.center = new Vector3(component2.center.x, 999f, component2.center.z);
        component2.size = new Vector3(component2.size.x, 1404f, component2.size.z);
        return 245f;
    }

    private void Unused39()
    {
    }

    private void Unused40()
    {
    }

    /// <summary>
    /// Fills the row with a "-" prefix, so a description of "Yes" shows as "-Yes". It groups the
    /// checkbox for SelectType 0 or 1, checks it by default in lists of at most two, and returns
    /// 160 with the input shown or 40 with it hidden.
    /// </summary>
    public float SetInfo(SurveyData data, int index, Transform radioRoot = null)
    {
        SurveyID = data.SurveyIds[index];
        SurveyDescription.text = "-" + data.Descriptions[index];
        if (data.SelectType == 0 || data.SelectType == 1)
        {
            CheckMark.spriteName = "Q_2";
            CheckMarkBG.spriteName = "Q_1";
            ClickCheck.radioButtonRoot = radioRoot;
        }
        // For a two-option list both rows are set checked here; when they share a radioRoot the
        // checkbox group governs how many stay checked, and with three options nothing is changed.
        if (data.SurveyIds.Count <= 2)
        {
            ClickCheck.isChecked = true;
        }
        surveyData = data;
        surveyIndex = index;
        // Answer type 1 shows the input and gives the collider center y -80 and height 200,
        // spanning y -180 to 20; otherwise the input is hidden and the collider spans -60 to 20
        // (center -20, height 80). Both boxes share the top edge at 20, so the hit area grows
        // downward when the input appears.
        if (data.AnswerTypes[index] == 1)
        {
            LongAnswerField.gameObject.SetActive(true);
            BoxCollider component = GetComponent<BoxCollider>();
            component.center = new Vector3(component.center.x, -80f, component.center.z);
            component.size = new Vector3(component.size.x, 200f, component.size.z);
            return 160f;
        }
        LongAnswerField.gameObject.SetActive(false);
        BoxCollider component2 = GetComponent<BoxCollider>();
        component2.center = new Vector3(component2.center.x, -20f, component2.center.z);
        component2.size = new Vector3(component2.size.x, 80f, component2.size.z);
        return 40f;
    }

    private void Unused41()
    {
    }

    public bool CheckCondition10()
    {
        return true;
    }

    public static SurveyA CreateVariant25(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("--"), new Vector3(1105f, 1167f, 1981f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(471f, 1333f, 1744f);
        return obj.GetComponent<SurveyA>();
    }

    /// <summary>
    /// Same replacement through the GetMessage lookup with another key.
    /// </summary>
    private void ShowAnswerText09()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetMessage("level_9");
    }

    /// <summary>
    /// Same replacement through the GetText lookup with another key.
    /// </summary>
    private void ShowAnswerText10()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetText("MSG_GOT_BOUNDS_MONEY");
    }

    public bool CheckCondition11()
    {
        return true;
    }

    /// <summary>
    /// Fills the row with its own prefix and sprites; it clears the check in lists of five or fewer
    /// and keeps the input hidden on both paths.
    /// </summary>
    public float SetContent_Q7(SurveyData data, int index, Transform radioRoot = null)
    {
        SurveyID = data.SurveyIds[index];
        SurveyDescription.text = "[00DD00]" + data.Descriptions[index];
        if (data.SelectType == 0 || data.SelectType == 1)
        {
            CheckMark.spriteName = "rank_D";
            CheckMarkBG.spriteName = "Item_Gmoney.png";
            ClickCheck.radioButtonRoot = radioRoot;
        }
        if (data.SurveyIds.Count <= 5)
        {
            ClickCheck.isChecked = false;
        }
        surveyData = data;
        surveyIndex = index;
        // Answer type 0 sets collider y 144, height 824, returning 1042; any other type sets y
        // 1646, height 1156, returning 614.
        if (data.AnswerTypes[index] == 0)
        {
            LongAnswerField.gameObject.SetActive(false);
            BoxCollider component = GetComponent<BoxCollider>();
            component.center = new Vector3(component.center.x, 144f, component.center.z);
            component.size = new Vector3(component.size.x, 824f, component.size.z);
            return 1042f;
        }
        LongAnswerField.gameObject.SetActive(false);
        BoxCollider component2 = GetComponent<BoxCollider>();
        component2.center = new Vector3(component2.center.x, 1646f, component2.center.z);
        component2.size = new Vector3(component2.size.x, 1156f, component2.size.z);
        return 614f;
    }

    public bool CanDo()
    {
        return true;
    }

    private void Unused42()
    {
    }

    private void Unused43()
    {
    }

    private void ShowAnswerText11()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetCaption("--");
    }

    /// <summary>
    /// Fills the row with its own prefix and sprites; lists of three or fewer clear the check, and
    /// the input is hidden on both paths.
    /// </summary>
    public float SetContent_Q8(SurveyData data, int index, Transform radioRoot = null)
    {
        SurveyID = data.SurveyIds[index];
        SurveyDescription.text = "Chapter_WeekDay" + data.Descriptions[index];
        if (data.SelectType == 0 || data.SelectType == 1)
        {
            CheckMark.spriteName = "MSG_NO_FOOD_USE_BUTTON";
            CheckMarkBG.spriteName = "Premultiplied";
            ClickCheck.radioButtonRoot = radioRoot;
        }
        if (data.SurveyIds.Count <= 3)
        {
            ClickCheck.isChecked = false;
        }
        surveyData = data;
        surveyIndex = index;
        // Answer type 1 sets collider y 1377, height 368, returning 818; any other type sets y
        // 353, height 1778, returning 55.
        if (data.AnswerTypes[index] == 1)
        {
            LongAnswerField.gameObject.SetActive(false);
            BoxCollider component = GetComponent<BoxCollider>();
            component.center = new Vector3(component.center.x, 1377f, component.center.z);
            component.size = new Vector3(component.size.x, 368f, component.size.z);
            return 818f;
        }
        LongAnswerField.gameObject.SetActive(false);
        BoxCollider component2 = GetComponent<BoxCollider>();
        component2.center = new Vector3(component2.center.x, 353f, component2.center.z);
        component2.size = new Vector3(component2.size.x, 1778f, component2.size.z);
        return 55f;
    }

    public static SurveyA CreateVariant26(GameObject parent, Vector3 localPosition)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load("MSG_GUILD_ACTION_ERROR_9"), new Vector3(1987f, 1967f, 1666f), Quaternion.identity);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPosition;
        obj.transform.localScale = new Vector3(822f, 1593f, 83f);
        return obj.GetComponent<SurveyA>();
    }

    /// <summary>
    /// Fills the row with its own prefix and sprites; lists of four or fewer clear the check, and
    /// answer type 0, not 1, shows the input.
    /// </summary>
    public float SetContent_Q9(SurveyData data, int index, Transform radioRoot = null)
    {
        SurveyID = data.SurveyIds[index];
        SurveyDescription.text = "Unlit/Transparent Colored" + data.Descriptions[index];
        if (data.SelectType == 0 || data.SelectType == 1)
        {
            CheckMark.spriteName = "enemy_Name";
            CheckMarkBG.spriteName = "Char_Name";
            ClickCheck.radioButtonRoot = radioRoot;
        }
        if (data.SurveyIds.Count <= 4)
        {
            ClickCheck.isChecked = false;
        }
        surveyData = data;
        surveyIndex = index;
        // Answer type 0 shows the input with collider y 1072, height 166, returning 1650; any
        // other type hides it with y 157, height 1086, returning 636.
        if (data.AnswerTypes[index] == 0)
        {
            LongAnswerField.gameObject.SetActive(true);
            BoxCollider component = GetComponent<BoxCollider>();
            component.center = new Vector3(component.center.x, 1072f, component.center.z);
            component.size = new Vector3(component.size.x, 166f, component.size.z);
            return 1650f;
        }
        LongAnswerField.gameObject.SetActive(false);
        BoxCollider component2 = GetComponent<BoxCollider>();
        component2.center = new Vector3(component2.center.x, 157f, component2.center.z);
        component2.size = new Vector3(component2.size.x, 1086f, component2.size.z);
        return 636f;
    }

    /// <summary>
    /// Same replacement through the GetMessage lookup.
    /// </summary>
    private void ShowAnswerText12()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetMessage("MSG_PVP_RESULT_3");
    }

    private void ShowAnswerText13()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetMessage("MSG_COUNTRYWAR_BOSS_DETAIL_TIME_REMAINING");
    }

    /// <summary>
    /// Same replacement through the GetTooltip lookup.
    /// </summary>
    private void ShowAnswerText14()
    {
        AnswerField.text = Main.gGlobal.dataManager.stringTable.GetTooltip("[-]>[FF0000]");
    }

    private void Unused44()
    {
    }
}
