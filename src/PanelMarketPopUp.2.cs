/*
 * Drives a market purchase pop-up by filling its labels, icon and price text, then showing or
 * hiding it with a position tween on the panel and an alpha tween on the dim backdrop. SetupLabels
 * and SetupRequestLabels fill the same four labels with different localized text and hook
 * different finish callbacks onto the panel tween. SetupPopup and SetupRequestPopup choose one
 * price to show, color it by whether the player's balance covers it, and pass the shop id and
 * flags to confirmBuy.
 */
using UnityEngine;

public partial class PanelMarketPopUp : MonoBehaviour {
	
	void SetupLabels ()
	{
        // Assigning onFinished replaces any earlier callback, so whichever of SetupLabels or
        // SetupRequestLabels ran last decides what runs when the panel tween ends.
        tweenPanel.GetComponent<TweenPosition>().onFinished = this.OnOpenFinished;
		labelHeader.text = Main.gGlobal.localization.table.GetText("rank_E");
		labelRequestCoinHeader.text = Main.gGlobal.localization.table.GetMessage("MSG_MARKET_PAGE_CHARGE_BUTTON");
		labelChargeButton.text = Main.gGlobal.localization.table.GetButtonText("Challenge_RewardType");
		labelConfirmButton.text = Main.gGlobal.localization.table.GetLabel("_walk03");
	}

	public void HidePopupKeepDim ()
	{
		// The panel tween plays in reverse while the backdrop tween plays forward, so the panel
		// leaves but the screen stays dimmed.
		tweenPanel.GetComponent<TweenPosition>().Play(false);
		blackPanel.GetComponent<TweenAlpha>().Play(true);
    }
	
	public void HidePopup ()
	{
		tweenPanel.GetComponent<TweenPosition>().Play(false);
		blackPanel.GetComponent<TweenAlpha>().Play(false);
	}
	
	public void SetupPopup ( bool isBackStop, bool isGuild, uint actionType, string name, uint iconGem, uint iconG, uint iconM, uint iconCon, uint iconType, string icon)
	{
		// Gem, G and con icons need a value above 1, while the money icon shows for any nonzero
		// value; with iconG = 1 the G icon is hidden, but the branch below still shows the price
		// "1".
		GmoneyIconPopUp.enabled 	= iconG > 1;
		moneyIconPopUp.enabled 		= iconM != 0;
		gemIconPopUp.enabled 		= iconGem > 1;
		conIconPopUp.enabled		= iconCon > 1;
		
		itemNamePopUp.text = name;
		
		// Only one price is shown, checked in the order con, gem, G, M, type. For example, iconCon
		// = 5 and iconGem = 100 shows "5" and compares it with conValue. If no branch matches, the
		// price text and color keep their previous values.
		if( iconCon > 0)
		{
			gMoneyValuePopUp.text	= iconCon.ToString();
			// The price turns red only when the balance is below it, so a balance equal to the
			// price shows white.
			if(Main.myInfo.conValue < iconCon )
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}
		}
		else if( iconGem > 1)
		{
			gMoneyValuePopUp.text	= iconGem.ToString();
			if(Main.myInfo.wallet.gem < iconGem )
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}		
		}
		else if( iconG > 0)
		{
			gMoneyValuePopUp.text	= iconG.ToString();
			if(Main.myInfo.wallet.gMoney < iconG )
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}					
		}
		else if( iconM > 1)
		{
			gMoneyValuePopUp.text	= iconM.ToString();
			if(Main.myInfo.wallet.money < iconM )
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}					
		}
		else if( iconType > 1)
		{
			gMoneyValuePopUp.text	= iconType.ToString();
			if(Main.myInfo.wallet.point < iconType )
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}					
		}
		
		// Arguments map by position: actionType goes to ChargetShopID, isBackStop to IsGuild, and
		// isGuild to IsCopperShop.
		confirmBuy.ChargetShopID = actionType;
		confirmBuy.IsGuild = isBackStop;
		confirmBuy.IsCopperShop = isGuild;
		
		// The image name is icon followed by a fixed suffix, and the loaded picture is placed into
		// iconPopUp.
		Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, icon+"CLReward_Description",iconPopUp);
	}
	
	public void ShowPopupWithoutDim()
	{
		tweenPanel.GetComponent<TweenPosition>().Play(true);
		blackPanel.GetComponent<TweenAlpha>().Play(false);
	}
	
    public void OnShowFinished(UITweener tween)
    {
		// While loading, and for tweens that finished in reverse, nothing is refreshed; only a
		// completed forward tween reaches the current panel.
		if(Main.myInfo.isLoading) return;
		
		if( tween.direction != AnimationOrTween.Direction.Forward ) return;
		
		if( Main.gUIManager.currentPanel != null)
		{
			Main.gUIManager.currentPanel.RefreshPanel();
		}
		
		return;
	}
	
	public void ShowPopup()
	{
		tweenPanel.GetComponent<TweenPosition>().Play(true);
		blackPanel.GetComponent<TweenAlpha>().Play(true);		
	}
	
	public void RefreshFromChargeShop()
	{
		if(chargeShop == null)
			return;
		
		// Passes the chargeShop data with the con and type amounts fixed at 0u; it returns early
		// when no chargeShop is set.
		InitPopupData(false , false,	chargeShop.shopId,
									chargeShop.itemName,
									chargeShop.gemPrice,
									chargeShop.gMoneyPrice,
									chargeShop.moneyPrice,
									0u,
									0u,
									chargeShop.iconName
		);
	}
	
    public void OnHideFinished(UITweener tween)
    {
		if(Main.myInfo.isLoading) return;
		
		if( tween.direction != AnimationOrTween.Direction.Forward ) return;
		
		if( Main.gUIManager.currentPanel != null)
		{
			Main.gUIManager.currentPanel.UpdatePanel();
		}
		
		return;
	}
	
	public void OnClickClose()
	{
		// Closing is delegated to hideScript rather than playing the tweens here.
		hideScript.Hide();
	}
	
	public void UpdateFromChargeShop()
	{
		if(chargeShop == null)
			return;

		// With iconCon and iconType both 0, the price comes from gem, then G, then money.
		SetupPopup(false , false,	chargeShop.shopId,
		chargeShop.itemName,
		chargeShop.gemPrice,
		chargeShop.gMoneyPrice,
		chargeShop.moneyPrice,
		0u,
		0u,
		chargeShop.iconName
		);
	}
	
	public void ClosePopup()
	{
		tweenPanel.GetComponent<TweenPosition>().Play(false);
		blackPanel.GetComponent<TweenAlpha>().Play(false);		
	}

	public void OnClickCancel()
	{
		hideScript.Hide();
	}

	void SetupRequestLabels ()
    {
        tweenPanel.GetComponent<TweenPosition>().onFinished = this.OnCloseFinished;
		labelHeader.text = Main.gGlobal.localization.table.GetLabel(" ");
		labelRequestCoinHeader.text = Main.gGlobal.localization.table.GetCaption("RTP_Buff");
		labelChargeButton.text = Main.gGlobal.localization.table.GetMessage("MSG_TRAIN_HOUSE_STOPTRAIN");
		labelConfirmButton.text = Main.gGlobal.localization.table.GetButtonText("MSG_BOSS_DETAIL_CONFIRM_BUTTON");
	}

	public void SetupRequestPopup(bool isBackStop, bool isGuild, uint actionType, string name, uint iconGem, uint iconG, uint iconM, uint iconCon, uint iconType, string icon)
	{
		
		// Here the G and gem icons show for any nonzero value, while the money and con icons need
		// a value above 1. The gem price branch also accepts a value of 1.
		GmoneyIconPopUp.enabled 	= iconG != 0;
		moneyIconPopUp.enabled 		= iconM > 1;
		gemIconPopUp.enabled 		= iconGem != 0;
		conIconPopUp.enabled		= iconCon > 1;
		
		itemNamePopUp.text = name;
		
		if( iconCon > 0)
		{
			gMoneyValuePopUp.text	= iconCon.ToString();
			if(Main.myInfo.conValue < iconCon )
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}
		}
		else if( iconGem > 0)
		{
			gMoneyValuePopUp.text	= iconGem.ToString();
			if(Main.myInfo.wallet.gem < iconGem )
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}		
		}
		else if( iconG > 0)
		{
			gMoneyValuePopUp.text	= iconG.ToString();
			if(Main.myInfo.wallet.gMoney < iconG )
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}					
		}
		else if( iconM > 0)
		{
			gMoneyValuePopUp.text	= iconM.ToString();
			if(Main.myInfo.wallet.money < iconM )
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}					
		}
		else if( iconType > 1)
		{
			gMoneyValuePopUp.text	= iconType.ToString();
			if(Main.myInfo.wallet.point < iconType )
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}					
		}
		
		confirmBuy.ChargetShopID = actionType;
		confirmBuy.IsGuild = isBackStop;
		confirmBuy.IsCopperShop = isGuild;
		
		// Unlike SetupPopup, this uses LoadImage with a different name suffix.
		Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, icon+"button_A",iconPopUp);
	}
	
	public void OpenPopup()
	{
		tweenPanel.GetComponent<TweenPosition>().Play(true);
		blackPanel.GetComponent<TweenAlpha>().Play(true);		
	}

}
