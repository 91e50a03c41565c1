/*
 * Fills one mission-reward cell of a Unity UI from a MilitaryMissionItem. It looks up the
 * mission's CSV row, the shared timer manager and the item or partner tables, then writes labels,
 * icon, press permission and a selection frame. UpdateView and UpdateHonorView take the item, use
 * different lookup tables, and finish by storing it in a field. UpdateFestivalView,
 * UpdateGSModView and the click handler read that stored item, so one of the first two must run
 * first. A float countdown field is seeded from the item and then grown each frame by Update, and
 * two static factories instantiate prefabs under a parent and return this component.
 */
using System;
using UnityEngine;

public partial class GuildWarItemUseBox : MonoBehaviour
{
	/// <summary>
	/// Regular-mission version: the mission row comes from GetMissionByKey and the item and partner
	/// rows from GetItemInfo and GetPartnerInfo. A null item leaves the view and the stored item
	/// unchanged.
	/// </summary>
	public void UpdateView(MilitaryMissionItem onPressControll)
	{
		if (onPressControll == null)
		{
			return;
		}
		MilitaryMissionInfoCSV militaryMissionInfoCSV = Main.gGlobal.configMgr.itemInfoMgr.GetMissionByKey(onPressControll.MissionID);
		MilitaryMissionTimer militaryMissionTimer = null;
		// If the timer manager has no timer for this mission, the variable stays null and the else
		// branch shows a count of 1.
		Main.m_MilitaryMissionTimerMgr.mAllTimer.TryGetValue(onPressControll.MissionID, out militaryMissionTimer);
		this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = militaryMissionInfoCSV.ItemID;
		this.ʌʊʊʋʍʌʋʊʍʌʌʍʍʍʌʌʊʍʊʊʊʋʍ = militaryMissionInfoCSV.Name;
		this.ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = militaryMissionInfoCSV.imageUrl;
		if (militaryMissionTimer != null)
		{
			this.labelRemain.text = Main.gGlobal.configMgr.lang.GetLanguageByKey("MSG_DAY_LOGIN_CONFIRM_BUTTON") + militaryMissionTimer.currentCount.ToString();
		}
		else
		{
			this.labelRemain.text = Main.gGlobal.configMgr.lang.GetLanguageText("IntBattle_1on1_single_left") + 1.ToString();
		}
		this.labelDescription.text = militaryMissionInfoCSV.Description;
		this.ʌʋʋʋʊʌʌʊʍʌʊʌʊʋʍʋʌʍʌʍʋʌʌ = militaryMissionInfoCSV.Description;
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ = 858f;
		uint num = 1U;
		// When UniqueID is absent, TryGetValue overwrites num with 0 rather than keeping the
		// initial 1, so the timestamp below becomes the Unix epoch.
		Main.m_MilitaryMissionTimerMgr.m_UniqueAndTime.TryGetValue(onPressControll.UniqueID, out num);
		// num is treated as Unix seconds in UTC and converted to local time before it is compared
		// with the server clock.
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(num).ToLocalTime();
		// Seeds the countdown as NpcLevel times 16 minus the seconds from server now to the stored
		// time. For example, NpcLevel 3 gives 48, and a stored time 20 seconds ahead of the server
		// gives 48 - 20 = 28, while a stored time in the past adds to the value.
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ = (float)(onPressControll.NpcLevel * 16U) - (float)dateTime.Subtract(Main.GetCurServerDateTime()).TotalSeconds;
		this.labelName.text = militaryMissionInfoCSV.Name;
		this.CopperShopItemOnPress.Item_CSV = Main.gGlobal.configMgr.itemInfoMgr.GetItemInfo(militaryMissionInfoCSV.ItemID);
		this.CopperShopItemOnPress.Partner_CSV = Main.gGlobal.configMgr.partnerInfoMgr.GetPartnerInfo(militaryMissionInfoCSV.ItemID);
		// Press is disabled when the item row exists with one of the listed types, or, failing
		// that, when a partner row exists; only when neither applies can the cell be pressed.
		if (this.CopperShopItemOnPress.Item_CSV != null && (this.CopperShopItemOnPress.Item_CSV.ItemType == 0 || this.CopperShopItemOnPress.Item_CSV.ItemType == 5 || this.CopperShopItemOnPress.Item_CSV.ItemType == 0 || this.CopperShopItemOnPress.Item_CSV.ItemType == 8))
		{
			this.CopperShopItemOnPress.canPress = false;
		}
		else if (this.CopperShopItemOnPress.Partner_CSV != null)
		{
			this.CopperShopItemOnPress.canPress = false;
		}
		else
		{
			this.CopperShopItemOnPress.canPress = true;
		}
		Main.gImgManager.getOnlineImage(ImageManager.imagePathOnlineItem, militaryMissionInfoCSV.imageUrl + "rtpPwd", this.icon);
		this.icon.gameObject.SetActive(true);
		// Shows the second selection frame only when the entry at curMissionID in the honor
		// component's detail list has the same ItemID as this mission.
		if (Main.gUIManager.HonorComponent.HonorDetailList[Main.gUIManager.HonorComponent.curMissionID].ItemID != militaryMissionInfoCSV.ItemID)
		{
			this.selectedFrameGO2.SetActive(false);
		}
		else
		{
			this.selectedFrameGO2.SetActive(true);
		}
		// Stored last so that later calls without arguments refresh this same item.
		this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ = onPressControll;
	}

	/// <summary>
	/// Dividing by timeScale cancels Unity's scaling of deltaTime, so the field advances in
	/// unscaled seconds.
	/// </summary>
	private void TickCountDown()
	{
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ += Time.deltaTime / Time.timeScale;
	}

	/// <summary>
	/// Setting transform.parent keeps the world pose from Instantiate, so the local position and
	/// scale assigned next decide the final placement under go.
	/// </summary>
	public static GuildWarItemUseBox Get(GameObject go)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("rider") as GameObject, new Vector3(98f, 408f, 709f), Quaternion.identity);
		gameObject.transform.parent = go.transform;
		gameObject.transform.localPosition = new Vector3(732f, 400f, 303f);
		gameObject.transform.localScale = new Vector3(901f, 900f, 871f);
		return gameObject.GetComponent<GuildWarItemUseBox>();
	}

	/// <summary>
	/// Honor-mission version of UpdateView, using the honor lookups and a multiplier of 142 per
	/// NpcLevel in the countdown; for example, NpcLevel 2 gives 284 before the time offset is
	/// subtracted.
	/// </summary>
	public void UpdateHonorView(MilitaryMissionItem onPressControll)
	{
		if (onPressControll == null)
		{
			return;
		}
		MilitaryMissionInfoCSV militaryMissionInfoCSV = Main.gGlobal.configMgr.itemInfoMgr.GetHonorMissionByKey(onPressControll.MissionID);
		MilitaryMissionTimer militaryMissionTimer = null;
		Main.m_MilitaryMissionTimerMgr.mAllTimer.TryGetValue(onPressControll.MissionID, out militaryMissionTimer);
		this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = militaryMissionInfoCSV.ItemID;
		this.ʌʊʊʋʍʌʋʊʍʌʌʍʍʍʌʌʊʍʊʊʊʋʍ = militaryMissionInfoCSV.Name;
		this.ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = militaryMissionInfoCSV.imageUrl;
		if (militaryMissionTimer != null)
		{
			this.labelRemain.text = Main.gGlobal.configMgr.lang.GetLanguageString("bar2") + militaryMissionTimer.currentCount.ToString();
		}
		else
		{
			this.labelRemain.text = Main.gGlobal.configMgr.lang.GetLanguageByKey("MSG_MAX_FOOD_RECOVERY") + 1.ToString();
		}
		this.labelDescription.text = militaryMissionInfoCSV.Description;
		this.ʌʋʋʋʊʌʌʊʍʌʊʌʊʋʍʋʌʍʌʍʋʌʌ = militaryMissionInfoCSV.Description;
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ = 804f;
		uint num = 1U;
		Main.m_MilitaryMissionTimerMgr.m_UniqueAndTime.TryGetValue(onPressControll.UniqueID, out num);
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(num).ToLocalTime();
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ = (float)(onPressControll.NpcLevel * 142U) - (float)dateTime.Subtract(Main.GetCurServerDateTime()).TotalSeconds;
		this.labelName.text = militaryMissionInfoCSV.Name;
		this.CopperShopItemOnPress.Item_CSV = Main.gGlobal.configMgr.itemInfoMgr.GetHonorItemInfo(militaryMissionInfoCSV.ItemID);
		this.CopperShopItemOnPress.Partner_CSV = Main.gGlobal.configMgr.partnerInfoMgr.GetHonorPartnerInfo(militaryMissionInfoCSV.ItemID);
		// Unlike UpdateView, a found partner row leaves the cell pressable, so only the listed
		// item types disable press.
		if (this.CopperShopItemOnPress.Item_CSV != null && (this.CopperShopItemOnPress.Item_CSV.ItemType == 1 || this.CopperShopItemOnPress.Item_CSV.ItemType == 8 || this.CopperShopItemOnPress.Item_CSV.ItemType == 6 || this.CopperShopItemOnPress.Item_CSV.ItemType == 7))
		{
			this.CopperShopItemOnPress.canPress = false;
		}
		else if (this.CopperShopItemOnPress.Partner_CSV != null)
		{
			this.CopperShopItemOnPress.canPress = true;
		}
		else
		{
			this.CopperShopItemOnPress.canPress = true;
		}
		Main.gImgManager.getOnlineImage(ImageManager.imagePathOnlineItem, militaryMissionInfoCSV.imageUrl + "--", this.icon);
		this.icon.gameObject.SetActive(true);
		if (Main.gUIManager.HonorComponent.HonorDetailList[Main.gUIManager.HonorComponent.curMissionID].ItemID != militaryMissionInfoCSV.ItemID)
		{
			this.selectedFrameGO2.SetActive(false);
		}
		else
		{
			this.selectedFrameGO2.SetActive(true);
		}
		this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ = onPressControll;
	}

	/// <summary>
	/// Refreshes just the remaining-count label for the stored item, and does nothing until
	/// UpdateView or UpdateHonorView has stored a non-null item. Without a timer it shows 0, not 1.
	/// </summary>
	public void UpdateFestivalView()
	{
		if (this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ == null)
		{
			return;
		}
		MilitaryMissionInfoCSV militaryMissionInfoCSV = Main.gGlobal.configMgr.itemInfoMgr.GetFestivalMissionByKey(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.MissionID);
		MilitaryMissionTimer militaryMissionTimer = null;
		Main.m_MilitaryMissionTimerMgr.mAllTimer.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.MissionID, out militaryMissionTimer);
		if (militaryMissionTimer != null)
		{
			this.labelRemain.text = Main.gGlobal.configMgr.lang.GetLanguageMessage("MSG_GUILD_PAGE_ALTAR_ELEMENT_NOT_ENOUGH_MESSAGE") + militaryMissionTimer.currentCount.ToString();
		}
		else
		{
			this.labelRemain.text = Main.gGlobal.configMgr.lang.GetLanguageLabel("MSG_INTENSIFY_RESULT_SKILL_3_HEADER") + 0.ToString();
		}
	}

	/// <summary>
	/// Wires the button callback to OnSelectedClick and starts with the select frame hidden.
	/// </summary>
	private void InitButton()
	{
		this.buttonSelect.onButtonClick = new GOButton.OnButtonClick(this.OnSelectedClick);
		this.ShowSelectFrame(false);
	}

	/// <summary>
	/// Reads UniqueID from the stored item, so UpdateView or UpdateHonorView must have stored one
	/// before the button is clicked.
	/// </summary>
	private void OnSelectedClick()
	{
		Main.SetActiveItemBox(7, string.Empty);
		Main.m_MilitaryMissionTimerMgr.TakeTimer(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.UniqueID);
	}

	/// <summary>
	/// Controls selectedFrameGO, which is separate from selectedFrameGO2 set by the update methods.
	/// </summary>
	public void UpdateSelectStatus(bool isShow)
	{
		this.selectedFrameGO.SetActive(isShow);
	}

	private void SignalHonorUpdate()
	{
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ += Time.deltaTime / Time.timeScale;
	}

	/// <summary>
	/// Same as UpdateFestivalView but with the regular mission table, a fallback count of 1 and
	/// different language lookups.
	/// </summary>
	public void UpdateGSModView()
	{
		if (this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ == null)
		{
			return;
		}
		MilitaryMissionInfoCSV militaryMissionInfoCSV = Main.gGlobal.configMgr.itemInfoMgr.GetMissionByKey(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.MissionID);
		MilitaryMissionTimer militaryMissionTimer = null;
		Main.m_MilitaryMissionTimerMgr.mAllTimer.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.MissionID, out militaryMissionTimer);
		if (militaryMissionTimer != null)
		{
			this.labelRemain.text = Main.gGlobal.configMgr.lang.GetLanguageValue("MSG_BUTTON_CONFIRM") + militaryMissionTimer.currentCount.ToString();
		}
		else
		{
			this.labelRemain.text = Main.gGlobal.configMgr.lang.GetLanguageEntry("MSG_ACTION_ERROR_3") + 1.ToString();
		}
	}

	private void TickGSModCountDown()
	{
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ += Time.deltaTime / Time.timeScale;
	}

	/// <summary>
	/// Unity calls this every frame, so after being seeded the countdown field grows continuously
	/// by unscaled elapsed time.
	/// </summary>
	private void Update()
	{
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ += Time.deltaTime / Time.timeScale;
	}

	/// <summary>
	/// Same placement steps as Get, but loads the HonorDetail prefab.
	/// </summary>
	public static GuildWarItemUseBox ReturnPrefebHolder(GameObject go)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/UI/HonorDetail") as GameObject, new Vector3(777f, 51f, 1486f), Quaternion.identity);
		gameObject.transform.parent = go.transform;
		gameObject.transform.localPosition = new Vector3(1650f, 1123f, 1501f);
		gameObject.transform.localScale = new Vector3(1173f, 1063f, 45f);
		return gameObject.GetComponent<GuildWarItemUseBox>();
	}

	private int ActionKSID = 2;

	private int ActionDay = 5;

	private int WorldCupID = 27;

	private int ZJKillingID = 28;

	private int GoldSessionID = 56;
}
