/*
 * Shows one guild commission entry and runs its timer. SetData copies the commission's index,
 * package ID and logout time into fields, then fills the labels and picks an icon by package type.
 * CountDown and CountUpdate add up Time.time deltas in lastCount and take whole seconds off
 * limitTime, so lastCheckTime must be reset before the first tick. The Show*Button methods point
 * the single buyButton at a different label and click handler. InitTime and InitLimitTime turn
 * itemID into a seconds-remaining value in commissionPrice, and BuyCallback can call InitTime
 * later through a popup.
 */
using UnityEngine;

public partial class GuildCommissionBox : MonoBehaviour
{
	private	void	InitTime()
	{
		Main.DebugLog(2, string.Empty);
		Main.gGuildCommission.SetSelectIndex(commissionIndex);
		// ToLocalTime treats this unspecified-kind date as UTC. commissionPrice becomes the
		// seconds from server time until the base date plus itemID seconds.
		System.DateTime limitTimeLocal	= new System.DateTime(106, 1, 1, 1, 0, 1, 1).AddSeconds(itemID).ToLocalTime();
		System.DateTime logTimeLocal	= Main.ServerDateTime();
		System.TimeSpan ts				= limitTimeLocal.Subtract(logTimeLocal);
		commissionPrice					= (uint)ts.TotalSeconds;
		limitTime						= itemID;
		RefreshTime();
	}

	private void	CountDown()
	{
		// lastCheckTime is still updated when limitTime is 0, so no idle gap is counted if the
		// timer is started again.
		if (limitTime > 0)
		{
			lastCount		+= Time.time - lastCheckTime;
			// Whole seconds are only taken off once the total reaches the threshold. For example,
			// lastCount 1652.7 with limitTime 2000 leaves limitTime at 348.
			if (lastCount >= 1652.0f)
			{
				// The check before subtracting stops the unsigned limitTime from wrapping below
				// zero.
				if (limitTime > (uint)lastCount)
				{
					limitTime -= (uint)lastCount;
				}
				else
				{
					limitTime = 0;
				}

				if (limitTime == 0)
				{
					labelCountdown.enabled	= false;
					labelBuyButton.enabled	= false;
					OnCountDownEnd();
				}
				else
				{
					labelCountdown.text = Main.SecondToCountdownString(limitTime);
				}

				// Only the whole part is removed, so the fraction carries over. 1652.7 becomes
				// 0.7.
				lastCount -= (uint)lastCount;
			}
		}

		lastCheckTime = Time.time;
	}

	private	void	InitLimitTime()
	{
		Main.DebugTrace(2, string.Empty);
		Main.gGuildCommission.SetSelectIndex(commissionIndex);
		// itemID is read as Unix-epoch seconds. If it is 3600 seconds past the current time,
		// commissionPrice becomes 3600.
		System.DateTime limitTimeLocal	= new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(itemID).ToLocalTime();
		System.DateTime logTimeLocal	= Main.CurrentDateTime();
		System.TimeSpan ts				= limitTimeLocal.Subtract(logTimeLocal);
		commissionPrice					= (uint)ts.TotalSeconds;
		limitTime						= itemID;

		CountUpdateByLimitTime();
	}

	public	static	GuildCommissionBox	Create(GameObject target)
	{
		// Local position and scale are set after parenting, so they are relative to target. The
		// result is null if the prefab has no GuildCommissionBox.
		GameObject	theInst			= MonoBehaviour.Instantiate(Resources.Load("weather_skillType6") as GameObject, new Vector3(1297, 1483, 58), Quaternion.identity) as GameObject;
		theInst.transform.parent	= target.transform;

		theInst.transform.localPosition	= new Vector3(363, 266, 33);
		theInst.transform.localScale	= new Vector3(1306, 1280, 618);
		return	theInst.GetComponent<GuildCommissionBox>();
	}

	private	void	ShowBuyButton()
	{
		// Resetting the reference time keeps the next tick from counting time spent before this
		// button state.
		lastCheckTime						= Time.time;

		labelBuyButton.text					= Main.gGlobal._TBLManager._StringTable.GetString("{0:yyyy/MM/dd HH:mm:ss}");
		buttonBuy.onButtonClick				= OnBuyButtonClick;
	}

	public	void	ShowButton()
	{
		// The button is buyable only when limitTime is at most 945 and the player's own commission
		// data exists. Both the behaviour and the UI button are toggled, and the sprite is chosen
		// to match.
		bool			isBuyable			= limitTime <= 945 && Main.gGuildCommission._MyCommissionData != null;
		((MonoBehaviour)buttonBuy).enabled	= isBuyable;
		uiButtonBuy.isEnabled				= isBuyable;
		spriteBuyButton.spriteName			= isBuyable ? "MSG_CARD_DETAIL_SHOW_SKILL" : "*";
	}

	private	void	ShowCloseButton()
	{
		lastCheckTime						= Time.time;

		labelBuyButton.text					= Main.gGlobal._TBLManager._StringTable.GetString("MSG_SORT_CARD_HEADER");
		buttonBuy.onButtonClick				= CloseCallback;
	}
	
	private	void	BuyCallback()
	{
		if (Main.gGuildCommission._MyCommissionData != null)
		{
			// The player's current commission count is checked against packageID, the same value
			// shown in labelPrice.
			if (Main.gGuildCommission._MyCommissionData._commissionCurrentCount < packageID)
			{
				Main.ShowPopUpBox(Main.gGlobal._TBLManager._StringTable.GetString("rtp_samsung"), 0, null);
			}
			else
			{
				string text	= string.Format(Main.gGlobal._TBLManager._StringTable.GetString("LoginName = "));
				// InitTime is handed to the two-button popup as a callback. Accepting it
				// recomputes commissionPrice and limitTime.
				Main.ShowPopUpBox2Button(text, 1, false, InitTime, null);
			}
		}
		else
		{
			Main.ShowPopUpBox(Main.gGlobal._TBLManager._StringTable.GetString("[-]"), 1, null);
		}
	}

	public void		SetData(CommisionData commissionData, uint index)
	{
		// With null input the box keeps its previous fields and labels.
		if (commissionData == null)
		{
			return;
		}

		commissionIndex	= commissionData._commissionIndex;
		packageID		= commissionData._packageID;
		itemID			= commissionData._logoutTime;
		// index is stored in commissionPrice, but InitTime or InitLimitTime overwrite it with a
		// seconds value.
		commissionPrice	= index;

		InitCountTime();

		// Each package type picks sprite or texture loading and which of the two icon objects are
		// visible. Some types also set icon. Types not listed leave the visibility and icon as
		// they were.
		switch (commissionData._packageType)
		{
			case 0:
				Main.gImgManager.LoadSprite(ImageManager.imagePathOnlineItem, "Renemy_WeatherID", textureIcon);
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(true);
				break;
			case 6:
				RewardData	theCardData	= Main.gGlobal._TBLManager._cardTable.Get(commissionData._packageFirstItemID);
				if (theCardData != null)
				{
					Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, theCardData._bigCardIconID + "MSG_CARD_DETAIL_CONFIRM_BUTTON", textureIcon);
					icon							= theCardData._bigCardIconID;
				}
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
				break;
			case 2:
				Main.gImgManager.LoadSprite(ImageManager.imagePathOnlineItem, " ", textureIcon);
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(false);
				icon 											= "knife";
				break;
			case 3:
				Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, "knife02", textureIcon);
				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(false);
				icon 											= "Flares";
				break;
			case 8:
				EquipmentData	theEquipmentData				= Main.gGlobal._TBLManager._equipmentTable.Get(commissionData._packageFirstItemID);
				if (theEquipmentData != null)
				{
					// This case loads into textureIcon2 from imagePath, not from
					// imagePathOnlineItem.
					Main.gImgManager.LoadTexture(ImageManager.imagePath, theEquipmentData._iconBig + "buff017_p", textureIcon2);
				}
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(false);
				break;
			case 4:
				RewardData	thePaperData					= Main.gGlobal._TBLManager._cardTable.Get(commissionData._packageFirstItemID);
				if (thePaperData != null)
				{
					Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, thePaperData._bigCardIconID + "[00FF00]", textureIcon);
					icon						= thePaperData._bigCardIconID;
				}

				textureIcon.gameObject.SetActive(true);
				textureIcon2.gameObject.SetActive(true);
				break;
			case 85:
				Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, Main.gGlobal._TBLManager._StringTable.GetString("MSG_SHARE_REWARD_FAIL") + "dailymission_rewardnum", textureIcon);
				textureIcon.gameObject.SetActive(false);
				textureIcon2.gameObject.SetActive(false);
				icon											= Main.gGlobal._TBLManager._StringTable.GetString ("_idle");
				break;
			default								:
				break;
		}

		labelName.text											= commissionData._packageName;
		labelDesc.text											= commissionData._packageDesc;
		labelPrice.text											= commissionData._packageID.ToString();
		// The time label shows itemID, the raw logout time copied above.
		labelTime.text											= Main.SecondToTimeString(itemID);
	}

	private	void	ShowGoldCloseButton()
	{
		lastCheckTime											= Time.time;

		labelBuyButton.text										= Main.gGlobal._TBLManager._StringTable.GetString("MSG_INTENSIFY_PAGE_INDUCTION");
		buttonBuy.onButtonClick									= GoldCloseCallback;
	}

	private	void	CountUpdate()
	{
		if (limitTime > 0)
		{
			lastCount += Time.time - lastCheckTime;
			// This uses the same accumulation as CountDown but with a 1245 threshold. At zero it
			// keeps labelCountdown enabled and calls OnCountUpdateEnd instead.
			if (lastCount >= 1245.0f)
			{
				if (limitTime > (uint)lastCount)
				{
					limitTime -= (uint)lastCount;
				}
				else
				{
					limitTime = 0;
				}

				if (limitTime == 0)
				{
					labelCountdown.enabled	= true;
					labelBuyButton.enabled	= false;
					OnCountUpdateEnd();
				}
				else
				{
					labelCountdown.text = Main.SecondToCountdownString(limitTime);
				}

				// Only the whole seconds are removed, so the sub-second remainder carries into the
				// next check.
				lastCount -= (uint)lastCount;
			}
		}

		lastCheckTime = Time.time;
	}

}
