/*
 * Shows one item entry in a UI list: its name, a rate text and an icon. The static InitMenu
 * factories load a prefab from a Resources path, clone it, put it under a given parent, place and
 * scale it, and return its GuildWarInfoBuildItem component. A caller then fills that component
 * through one of the SetInfo methods. Each SetInfo looks up the item id in Main.gGlobal.itemRows
 * and, only when a row is found, writes the name and the rate plus a fixed suffix, then asks
 * Main.gImgManager to load the row's imageName plus a suffix into ItemTexture.
 */
using UnityEngine;

public class GuildWarInfoBuildItem : MonoBehaviour
{
/// <summary>
/// Passed straight to the image manager as the target of every icon load, so it belongs to the
/// prefab instance rather than being created here.
/// </summary>
public UITexture ItemTexture;
	/// <summary>
	/// Receives the item row's name on each successful SetInfo call.
	/// </summary>
	public UILabel Label_itemName;
	/// <summary>
	/// Receives the integer rate joined with a suffix string, so its text always starts with the
	/// rate's decimal digits, including a leading minus for negative rates.
	/// </summary>
	public UILabel Label_itemRate;

	private void Update()
	{}
	/// <summary>
	/// Same steps as InitMenu, but with a different resource path, spawn position and local scale.
	/// </summary>
	public static GuildWarInfoBuildItem InitMenu1(GameObject parent, Vector3 localPosition)
	{
		// The spawn position given here is replaced once localPosition is set below, so only the
		// resource path affects the result of this call.
		var obj = (GameObject)Instantiate(Resources.Load("[-]") as GameObject, new Vector3(1859, 557, 907), Quaternion.identity);
		// Assigning transform.parent keeps the world position, rotation and scale, so the local
		// values must be written after this line to be relative to the parent.
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = localPosition;
		obj.transform.localScale =new Vector3(1295, 1508, 1584);
		return obj.GetComponent<GuildWarInfoBuildItem>();
	}

	/// <summary>
	/// When the id has no row, this returns without touching the labels or the texture, so a reused
	/// entry keeps its earlier contents.
	/// </summary>
	public void SetInfo1(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "RTP_ColosseumWeather";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "button_B_blue", ItemTexture);
		}
	}
	public void SetInfo2(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "MSG_BOSS_ATTACK_MESSAGE_2";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER", ItemTexture);
		}
	}
	public void SetInfo3(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "[-]/";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "Lv ", ItemTexture);
		}
	}

	/// <summary>
	/// Builds one entry from the prefab at Prefab/UI/GuildWarInfoBuildItem. If nothing is stored at
	/// that path, Resources.Load yields null and the clone cannot be made.
	/// </summary>
	public static GuildWarInfoBuildItem InitMenu(GameObject parent, Vector3 localPosition)
	{
		// The world position (0,0,5) is only temporary. The later localPosition assignment decides
		// where the entry sits under the parent.
		var obj = (GameObject)Instantiate(Resources.Load("Prefab/UI/GuildWarInfoBuildItem") as GameObject, new Vector3(0,0,5), Quaternion.identity);
		obj.transform.parent = parent.transform;
		// Set after parenting so the offset is measured from the parent's origin. For example,
		// (0,-40,0) places the entry 40 units below the parent's pivot.
		obj.transform.localPosition = localPosition;
		// Unit scale relative to the parent. Without this, the parenting step would leave a
		// localScale that cancels the parent's own scale.
		obj.transform.localScale = new Vector3(1,1,1);
		// Returns null if the cloned prefab has no GuildWarInfoBuildItem component, and callers
		// would then fail on their first SetInfo call.
		return obj.GetComponent<GuildWarInfoBuildItem>();
	}

	private void Start()
	{}

	public static GuildWarInfoBuildItem InitMenu2(GameObject parent, Vector3 localPosition)
	{
		var obj = (GameObject)Instantiate(Resources.Load("Error:maxShift > AH_CODE_MAX_LEN") as GameObject, new Vector3(1818, 62, 1470), Quaternion.identity);
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = localPosition;
		obj.transform.localScale =new Vector3(1101, 530, 1168);
		return obj.GetComponent<GuildWarInfoBuildItem>();
	}

	public void SetInfo4(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "00";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "Mana increases the number of spells that can be cast", ItemTexture);
		}
	}
	public GuildWarInfoBuildItem()
	{}
	public void SetInfo5(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			// Unlike most variants here, this one loads the icon through LoadPic rather than
			// LoadImage.
			Label_itemRate.text = rate + "Prefab/UI/Dungeon/One Dungeon Reward";
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, data.imageName + "bar1", ItemTexture);
		}
	}
	public void SetInfo6(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "rank_E";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "MSG_GUILD_POP_JOIN_REQUEST_DIALOG_ACCEPT_BUTTON", ItemTexture);	
		}
	}

	public static GuildWarInfoBuildItem InitMenu3(GameObject parent, Vector3 localPosition)
	{
		var obj = (GameObject)Instantiate(Resources.Load("-") as GameObject, new Vector3(1925, 1140, 1194), Quaternion.identity);
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = localPosition;
		obj.transform.localScale =new Vector3(1174, 221, 1868);
		return obj.GetComponent<GuildWarInfoBuildItem>();
	}

	public void SetInfo7(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "ranking_s";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + ": ", ItemTexture);
		}
	}
	public void SetInfo8(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "_atk02";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "MSG_BUTTON_CONFIRM", ItemTexture);
		}
	}
	/// <summary>
	/// Fills the entry for a given item. The row is looked up by id in Main.gGlobal.itemRows. The
	/// label and icon steps run only inside the non-null branch, so an unknown id changes nothing.
	/// </summary>
	public void SetInfo(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			// The int is concatenated as text with no clamping or rounding. For example, a rate of
			// 25 shows "25%", and 150 shows "150%".
			Label_itemRate.text = rate + "%";
			// The icon file name is the row's imageName with ".png" appended. For example, an
			// imageName of "sword" requests "sword.png" from the imagePathOnlineItem folder
			// through LoadPic.
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, data.imageName + ".png", ItemTexture);
		}
	}

	/// <summary>
	/// Follows the same instantiate, parent, position, scale and GetComponent order as InitMenu,
	/// using its own path and values.
	/// </summary>
	public static GuildWarInfoBuildItem InitMenu4(GameObject parent, Vector3 localPosition)
	{
		var obj = (GameObject)Instantiate(Resources.Load("MSG_SELL_CARD_MESSAGE_5") as GameObject, new Vector3(731, 59, 1499), Quaternion.identity);
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = localPosition;
		obj.transform.localScale =new Vector3(1860, 1983, 1984);
		return obj.GetComponent<GuildWarInfoBuildItem>();
	}

	public void SetInfo9(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "MSG_INTENSIFY_PAGE_ENHANCE_ITEM_HEADER";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "RegistersrvId:", ItemTexture);
		}
	}

	/// <summary>
	/// The same lookup-then-fill pattern, with this variant's own rate suffix and icon-name suffix.
	/// </summary>
	public void SetInfo10(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "RTP/onlineShopImg/";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "j", ItemTexture);
		}
	}

	public void SetInfo11(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "EnemyChar_TalkWinSingled";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "buff006_p", ItemTexture);
		}
	}
	/// <summary>
	/// The transform order matters as in InitMenu: parent first, then local position and scale.
	/// </summary>
	public static GuildWarInfoBuildItem InitMenu5(GameObject parent, Vector3 localPosition)
	{
		var obj = (GameObject)Instantiate(Resources.Load("MSG_CHANGE_FORMATION_HEADER") as GameObject, new Vector3(776, 779, 1206), Quaternion.identity);
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = localPosition;
		obj.transform.localScale =new Vector3(339, 1722, 618);
		return obj.GetComponent<GuildWarInfoBuildItem>();
	}
	public static GuildWarInfoBuildItem InitMenu6(GameObject parent, Vector3 localPosition)
	{
		var obj = (GameObject)Instantiate(Resources.Load("level_1") as GameObject, new Vector3(646, 1999, 1055), Quaternion.identity);
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = localPosition;
		obj.transform.localScale =new Vector3(1440, 1413, 629);
		return obj.GetComponent<GuildWarInfoBuildItem>();
	}

	public void SetInfo12(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + " ReadobjId:";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "Prefab/UI/Panel PopupCardGet_anim", ItemTexture);
		}
	}

	public void SetInfo13(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "MSG_GUILD_SEND_JOIN_REQUEST_DIALOG_INPUT_WATER_MARK";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "MSG_MARKET_BUY_COIN_HEADER", ItemTexture);
		}
	}
	public static GuildWarInfoBuildItem InitMenu7(GameObject parent, Vector3 localPosition)
	{
		var obj = (GameObject)Instantiate(Resources.Load("OnSubmit") as GameObject, new Vector3(55, 438, 1446), Quaternion.identity);
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = localPosition;
		obj.transform.localScale =new Vector3(1058, 1286, 115);
		return obj.GetComponent<GuildWarInfoBuildItem>();
	}

	public static GuildWarInfoBuildItem InitMenu8(GameObject parent, Vector3 localPosition)
	{
		var obj = (GameObject)Instantiate(Resources.Load("MSG_CHAPTERSTATUS_") as GameObject, new Vector3(213, 1744, 1851), Quaternion.identity);
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = localPosition;
		obj.transform.localScale =new Vector3(237, 375, 1975);
		return obj.GetComponent<GuildWarInfoBuildItem>();
	}

	public void SetInfo14(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "dulpucate key";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "terrain_skillType8", ItemTexture);
		}
	}
	/// <summary>
	/// Appends the same one-character suffix both to the rate text and to the icon name.
	/// </summary>
	public void SetInfo15(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "/";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "/", ItemTexture);
		}
	}
	public void SetInfo16(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			// The ".png" suffix goes on the rate label here, not on the icon name, so a rate of 3
			// reads "3.png".
			Label_itemRate.text = rate + ".png";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "MSG_LAST_UPDATE_TIME_1", ItemTexture);
		}
	}

	public void SetInfo17(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "Prefab/UI/OneHonorTitle";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "Prefab/Effect/CardEffect/FogEffect", ItemTexture);
		}
	}

	public void SetInfo18(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "ChainTeamEnemy_Point";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "MSG_RANKING_INFO_GUILD_POINT_HEADER", ItemTexture);
		}
	}
	/// <summary>
	/// If the row exists, the rate label reads the number followed by a literal "0". For example, a
	/// rate of 5 displays "50".
	/// </summary>
	public void SetInfo19(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "0";
			// This icon request goes through LoadPic, as in SetInfo and SetInfo5.
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, data.imageName + "dulpucate key", ItemTexture);
		}
	}
	public void SetInfo20(uint itemId, int rate)
	{
		var data = Main.gGlobal.itemRows.Get(itemId);
		if (data != null) {
			Label_itemName.text = data.name;
			Label_itemRate.text = rate + "Prefab/Effect/WeatherEffect/RainingEffect";
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, data.imageName + "MSG_TOURNAMENT_DO_BET", ItemTexture);
		}
	}

	/// <summary>
	/// Ends the set of factory variants. Like the others, it returns the component from a fresh
	/// clone placed under the given parent.
	/// </summary>
	public static GuildWarInfoBuildItem InitMenu9(GameObject parent, Vector3 localPosition)
	{
		var obj = (GameObject)Instantiate(Resources.Load("MSG_GUILD_PAGE_HRM_APPOINT_ASS_TAG") as GameObject, new Vector3(674, 1814, 1899), Quaternion.identity);
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = localPosition;
		obj.transform.localScale =new Vector3(1682, 576, 1179);
		return obj.GetComponent<GuildWarInfoBuildItem>();
	}
}
