using System;
using System.Text;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
#if UNITY_2_6 || UNITY_2_6_1 || UNITY_3_0 || UNITY_3_0_0
#else
using System.Xml.XPath;
#endif
using System.Xml.Schema;
using UnityEngine;

public partial class GuildCommissionBox : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelDesc;
	public UILabel labelPrice;
	public UILabel labelTime;
	public UITexture textureIcon;
	public UITexture textureIcon2;
	public GOButton buttonBuy;
	public UIButton uiButtonBuy;
	public UISprite spriteBuyButton;
	public UILabel labelBuyButton;
	public UILabel labelCountdown;
	private uint remainingSeconds;
	private float elapsedTime;
	private float lastTime;
	private uint commissionId;
	private uint price;
	private uint duration;
	private string iconName;
	private uint coolDownEndTime;

	// A box under the parent, from its prefab.
	public static GuildCommissionBox Create(GameObject parent)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/UI/GuildCommissionBox") as GameObject);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go.GetComponent<GuildCommissionBox>();
	}

	// A commission resource's box, with the end of its running commission as the server has it.
	public void SetData(GuildCommissionResourceData row, uint coolDownEnd)
	{
		SetCommission(row, coolDownEnd);
	}

	void Start()
	{
		InitBuyButton();
	}

	void Update()
	{
		UpdateCountdown();
	}

	// The countdown from the end, and the buttons.
	private void ResetState()
	{
		remainingSeconds = 0;
		UpdateColdDownTime();
	}

	private void ShowCountdown()
	{
		labelCountdown.enabled = true;
		labelCountdown.text = Main.SecondToShortTimeString(remainingSeconds);
		labelBuyButton.enabled = false;
		RefreshButton();
	}

	private void OnCountdownFinished()
	{
		RefreshButton();
	}

	// Open while none runs; a running one can be started again.
	private void RefreshButton()
	{
		labelBuyButton.text = Main.gGlobal.dataManager.stringTable.GetString(remainingSeconds == 0 ? "MSG_GUILD_PAGE_EVENT_WAR_TAG" : "MSG_CHANGE_FORMATION_RESET_BUTTON");
		uiButtonBuy.isEnabled = true;
	}

	private void UpdateButtonState() { RefreshButton(); }

	private void OnBuyClick()
	{
		if (remainingSeconds == 0)
		{
			OnOpenClick();
		}
		else
		{
			OnResetClick();
		}
	}

	private void OnOpenConfirm() { OnCommissionStarted(); }
	private void OnResetConfirm() { OnCommissionStarted(); }
	
	private void UpdateCountdown()
	{
		if(remainingSeconds > 0u)
		{
			elapsedTime += UnityEngine.Time.time - lastTime;
			if(elapsedTime >= 1.0f)
			{
				if(remainingSeconds > (uint)elapsedTime)
				{
					remainingSeconds -= (uint)elapsedTime;
				}
				else
				{
					remainingSeconds = 0u;
				}
				if(remainingSeconds == 0)
				{
					labelCountdown.enabled = false;
					labelBuyButton.enabled = true;
					OnCountdownFinished();
				}
				else
				{
					labelCountdown.text = Main.SecondToShortTimeString(remainingSeconds);
				}
				elapsedTime = elapsedTime - (float)((uint)elapsedTime);
			}
		}
		lastTime = UnityEngine.Time.time;
	}
	
	private void InitBuyButton()
	{
		lastTime = UnityEngine.Time.time;
		labelBuyButton.text = Main.gGlobal.dataManager.stringTable.GetString("MSG_GUILD_PAGE_EVENT_WAR_TAG");
		buttonBuy.onButtonClick = new GOButton.ButtonClickDelegate(OnBuyClick);
	}
	
	private void OnResetClick()
	{
		if(Main.guildManager.myGuild != null)
		{
			if(Main.guildManager.myGuild.funds < price)
			{
				Main.ShowPopUpBox(Main.gGlobal.dataManager.stringTable.GetText("MSG_NO_COMMAND_USE_BUTTON"),0,null);
			}
			else
			{
				string message = string.Format(Main.gGlobal.dataManager.stringTable.GetFormatString("MSG_CHANGE_FORMATION_RESET_BUTTON"), new object[0]);
				Main.ShowPopUpBox2Button(message, 1, false, new PanelPopupMessage2Button.OkCallback(OnResetConfirm), null);
			}
		}
		else
		{
			Main.ShowPopUpBox(Main.gGlobal.dataManager.stringTable.GetString("E_"),0,null);
		}
	}
	
	private void OnCommissionStarted()
	{
		Main.SetWaitState(7,string.Empty);
		Main.guildManager.StartCommission(commissionId);
		System.DateTime endTime = new System.DateTime(1970,1,1,0,0,0,0);
		endTime = endTime.AddSeconds((double)(duration)).ToLocalTime();
		System.DateTime now = Main.CurrentDateTime();
		var remaining = endTime.Subtract(now);
		coolDownEndTime = (uint)remaining.TotalSeconds;
		remainingSeconds = duration;
		ShowCountdown();
	}
	
	private void OnOpenClick()
	{
		if(Main.guildManager.myGuild != null)
		{
			if(Main.guildManager.myGuild.funds < price)
			{
				Main.ShowPopUpBox(Main.gGlobal.dataManager.stringTable.GetMessage("MSG_GUILD_PAGE_LEVEL_UP_LEVEL_UP_REPLY_2"),0,null);
			}
			else
			{
				string message = string.Format(Main.gGlobal.dataManager.stringTable.GetMessage("MSG_GUILD_PAGE_COMMISSION_OPEN_CONFIRM"), new object[0]);
				Main.ShowPopUpBox2Button(message, 0, false, new PanelPopupMessage2Button.OkCallback(OnOpenConfirm), null);
			}
		}
		else
		{
			Main.ShowPopUpBox(Main.gGlobal.dataManager.stringTable.GetMessage("MSG_GUILD_PAGE_STORE_CANNOT_BUY"),0,null);
		}
	}
	
	public void RefreshCoolDownTime()
	{
		System.DateTime endTime = new System.DateTime(1970,1,1,0,0,0,0);
		endTime = endTime.AddSeconds((double)(coolDownEndTime)).ToLocalTime();
		System.DateTime now = Main.ServerDateTime();
		if(now >= endTime)
		{
			remainingSeconds = 0;
		}
		else
		{
			var remaining = endTime.Subtract(now);
			if(remainingSeconds == 0)
			{
				remainingSeconds = (uint)remaining.TotalSeconds;
			}
			
			if(remainingSeconds > duration)
			{
				remainingSeconds = duration;
			}
			
			labelCountdown.text = Main.SecondToTimeString(remainingSeconds);
		}
		labelCountdown.enabled = remainingSeconds != 0;
		labelBuyButton.enabled = remainingSeconds <= (0x01);
		UpdateButtonState();
	}
	
	public void UpdateColdDownTime()
	{
		System.DateTime endTime = new System.DateTime(1970,1,1,0,0,0,0);
		endTime = endTime.AddSeconds((double)(coolDownEndTime)).ToLocalTime();
		System.DateTime now = Main.CurrentDateTime();
		if(now >= endTime)
		{
			remainingSeconds = 0;
		}
		else
		{
			var remaining = endTime.Subtract(now);
			if(remainingSeconds == 0)
			{
				remainingSeconds = (uint)remaining.TotalSeconds;
			}
			
			if(remainingSeconds > duration)
			{
				remainingSeconds = duration;
			}
			
			labelCountdown.text = Main.SecondToTimeString(remainingSeconds);
		}
		labelCountdown.enabled = remainingSeconds != 0;
		labelBuyButton.enabled = remainingSeconds == 0;
		RefreshButton();
	}
	
	public void SetCommission(GuildCommissionInfo info, uint coolDownEnd)
	{
		if(info == null)
		{
			return;
		}
		
		commissionId = info.id;
		price = info.price;
		duration = info.duration;
		coolDownEndTime = coolDownEnd;
		ResetState();
		
		if(info.rewardType == 0)
		{
			Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem,"MSG_GUILD_PAGE_CREATE_GUILD", textureIcon);
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(true);
		}
		else if(info.rewardType == 1)
		{
			var item = Main.gGlobal.dataManager.itemTable.GetItem(info.rewardId);
			if(item != null)
			{
				Main.gImgManager.LoadItemTexture(ImageManager.imagePathOnlineItem,item.iconName + "MSG_LAST_UPDATE_TIME_1", textureIcon);
				iconName = item.iconName;
			}
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(true);
		}
		else if(info.rewardType == 6)
		{
			Main.gImgManager.LoadIconTexture(ImageManager.imagePathOnlineItem,"Prefab/UI/OneStronghold",textureIcon);
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(true);
			iconName = "MSG_GUILD_CONFIRM_WAR_DIALOG_MEM_NUM_HEADER";
		}
		else if(info.rewardType == 8)
		{
			Main.gImgManager.LoadIconTexture(ImageManager.imagePathOnlineItem,"level_4",textureIcon);
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(false);
			iconName = "MSG_GUILD_PAGE_APPOINT_LEADER_WARNING";
		}
		else if(info.rewardType == 9)
		{
			Main.gImgManager.LoadCardTexture(ImageManager.imagePathOnlineItem,"MSG_COUNTRYWAR_BATTLE_AREA_HEBEI",textureIcon);
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(true);
			iconName = "[AFAFAF]Level ";
		}
		else if(info.rewardType == 2)
		{
			var card = Main.gGlobal.dataManager.cardTable.GetCard(info.rewardId);
			if(card != null)
			{
				Main.gImgManager.LoadCharacterTexture(ImageManager.imagePath,card.imageName + "MSG_NO_COMMAND_PRICE_HEADER", textureIcon2);
			}
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(false);
		}
		else if(info.rewardType == 3)
		{
			var item = Main.gGlobal.dataManager.itemTable.FindItem(info.rewardId);
			if(item != null)
			{
				Main.gImgManager.LoadIconTexture(ImageManager.imagePathOnlineItem,item.iconName + "MSG_DUNGEON_DIFFICULT",textureIcon);
				iconName = item.iconName;
			}
			textureIcon.gameObject.SetActive(true);
			textureIcon2.gameObject.SetActive(true);
		}
		else if(info.rewardType == -77)
		{
			Main.gImgManager.LoadItemTexture(ImageManager.imagePathOnlineItem,"MSG_ENHACE_FAIL_SACRI_CARD_NULL",textureIcon);
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(false);
			iconName = "effect012_waterP";
		}
		else if(info.rewardType == -72)
		{
			Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem,Main.gGlobal.dataManager.stringTable.GetLabel("%") + "bufftime", textureIcon);
			textureIcon.gameObject.SetActive(false);
			textureIcon2.gameObject.SetActive(true);
			iconName = Main.gGlobal.dataManager.stringTable.GetCaption("www.error = ");
		}
		
		labelName.text = info.name;
		labelDesc.text = info.desc;
		labelPrice.text = info.price.ToString();
		labelTime.text = Main.SecondToShortTimeString(duration);
	}
}
