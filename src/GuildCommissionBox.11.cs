/*
 * Fills one guild commission entry of a Unity UI from an NKM_GUILD_COMMISSION_POSTING_DATA record
 * and sets the state of its buy button. SetPreviewData and SetData follow the same path. Each
 * copies the posting id, fee, expiry and caller UID into instance fields and runs a parameterless
 * refresh step. Each then picks an icon texture, icon visibility and a stored icon name by
 * reward_type, and finally writes the name, description, price and time labels. The two differ in
 * the refresh step they call, the image loaders they use, the reward types they handle and the
 * time formatter they use. RefreshBuyButton reads one instance field and the global guild data to
 * enable or disable the buy button.
 */
using NKCDefine;
using NKCW;
using NKM;
using UnityEngine;

public partial class GuildCommissionBox : MonoBehaviour
{
	public void SetPreviewData(NKM_GUILD_COMMISSION_POSTING_DATA cNKM_GUILD_COMMISSION_POSTING_DATA, uint myUID)
	{
		// A null posting is ignored entirely, so every field, icon and label keeps whatever an
		// earlier call left.
		if (cNKM_GUILD_COMMISSION_POSTING_DATA != null)
		{
			ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = cNKM_GUILD_COMMISSION_POSTING_DATA.postingId;
			ʊʊʋʌʊʌʊʊʊʊʌʍʋʌʋʍʌʍʊʌʋʊʊ = cNKM_GUILD_COMMISSION_POSTING_DATA.comissionFee;
			ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = cNKM_GUILD_COMMISSION_POSTING_DATA.expireDateUtc;
			ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = myUID;
			ʊʊʌʍʋʊʍʌʍʊʊʋʍʋʊʊʊʍʊʋʋʋʊ();
			// At most one branch runs. For a reward_type with no branch here, the active state of
			// both icons and the stored icon name stay unchanged, but the labels below are still
			// rewritten.
			if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_MISC)
			{
				// This branch assigns no icon name, so that field keeps its value from an earlier
				// call.
				Main.gImgManager.LoadIcon(ImageManager.imagePathOnlineItem, "item_QuestItem", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(true);
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_MISSION_POINT)
			{
				Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, "RPC Warning: NetObject Read: null object, classId = 0", textureIcon);
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "MSG_GUILD_PAGE_HRM_APPOINT_ASS_TAG";
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_ITEM)
			{
				Main.gImgManager.LoadLocalPic(ImageManager.imagePathOnlineItem, "MSG_RANKING_INFO_GUILD_POINT_HEADER", textureIcon);
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "Reward_battle";
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_UNIT)
			{
				Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, "WarCity_NTargetSkill_id", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(true);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "MSG_CHARGE_SHOP_EMONEY_ICON";
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_SKIN)
			{
				// When the mission lookup returns null, nothing is loaded into textureIcon, yet it
				// is still activated.
				NKMMissionTemplet nKMMissionTemplet = Main.gGlobal.m_NKMTempletContainer.MissionTemplets.GetMission(cNKM_GUILD_COMMISSION_POSTING_DATA.reward_id);
				if (nKMMissionTemplet != null)
				{
					Main.gImgManager.LoadIcon(ImageManager.imagePath, nKMMissionTemplet.m_ImageName + "RTP_ShareReward", textureIcon);
				}
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_EQUIP)
			{
				// The texture and the stored icon name are updated only when the equip template is
				// found; the icons are hidden in either case.
				NKMItemEquipTemplet nKMItemEquipTemplet = Main.gGlobal.m_NKMTempletContainer.EquipTemplets.EquipItem(cNKM_GUILD_COMMISSION_POSTING_DATA.reward_id);
				if (nKMItemEquipTemplet != null)
				{
					Main.gImgManager.LoadPicCached(ImageManager.imagePathOnlineItem, nKMItemEquipTemplet.m_Interior + "[-]", textureIcon);
					ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = nKMItemEquipTemplet.m_Interior;
				}
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(false);
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_EMOTICON)
			{
				Main.gImgManager.LoadLocalPic(ImageManager.imagePathOnlineItem, "MSG_ATTR_INT", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "battleShadow";
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_WORLDMAP_CITIZEN)
			{
				// The texture path is GetPath's result with a suffix appended, and the icon name
				// comes from GetText; both calls go through m_OrgNKM.
				Main.gImgManager.LoadPicCached(ImageManager.imagePathOnlineItem, Main.gGlobal.m_NKMTempletContainer.m_OrgNKM.GetPath("ReconnectServer") + "Honor_ChapterStatus", textureIcon);
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = Main.gGlobal.m_NKMTempletContainer.m_OrgNKM.GetText("MSG_CHAR_LOGIN_FAIL");
			}
			labelName.text = cNKM_GUILD_COMMISSION_POSTING_DATA.commissionText;
			labelDesc.text = cNKM_GUILD_COMMISSION_POSTING_DATA.descText;
			labelPrice.text = cNKM_GUILD_COMMISSION_POSTING_DATA.comissionFee.ToString();
			// The expiry field goes through the short formatter here, whereas SetData uses
			// SecondToTimeString for the same label.
			labelTime.text = Main.SecondToShortTimeString(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ);
		}
	}

	public void RefreshBuyButton()
	{
		// The field is cast to float before the comparison: a value of 1390 alone gives false and
		// 1391 gives true. A non-null m_GuildDailyData enables the button whatever the field
		// holds.
		bool flag = (float)ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1390f || Main.gGuildData.m_GuildDailyData != null;
		// buttonBuy.enabled and uiButtonBuy.isEnabled are both set from the same flag, so they
		// always agree after this call.
		buttonBuy.enabled = flag;
		uiButtonBuy.isEnabled = flag;
		// An enabled button gets "btn_off" and a disabled one gets the other sprite name.
		spriteBuyButton.spriteName = (flag ? "btn_off" : "MSG_CREATE_GUILD_GEM_CREATE_CONFIRM");
	}

	/// <summary>
	/// Same flow as SetPreviewData, but it calls UpdateColdDownTime, and every branch uses LoadPic
	/// with a file name ending in ".png".
	/// </summary>
	public void SetData(NKM_GUILD_COMMISSION_POSTING_DATA cNKM_GUILD_COMMISSION_POSTING_DATA, uint myUID)
	{
		if (cNKM_GUILD_COMMISSION_POSTING_DATA != null)
		{
			ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = cNKM_GUILD_COMMISSION_POSTING_DATA.postingId;
			ʊʊʋʌʊʌʊʊʊʊʌʍʋʌʋʍʌʍʊʌʋʊʊ = cNKM_GUILD_COMMISSION_POSTING_DATA.comissionFee;
			ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = cNKM_GUILD_COMMISSION_POSTING_DATA.expireDateUtc;
			ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = myUID;
			// UpdateColdDownTime runs after all four fields are assigned and before any icon or
			// label is set.
			UpdateColdDownTime();
			if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_MISC)
			{
				// Like the preview's RT_MISC branch, this one leaves the stored icon name
				// untouched.
				Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "Item_coin.png", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_EQUIP)
			{
				NKMItemEquipTemplet nKMItemEquipTemplet = Main.gGlobal.m_NKMTempletContainer.EquipTemplets.EquipItem(cNKM_GUILD_COMMISSION_POSTING_DATA.reward_id);
				if (nKMItemEquipTemplet != null)
				{
					Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, nKMItemEquipTemplet.m_Interior + ".png", textureIcon);
					// The stored icon name is m_Interior without the ".png" that the loaded file
					// name carries.
					ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = nKMItemEquipTemplet.m_Interior;
				}
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_MOLD)
			{
				Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "shopItem035.png", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "shopItem035";
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_SKILL)
			{
				Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "shopItem087.png", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "shopItem087";
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_SKIN)
			{
				Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "shopItem088.png", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "shopItem088";
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_MISSION_POINT)
			{
				// Mission rewards load from imagePath into textureIcon2 rather than textureIcon,
				// and only textureIcon2 is shown. If the mission is not found, nothing is loaded,
				// but textureIcon2 is still activated.
				NKMMissionTemplet nKMMissionTemplet = Main.gGlobal.m_NKMTempletContainer.MissionTemplets.Mission(cNKM_GUILD_COMMISSION_POSTING_DATA.reward_id);
				if (nKMMissionTemplet != null)
				{
					Main.gImgManager.LoadPic(ImageManager.imagePath, nKMMissionTemplet.m_ImageName + ".png", textureIcon2);
				}
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(true);
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_ITEM)
			{
				// RT_ITEM uses the same EquipTemplets.EquipItem lookup by reward_id as RT_EQUIP,
				// so the two branches produce the same texture, name and visibility.
				NKMItemEquipTemplet nKMItemEquipTemplet2 = Main.gGlobal.m_NKMTempletContainer.EquipTemplets.EquipItem(cNKM_GUILD_COMMISSION_POSTING_DATA.reward_id);
				if (nKMItemEquipTemplet2 != null)
				{
					Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, nKMItemEquipTemplet2.m_Interior + ".png", textureIcon);
					ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = nKMItemEquipTemplet2.m_Interior;
				}
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_OPERATOR)
			{
				Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "shopItem074.png", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "shopItem074";
			}
			else if (cNKM_GUILD_COMMISSION_POSTING_DATA.reward_type == NKM_REWARD_TYPE.RT_USER_EXP)
			{
				// GetNKCWPath is called twice with the same key: once to build the ".png" file to
				// load, and once for the stored icon name without the extension.
				Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, Main.gGlobal.m_NKMTempletContainer.m_OrgNKM.GetNKCWPath("MSG_CHARGE_SHOP_EMONEY_ICON") + ".png", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = Main.gGlobal.m_NKMTempletContainer.m_OrgNKM.GetNKCWPath("MSG_CHARGE_SHOP_EMONEY_ICON");
			}
			labelName.text = cNKM_GUILD_COMMISSION_POSTING_DATA.commissionText;
			labelDesc.text = cNKM_GUILD_COMMISSION_POSTING_DATA.descText;
			labelPrice.text = cNKM_GUILD_COMMISSION_POSTING_DATA.comissionFee.ToString();
			// The expiry field goes through the full SecondToTimeString here, not the short form
			// used by the preview.
			labelTime.text = Main.SecondToTimeString(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ);
		}
	}
}
