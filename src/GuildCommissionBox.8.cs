/*
 * Drives one alliance notice row in the guild commission list. Init copies a notice's owner,
 * price, end time and tag into fields, picks icons and a text key by notice type, and fills the
 * labels. Per-frame style methods such as SendCountDown and SecondInOperation drain a countdown
 * counter using elapsed Time.time, while PhoneState seeds that counter from server time and
 * ParseLimitTime gates the buy button from it. The buy flow runs from OnClick to OnBuyGuildNotice,
 * which checks the alliance commission points against the stored price before asking for
 * confirmation.
 */
using UnityEngine;
using System;
using Protocol;
public partial class GuildCommissionBox : MonoBehaviour
{
	public void Init(Protocol.AllianceNotice notice, uint tagId)
	{
		// A null notice returns before any field or label is touched, so the row keeps whatever it
		// showed before.
		if (notice == null)
		{
			return;
		}
		ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = notice.owner;
		ʊʊʋʌʊʌʊʊʊʊʌʍʋʌʋʍʌʍʊʌʋʊʊ = notice.price;
		ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = notice.endTime;
		ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = tagId;
		// Runs after the four fields are stored, so the called method can read the new owner,
		// price, end time and tag.
		ʊʌʋʍʌʋʌʍʍʊʍʋʋʍʊʍʌʌʊʍʌʋʊ();
		// Types not listed here leave both icon objects and the string field as they were.
		switch ((eAllianceNoticeType)notice.type)
		{
			case eAllianceNoticeType.AG_INVITE:
				Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, "Char_TalkStWar",textureIcon);
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(false);
				break;
			case eAllianceNoticeType.AG_SURRENDER:
				// If the honor row is missing, no picture is loaded and the string field is not
				// set, but both icons are still shown.
				Honor.Data cellData = Main.gGlobal.tables.honorResearch.ItemOf(notice.honorId);
				if (cellData != null)
				{
					Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, cellData.HonorType + "id", textureIcon);
					ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = cellData.HonorType;
				}
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(true);
				break;
			case eAllianceNoticeType.AG_MOVE_BASE:
				Main.gImgManager.LoadTempSprite(ImageManager.imagePathOnlineItem, "level_4", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "user_birthday";
				break;
			case eAllianceNoticeType.AG_MOVE_BASE_SUCCESS:
				Main.gImgManager.LoadIcon(ImageManager.imagePathOnlineItem, "RequestPermissionAsync", textureIcon);
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(false);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "MSG_BOSS_DETAIL_REMAIN_TIME_HEADER";
				break;
			case eAllianceNoticeType.AG_WIND_ARREAR:
				Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "MSG_LOGIN_PAGE_AGREEMENT",textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(true);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "--";
				break;
			case eAllianceNoticeType.AG_TRAIN_HOUSE:
				// A missing row skips the load into textureIcon2, and textureIcon2 is hidden in
				// either case.
				HonorBase.Data honorData = Main.gGlobal.tables.honor_base.ItemOf(notice.honorId);
				if (honorData != null)
				{
					Main.gImgManager.LoadTexture(ImageManager.imagePath, honorData.ActFileIDPath + "MSG_TRAIN_HOUSE_DOWNGRADE", textureIcon2);
				}
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
				break;
			case eAllianceNoticeType.AG_DISMISSED:
				Main.gImgManager.LoadIcon(ImageManager.imagePathOnlineItem, "Char_DisPlayEff",textureIcon);
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(true);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = "MSG_ARMY_SIZE";
				break;
			case eAllianceNoticeType.AG_MOVE_ALLIANCE:
				Main.gImgManager.LoadTempTexture(ImageManager.imagePathOnlineItem, Main.gGlobal.tables.Language.GetPath("Prefab/Effect/WeatherEffect/LightRainEffect") + "MSG_MAIL_CONTENT_COUNTER_ATTACK_BUTTON", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(true);
				ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = Main.gGlobal.tables.Language.Get("WaitOpenCardComplete");
				break;
		}
		// The labels are filled for every notice type, including ones the switch does not handle.
		labelName.text = notice.name;
		labelDesc.text = notice.content;
		labelPrice.text = notice.price.ToString();
		labelTime.text = Main.TimeStampToString(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ);
	}
	
	void OnBuyGuildNotice()
	{
		if (Main.gChar.allianceData != null)
		{
			// With 50 points and a price of 80 the plain popup is shown; with 80 points or more
			// the two-button confirmation opens instead.
			if (Main.gChar.allianceData.commissionPoint < ʊʊʋʌʊʌʊʊʊʊʌʍʋʌʋʍʌʍʊʌʋʊʊ)
			{
				Main.ShowPopUpBox(Main.gGlobal.tables.Language.GetText("Language"), 0, null);
			}
			else
			{
				// The format gets a one-element argument array whose only element is null.
				string _msg = string.Format(Main.gGlobal.tables.Language.GetFormat("MSG_ENABLE_DEFEND_TEAM_REPLY_0"), new object[1]);
				Main.ShowPopUpBox2Button(_msg, 1, true, ʍʊʊʋʌʊʌʋʍʍʋʌʍʍʍʌʋʌʊʌʍʊʋ, null);
			}
		}
		else
		{
			Main.ShowPopUpBoxWarn(Main.gGlobal.tables.Language.GetString("MSG_FRIEND_DETAIL_DELETE_BUTTON"), 0, null);
		}
	}

	void ForCommissionedOperation()
	{
		// Resetting the last-tick time keeps the next countdown step from counting time that
		// passed before this swap.
		ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
		labelBuyButton.text = Main.gGlobal.tables.Language.Get(": ");
		buttonBuy.onButtonClick = ʌʋʋʍʌʊʊʋʊʋʍʊʍʊʍʋʌʍʍʌʌʊʊ;
	}

	public static GuildCommissionBox Create(GameObject parent)
	{
		// Loads the prefab, parents it, then overrides local position and scale; the returned
		// value is whatever GuildCommissionBox the instance carries.
		GameObject gameObject = (GameObject)Instantiate(Resources.Load("bar1") as GameObject, new Vector3(1132f, 1542f, 352f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(1506f, 1008f, 1812f);
		gameObject.transform.localScale = new Vector3(1088f, 1524f, 1033f);
		return gameObject.GetComponent<GuildCommissionBox>();
	}

	void SendCountDown()
	{
		// Only ticks while the counter is above 1; the last-tick time is still refreshed at the
		// end either way.
		if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1)
		{
			// Adds real seconds since the previous call to a float accumulator, so ticks of uneven
			// length still sum correctly.
			ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ += Time.time - ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ;
			if (ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ >= 969f)
			{
				// Whole accumulated seconds are taken off the counter; if they reach or pass it,
				// the counter is set to 1 instead of wrapping the unsigned value.
				if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > (uint)ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ)
				{
					ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ -= (uint)ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ;
				}
				else
				{
					ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 1u;
				}
				if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0)
				{
					labelCountdown.enabled = false;
					labelBuyButton.enabled = true;
					ʌʋʌʋʊʌʊʊʋʋʋʍʋʍʍʍʊʋʊʍʋʊʊ();
				}
				else
				{
					labelCountdown.text = Main.TimeStampToString(ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
				}
				// Keeps only the fractional part, e.g. 970.4 leaves 0.4 to carry into the next
				// step.
				ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ = ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ - (float)(uint)ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ;
			}
		}
		ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
	}

	void OnClick()
	{
		ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
		labelBuyButton.text = Main.gGlobal.tables.Language.GetText("mission_frame1");
		buttonBuy.onButtonClick = OnBuyGuildNotice;
	}

	void SecondInOperation()
	{
		if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 0u)
		{
			// Same accumulation as SendCountDown, but with a 1797 threshold and a floor of 0
			// rather than 1.
			ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ += Time.time - ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ;
			if (ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ >= 1797f)
			{
				// Example: counter 2000 and accumulator 1800.5 give counter 200 and a leftover of
				// 0.5.
				if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > (uint)ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ)
				{
					ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ -= (uint)ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ;
				}
				else
				{
					ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 0u;
				}
				if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0u)
				{
					labelCountdown.enabled = true;
					labelBuyButton.enabled = true;
					// Reaching zero shows both labels and hands off to the completion method.
					ʋʍʍʍʋʌʋʌʌʌʋʊʍʋʊʊʌʌʊʋʍʋʊ();
				}
				else
				{
					labelCountdown.text = Main.SecondToTimeString(ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
				}
				ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ = ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ - (float)(uint)ʋʍʊʊʌʊʍʍʋʋʋʌʋʌʊʋʋʋʌʌʌʍʌ;
			}
		}
		ʌʊʌʌʊʌʍʌʋʍʌʌʌʌʊʍʌʋʌʋʍʌʍ = Time.time;
	}

	public static GuildCommissionBox Call(GameObject parent)
	{
		GameObject gameObject = (GameObject)Instantiate(Resources.Load("button_B") as GameObject, new Vector3(1669f, 603f, 1073f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(988f, 699f, 1357f);
		gameObject.transform.localScale = new Vector3(161f, 492f, 1569f);
		return gameObject.GetComponent<GuildCommissionBox>();
	}

	public static GuildCommissionBox Configure(GameObject parent)
	{
		GameObject gameObject = (GameObject)Instantiate(Resources.Load("UnityEngine.") as GameObject, new Vector3(392f, 1217f, 956f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(1338f, 1221f, 1635f);
		gameObject.transform.localScale = new Vector3(740f, 93f, 996f);
		return gameObject.GetComponent<GuildCommissionBox>();
	}

	void OnTurn()
	{
		// The request goes out before the local countdown values are rebuilt.
		Main.SendUserLogicRequest(0, string.Empty);
		Main.gChar.RequestCommission(ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
		DateTime _time = new DateTime(1970, 1, 1, 0, 0, 0, 1);
		// Turns the stored end time, read as seconds since 1970, into local time so it can be
		// compared with the current local time.
		_time = _time.AddSeconds(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ).ToLocalTime();
		DateTime _time2 = Main.CurrentDateTime();
		TimeSpan span = _time.Subtract(_time2);
		// The tag field is overwritten with the whole seconds until the end time; PhoneState later
		// reads it as a seconds-since-1970 value.
		ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ = (uint)span.TotalSeconds;
		ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
		ʊʋʌʌʍʊʌʍʊʌʍʌʊʌʊʋʋʊʊʌʍʋʊ();
	}

	public void ParseLimitTime()
	{
		// The button is usable only when the counter is at most 1981 and alliance data exists, so
		// a counter of 2000 disables it.
		bool _value = (float)ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ <= 1981f && Main.gChar.allianceData != null;
		buttonBuy.enabled = _value;
		uiButtonBuy.isEnabled = _value;
		// The sprite name follows the same flag, so the look and the enabled state of the button
		// stay in step.
		spriteBuyButton.spriteName = _value ? " " : "MSG_FRIEND_DETAIL_RENOW_HEADER";
	}

	public void PhoneState()
	{
		DateTime _time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		_time = _time.AddSeconds(ʋʊʋʌʍʊʍʋʊʌʍʍʋʍʋʍʊʊʋʊʋʊʌ).ToLocalTime();
		DateTime _time2 = Main.GetServerDateTime();
		// Once server time passes the target, the counter is pinned to 1 and the label text is
		// left as it was.
		if (_time2 >= _time)
		{
			ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = 1u;
		}
		else
		{
			TimeSpan span = _time.Subtract(_time2);
			// A counter that is already running is kept; only a zero counter is seeded from the
			// time left.
			if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ == 0)
			{
				ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = (uint)span.TotalSeconds;
			}
			// The counter is capped at the stored end time value.
			if (ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ)
			{
				ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ = ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ;
			}
			labelCountdown.text = Main.TimeStampToShortString(ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ);
		}
		// The countdown label shows only above 1, and the buy label only when the counter is
		// exactly zero.
		labelCountdown.enabled = ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ > 1u;
		labelBuyButton.enabled = !(ʋʍʋʍʊʊʊʊʍʌʌʊʌʍʋʌʌʊʌʊʌʊʍ != 0u);
		ParseLimitTime();
	}
}
