/*
 * Drives a commission panel attached to an NPC. SetEnemyInfo copies a NetConnEnemy's id, points
 * and rarity, plus a deadline in Unix seconds, into fields; it then picks icons by Result and
 * fills the labels. Three RemainTime variants turn that deadline into a remaining-seconds field,
 * capped by the rarity value, and show it on labelCountdown. The BuyPriceUpdate variants read the
 * same field, together with guild membership, to enable or disable the buy button.
 * RefreshToRareEnemy and RefreshToRareSteal relabel the button and replace its click handler.
 */
using System;
using UnityEngine;

public partial class GuildCommissionBox : MonoBehaviour
{
	/// <summary>
	/// With no guild, a single-button popup is shown. A member whose position is below the value
	/// copied from the enemy's Points gets a different single-button popup. Anyone else gets a
	/// two-button confirmation, with the delegate field passed in as its handler.
	/// </summary>
	private void ClickBuyButton()
	{
		if (Main.mSelf.myGuild != null)
		{
			if (Main.mSelf.myGuild.myMemberPosition < ʊʊʋʌʊʌʊʊʊʊʌʍʋʌʋʍʌʍʊʌʋʊʊ)
			{
				Main.ShowPopUpBox(Main.gGlobal.language.GetString(": "), 0, null);
			}
			else
			{
				string msg = string.Format(Main.gGlobal.language.GetString("MSG_WARRIOR_TIME_SOON"));
				Main.ShowPopUpBox2Button(msg, 1, true, ʌʍʌʊʌʌʌʍʍʌʌʌʍʍʋʍʊʋʊʍʌʊʊ, null);
			}
		}
		else
		{
			Main.ShowPopUpBox(Main.gGlobal.language.GetString("Chapter_EndDay"), 0, null);
		}
	}

	public void BuyPriceUpdate()
	{
		// The button is enabled when the remaining-seconds field exceeds the threshold or the
		// player belongs to a guild. With no guild and at most 1258 seconds left, it is disabled
		// and given the other sprite.
		if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1258f || Main.mSelf.myGuild != null)
		{
			buttonBuy.enabled = true;
			uiButtonBuy.isEnabled = true;
			spriteBuyButton.spriteName = "noUp_a";
		}
		else
		{
			buttonBuy.enabled = false;
			uiButtonBuy.isEnabled = false;
			spriteBuyButton.spriteName = "rank_B";
		}
	}

	/// <summary>
	/// The stored deadline counts seconds from the Unix epoch and is converted to local time before
	/// it is compared with Main.CurrentDateTime.
	/// </summary>
	public void RemainTimeUpdate()
	{
		DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		d = d.AddSeconds(ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ).ToLocalTime();
		DateTime dateTime = Main.CurrentDateTime();
		if (dateTime >= d)
		{
			ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 0u;
		}
		else
		{
			TimeSpan timeSpan = d.Subtract(dateTime);
			// The remaining seconds are only taken from the deadline when the field is zero; a
			// nonzero value is kept as is and only capped by the Rarity-derived bound. For
			// example, with a deadline 90 s away, the field at 0 and a bound of 60, the field ends
			// at 60.
			if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0)
			{
				ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = (uint)timeSpan.TotalSeconds;
			}
			if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ)
			{
				ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
			}
			labelCountdown.text = Main.SecondToTimeStringWithoutDay(ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
		}
		// Zero means the deadline has passed, so the countdown hides and the buy label shows. A
		// value of exactly 1 shows both labels.
		labelCountdown.enabled = ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ != 0;
		labelBuyButton.enabled = ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ <= 1u;
		
		ʊʍʌʋʍʌʋʌʋʊʊʌʋʌʍʍʍʋʊʌʋʌʌ();
	}

	public void BuyPriceUpdate2()
	{
		if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1912f || Main.mSelf.myGuild != null)
		{
			buttonBuy.enabled = true;
			uiButtonBuy.isEnabled = true;
			spriteBuyButton.spriteName = "button_B";
		}
		else
		{
			buttonBuy.enabled = false;
			uiButtonBuy.isEnabled = false;
			spriteBuyButton.spriteName = "Audio/rtp_sfx25";
		}
	}

	/// <summary>
	/// Time.time goes into the same field RefreshToRareSteal writes. The click handler is replaced
	/// by assignment, so whichever refresh ran last decides what the buy button does.
	/// </summary>
	private void RefreshToRareEnemy()
	{
		ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
		labelBuyButton.text = Main.gGlobal.language.GetString("EnemyChar_Rare");
		
		buttonBuy.onButtonClick = ʊʋʊʊʌʌʍʍʌʊʊʌʊʍʌʋʊʍʊʌʋʊʊ;
	}

	public void RemainTimeUpdateWarrior()
	{
		DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		d = d.AddSeconds(ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ).ToLocalTime();
		DateTime dateTime = Main.CurrentDateTime();
		if (dateTime >= d)
		{
			// Unlike RemainTimeUpdate, an expired deadline leaves the field at 1. The buy label
			// (enabled when nonzero) then shows while the countdown (enabled above 1) hides.
			ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 1u;
		}
		else
		{
			TimeSpan timeSpan = d.Subtract(dateTime);
			if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0u)
			{
				ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = (uint)timeSpan.TotalSeconds;
			}
			if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ)
			{
				ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
			}
			labelCountdown.text = Main.SecondToTimeStringWithoutDay(ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
		}
		labelCountdown.enabled = ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1u;
		labelBuyButton.enabled = (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ != 0u) ? true : false;
		ʌʍʌʌʌʋʋʍʊʊʍʍʋʋʍʌʍʊʊʊʍʍʍ();
	}

	private void RefreshToRareSteal()
	{
		ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
		labelBuyButton.text = Main.gGlobal.language.GetString("item_Steal");
		
		buttonBuy.onButtonClick = ʋʌʌʍʍʋʋʋʋʊʌʌʌʊʋʌʍʌʌʋʍʍʊ;
	}

	/// <summary>
	/// The world position given to Instantiate is superseded, because localPosition and localScale
	/// are then set relative to npcGO after parenting. The result is whatever GuildCommissionBox
	/// component the loaded prefab carries.
	/// </summary>
	public static GuildCommissionBox CreateGuildCommission(GameObject npcGO)
	{
		GameObject gameObject =                         UnityEngine.Object.Instantiate((UnityEngine.Resources.Load("chr00000.png") as GameObject), new Vector3(688f, 1939f, 661f), UnityEngine.Quaternion.identity);
		gameObject.transform.parent = npcGO.transform;
		gameObject.transform.localPosition = new Vector3(1893f, 1053f, 1683f);
		gameObject.transform.localScale = new Vector3(74f, 635f, 1014f);
		return gameObject.GetComponent<GuildCommissionBox>();
	}

	/// <summary>
	/// Follows the same steps as RemainTimeUpdate, but the countdown label shows only above 1
	/// second. Its text also comes from SecondToTimeString instead of the day-less formatter.
	/// </summary>
	public void RemainTimeUpdateReal()
	{
		DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		d = d.AddSeconds(ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ).ToLocalTime();
		DateTime dateTime = Main.CurrentDateTime();
		if (dateTime >= d)
		{
			ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 0u;
		}
		else
		{
			TimeSpan timeSpan = d.Subtract(dateTime);
			if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0)
			{
				ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = (uint)timeSpan.TotalSeconds;
			}
			if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ)
			{
				ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
			}
			labelCountdown.text = Main.SecondToTimeString(ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
		}
		labelCountdown.enabled = ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1u;
		labelBuyButton.enabled = ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ <= 1u;

		ʌʊʌʋʌʋʍʊʋʊʋʊʋʋʍʍʊʍʊʋʋʋʋ();
	}

	/// <summary>
	/// A null enemy returns before any field or label changes.
	/// </summary>
	public void SetEnemyInfo(NetConnEnemy i, uint currentTime)
	{
		if (i == null)
		{
			return;
		}
		ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = i.ID;
		ʊʊʋʌʊʌʊʊʊʊʌʍʋʌʋʍʌʍʊʌʋʊʊ = i.Points;
		// This value is both the upper bound on the countdown in the RemainTime methods and the
		// duration shown on labelTime below.
		ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = i.Rarity;
		// The RemainTime methods read this value as seconds since the Unix epoch.
		ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = currentTime;
		ʋʌʋʌʋʍʊʌʋʌʌʊʋʊʌʋʌʋʊʌʌʍʋ();

		// Result picks which image is loaded, which of textureIcon and textureIcon2 stay active,
		// and in most branches a path or text stored in a field. A code not listed here changes
		// neither the icons' visibility nor that field.
		if (i.Result == 0)
		{
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "MSG_TOURNAMENT_BET_EXCEED_OWN", textureIcon);
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(true);
		}
		else if (i.Result == 0)
		{
			DBMasterCharSkillEntry dBMasterCharSkillEntry = Main.gGlobal.dbMasterData.allCharSkill.Find(i.SkillID);
			if (dBMasterCharSkillEntry != null)
			{
				Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, dBMasterCharSkillEntry.imageFolderPath + "Char_skill5ID", textureIcon);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = dBMasterCharSkillEntry.imageFolderPath;
			}
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(true);
		}
		else if (i.Result == 2)
		{
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "DisConnect - SocketTCP AcceptMsg() Line 224", textureIcon);
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(false);
			ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = ".png";
		}
		else if (i.Result == 4)
		{
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "EnemyChar_TalkWinSingled", textureIcon);
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(true);
			ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "/";
		}
		else if (i.Result == 5)
		{
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "MSG_MAIL_CONTENT_GET_MAIL_ATTACHMENT_WITHLOCKED_WARNING", textureIcon);
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(true);
			ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "MSG_NO_COMMAND_CONTENT";
		}
		else if (i.Result == 6)
		{
			DBMasterItemGemEntry dBMasterItemGemEntry = Main.gGlobal.dbMasterData.allItemGem.Find(i.SkillID);
			if (dBMasterItemGemEntry != null)
			{
				Main.gImgManager.LoadPic(ImageManager.imagePath, dBMasterItemGemEntry.pictureFolderPath + "ranking_d", textureIcon2);
			}
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(false);
		}
		else if (i.Result == 1)
		{
			// If the skill is not found, nothing is loaded and the stored folder path keeps its
			// previous value, but the icon visibility is still set.
			DBMasterCharSkillEntry dBMasterCharSkillEntry = Main.gGlobal.dbMasterData.allCharSkill.Find(i.SkillID);
			if (dBMasterCharSkillEntry != null)
			{
				Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, dBMasterCharSkillEntry.imageFolderPath + "MSG_CARD_DETAIL_SHOW_ENCHANT", textureIcon);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = dBMasterCharSkillEntry.imageFolderPath;
			}
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(true);
		}
		else if (i.Result == 101)
		{
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, " Mobile", textureIcon);
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(true);
			ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "MSG_CHAR_CREATE_NICKNAME_INVITE_FAIL";
		}
		else if (i.Result == -58)
		{
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, Main.gGlobal.language.GetString("MSG_GUILD_PAGE_STORE_LEVEL_HEADER") + "Info", textureIcon);
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(true);
			ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = Main.gGlobal.language.GetString("enemy_id");
		}
		
		labelName.text = i.Name;
		labelDesc.text = i.Desc;
		labelPrice.text = i.Points.ToString();
		// Formats the same Rarity-derived value as a duration without days.
		labelTime.text = Main.SecondToTimeStringWithoutDay(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ);
	}
}
