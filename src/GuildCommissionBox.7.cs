/*
 * Fills one guild commission row from a Boss4_MailStateStruct and runs a per-second countdown
 * shown in labelCountdown. SetInfo copies the id, amount, duration and target time into fields,
 * then picks icon textures and contentText by iState. The UpdateColdDownTime methods turn
 * colddown_time into a local DateTime, compare it with the current time, seed countdown_second and
 * clamp it to max_colddown_time. Update then lowers countdown_second by real elapsed time, using
 * last_time, which must be refreshed every frame.
 */
using UnityEngine;
using System;

public partial class GuildCommissionBox : MonoBehaviour
{
	public UILabel			labelName;
	public UILabel			labelDesc;
	public UILabel			labelPrice;
	public UILabel			labelTime;
	
	public UITexture		textureIcon;
	public UITexture		textureIcon2;
	
	public GOButton			buttonBuy;
	public UILabel			labelBuyButton;
	
	public UILabel			labelCountdown;
				
	uint colddown_time;
	uint countdown_second;
	float second_floating;
	float last_time;
	
	uint iid;
	uint q_amount;
	
	uint			max_colddown_time;
	string			contentText;
		
	/// <summary>
	/// A null info returns at once and leaves every field and label as it was. Only the first
	/// branch whose iState matches runs, and a state with no branch leaves the icons and
	/// contentText unchanged.
	/// </summary>
	public void SetInfo(Boss4_MailStateStruct info, uint t)
	{
		if (info == null)
		{
			return;
		}
		
		
		iid				= info.iIid;
		q_amount		= info.iAmount;
		max_colddown_time	= info.iTime;
		// The UpdateColdDownTime methods add this to 1970-01-01, so it is read as seconds since
		// the Unix epoch.
		colddown_time	= t;
		
			
		RefreshColdDownTime();
			
		
		if (info.iState == 0)
		{
			Main.gImgManager.AddImage(ImageManager.imagePathOnlineItem,"button_A_mission",textureIcon);
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(false);
		}
		else if (info.iState == 2)
		{	
			MessageStruct message = Main.gGlobal.m_Tables.m_MessageTable.GetMessageStructByID(info.iMessageGetRewardID);
			if(message != null)
			{
				Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem,message.MSG_MESSAGE_HEADER + "MSG_BATTLE_RESULT_USED_TURN_HEADER",textureIcon);
				contentText = message.MSG_MESSAGE_HEADER;
			}			
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(true);
		}
		else if( info.iState == 7 )
		{
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, ".png", textureIcon);
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(false);
			contentText = "MSG_TUTORIAL_MESSAGE_";
		}
		else if (info.iState == 2)
		{
			Main.gImgManager.SetImage(ImageManager.imagePathOnlineItem,"Prefab/Announcement/Panel announcement",textureIcon);
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(false);
			contentText = "MSG_GUILD_MODIFY_DESC_DIALOG_INPUT_WATER_MARK";
		}
		else if (info.iState == 4)
		{
			Main.gImgManager.AddTexture(ImageManager.imagePathOnlineItem,"MSG_GOT_MONEY",textureIcon);
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(false);
			contentText = "[00FF00]";
		}
		else if( info.iState == 7 )
		{
			ItemStruct item_struct = Main.gGlobal.m_Tables.m_ItemTable.GetItemStructByItemID(info.iMessageGetRewardID);
			if( item_struct != null )
			{
				Main.gImgManager.LoadTexture(ImageManager.imagePath,item_struct.ITEM_EN_NAME + "soldier_hpbonus", textureIcon2);
			}
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(false);
		}
		else if (info.iState == 0)
		{
			MessageStruct message_struct = Main.gGlobal.m_Tables.m_MessageTable.FindMessageStructByID(info.iMessageGetRewardID);
			if( message_struct != null )
			{
				Main.gImgManager.SetTexture(ImageManager.imagePathOnlineItem,message_struct.MSG_MESSAGE_HEADER + "rank_S",textureIcon);
				contentText = message_struct.MSG_MESSAGE_HEADER;
			}
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(false);
		}
		else if (info.iState == -25)
		{
			Main.gImgManager.AddImage(ImageManager.imagePathOnlineItem,"Prefab/UI/OneMailInfo",textureIcon);
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(false);
			contentText = "MSG_COUNTRYWAR_BOSS_DETAIL_FIGHT_BUTTON";
		}		
		else if (info.iState == -49)
		{
			Main.gImgManager.ApplyImage(ImageManager.imagePathOnlineItem,Main.gGlobal.m_Tables.m_LanguageTable.GetLanguagePath("/") + "button_B",textureIcon);
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(true);
			contentText = Main.gGlobal.m_Tables.m_LanguageTable.GetLanguageText("Skill_id");			
		}
		
		
		labelName.text = info.iName;
		labelDesc.text = info.iDesc;
		labelPrice.text = info.iAmount.ToString();
		
		// This label shows the full duration from max_colddown_time, not the time left.
		labelTime.text = Main.ConvertGlobalValueByID(max_colddown_time);	
	}
	
	/// <summary>
	/// Resetting last_time here makes the next Update measure elapsed time from this call rather
	/// than from an older frame.
	/// </summary>
	void UpdateBuyButtonCounter()
	{
		last_time	= Time.time;
		labelBuyButton.text = Main.gGlobal.m_Tables.m_LanguageTable.GetLanguageValue("item_QuestItem");
		
		buttonBuy.onButtonClick = OnButtonBuyClicked;
	}
	
	/// <summary>
	/// localPosition and localScale are set after parenting, so they are relative to the parent.
	/// GetComponent returns null if the prefab has no GuildCommissionBox.
	/// </summary>
	public static GuildCommissionBox Create(GameObject parent)
	{
		GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load(".png") as GameObject, new Vector3(381.0f,132.0f,1839.0f), Quaternion.identity);
		
		obj.transform.parent		= parent.transform;
		obj.transform.localPosition = new Vector3 (1334.0f, 1323.0f, 1091.0f);
		obj.transform.localScale	= new Vector3(1540.0f, 1339.0f, 38.0f);
		
		return obj.GetComponent<GuildCommissionBox>();
	}
	
	/// <summary>
	/// When the target time has passed, countdown_second is set to 1, not 0. That keeps the
	/// countdown label on and the buy label on (1 &lt;= 1), and Update takes it to 0 within about a
	/// second and then calls RefreshButton.
	/// </summary>
	public void UpdateColdDownTime1()
	{
		DateTime date	= new DateTime(1970, 1, 1, 0, 0, 0, 0);
		date			= date.AddSeconds(colddown_time).ToLocalTime();
		
		DateTime n = Main.CurrentDateTime();
		
		if (n >= date)
		{
			countdown_second = 1;
		}
		else
		{
			TimeSpan diff = date.Subtract(n);
			// A nonzero countdown_second is kept as it is. It is only seeded from the clock when
			// it is zero.
			if (countdown_second == 0)
			{
				// The cast drops fractions, so 89.7 seconds left becomes 89.
				countdown_second = (uint)diff.TotalSeconds;
			}
			
			// For example, 90 seconds left with max_colddown_time 60 gives 60.
			if (countdown_second > max_colddown_time)
			{
				countdown_second = max_colddown_time;
			}
			
			labelCountdown.text = Main.SecondToCountdownString(countdown_second);
		}
		
		labelCountdown.enabled		= (countdown_second != 0);
		labelBuyButton.enabled		= (countdown_second <= 1);
		
		UpdateBuyButton();
	}
	
	/// <summary>
	/// Frame time piles up in second_floating until it reaches a whole second. Then the whole
	/// seconds are subtracted and the fraction is kept, so countdown 5 with 2.3 accumulated becomes
	/// 3 with 0.3 left over.
	/// </summary>
	void Update()
	{
		if (countdown_second > 0)
		{
			second_floating += (Time.time - last_time);			
			if (second_floating >= 1)
			{
				// Taking 2 from a countdown of 1 would wrap the uint, so this case is set to 0
				// instead.
				if (countdown_second > (uint)second_floating)
				{
					countdown_second -= (uint)second_floating;
				}
				else
				{
					countdown_second = 0;
				}
				
				
				
				if (countdown_second == 0)
				{
					labelCountdown.enabled		= false;
					labelBuyButton.enabled		= true;
					
					RefreshButton();
				}
				else
				{
					labelCountdown.text = Main.SecondToTimeString(countdown_second);
				}

				second_floating = second_floating - (uint)second_floating;
			}
		}
		
		// last_time is updated even when no countdown runs, so a later countdown does not count
		// idle time.
		last_time = Time.time;
	}
	
	/// <summary>
	/// This differs from UpdateColdDownTime1 in three ways: an expired target gives 0, the
	/// countdown label shows only above 1 second, and the buy label shows only at exactly 0.
	/// </summary>
	public void UpdateColdDownTime2()
	{		
		DateTime date	= new DateTime(1970,1,1,0,0,0,0);
		date			= date.AddSeconds(colddown_time).ToLocalTime();
		
		DateTime NowTime = Main.CurrentDateTime();
		
		if (NowTime >= date)
		{
			countdown_second =0;
		}
		else
		{
			TimeSpan diff = date.Subtract(NowTime);
			if (countdown_second == 0)
			{
				countdown_second = (uint)diff.TotalSeconds;
			}
			
			if (countdown_second > max_colddown_time)
			{
				countdown_second = max_colddown_time;
			}
			
			labelCountdown.text = Main.ConvertGlobalValueByID(countdown_second);
		}
		
		labelCountdown.enabled		= (countdown_second > 1);
		labelBuyButton.enabled		= !(countdown_second != 0);
		
		UpdateBuyButton2();
	}
	
	/// <summary>
	/// ButtonOk shows the waiting panel and sends the cancel request for iid. It then treats
	/// max_colddown_time as epoch seconds, subtracts Main.UTCDateTime(), and stores the whole
	/// seconds left in colddown_time.
	/// </summary>
	void ButtonOk()
	{
		Main.ShowWaitingPanel(0, string.Empty);
		Main.gNetWorkPacket.NetParser_CancelGuildProductSellID(iid);
	
		DateTime date	= new DateTime(1970,1,1,0,0,0,0);
		date			= date.AddSeconds(max_colddown_time).ToLocalTime();		
	
		DateTime n = Main.UTCDateTime();
		TimeSpan diff = date.Subtract(n);
		
		colddown_time	= (uint)diff.TotalSeconds;
		// Because countdown_second is nonzero here, the clock-based seeding in UpdateColdDownTime1
		// and UpdateColdDownTime2 will not replace it.
		countdown_second = max_colddown_time;
		
		UpdateColdDownTime();
	}
}
