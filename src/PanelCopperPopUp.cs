/*
 * Fills and shows a purchase confirmation popup for one shop row, with its price, the buyer's
 * balance before and after, and a buy button that is only active when the balance covers the
 * price. Start sets the fixed texts and the second-currency icons. InitPopupData sets up the
 * row-specific parts and hands the shop ID to confirmBuy. ShowPanel slides and fades the popup in.
 * When that slide-in finishes, the tutorial may advance.
 */
using UnityEngine;
public class PanelCopperPopUp : MonoBehaviour {
	public CopperShop CopperShop;
	public UILabel itemNamePopUp;
	public UILabel gMoneyValuePopUp;
	public UILabel MoneyValueChange;
	public UISprite moneyIconPopUp;
	public UISprite moneyIconPopUp2;
	public UITexture money2IconPopUp;
	public UITexture money2IconPopUp2;
	public UITexture iconPopUp;
	public ButtonMarketConfirmBuy confirmBuy;
	public Collider BuyButtonBox;
	public UISprite BuyButtonBG;
	public  UILabel labelHeader;
	public  UILabel labelRequestCoinHeader;
	public  UILabel labelChargeButton;
	public  UILabel labelConfirmButton;
	public HidePopup hideScript;
	public GameObject tweenPanel;

	public GameObject blackPanel;
	/// <summary>
	/// Item code whose table icon fills both second-currency icons and whose held count is the
	/// balance for second-currency prices.
	/// </summary>
	uint action_point_tutorial_codeName = 2301800;

	// The shop row under the name that the commission speed-up hands it by.
	public ChargeShopData chargeShop { get { return CopperShop; } set { CopperShop = value; } }
	void Start()
	{
		// Hooks the slide tween so that finishing it can advance the tutorial.
		tweenPanel.GetComponent<TweenPosition>().onFinished = new UITweener.OnFinished(OnTweenFinished);
		labelHeader.text = Main.gGlobal.mTable.mTextConverter.getString("MSG_COPPER_BUY_HEADER");
		labelRequestCoinHeader.text = Main.gGlobal.mTable.mTextConverter.getString("MSG_COPPER_BUY_REQUEST_COIN_HEADER");
		labelChargeButton.text = Main.gGlobal.mTable.mTextConverter.getString("MSG_COPPER_BUY_CHARGE_BUTTON");
		labelConfirmButton.text = Main.gGlobal.mTable.mTextConverter.getString("MSG_COPPER_BUY_CONFIRM_BUTTON");
		CSTableDBMgr dBMgr = Main.gGlobal.mTable.mItemTable.getItem(action_point_tutorial_codeName);
		Main.gImgManager.LoadPic( ImageManager.imagePathOnlineItem,dBMgr.iconName+".png",money2IconPopUp);
		Main.gImgManager.LoadPic( ImageManager.imagePathOnlineItem,dBMgr.iconName+".png",money2IconPopUp2);
	}

	public void OnTweenFinished(UITweener tween)
	{
		// Only a forward play, the slide-in, moves the tutorial on, and nothing happens when the
		// tutorial is skipped or has no manager.
		if(Main.gUserData.skipTutorial)
		{
			return;
		}
		if (tween.direction == AnimationOrTween.Direction.Forward)
		{
			if (Main.gUIManager.tutorialManager != null)
			{
				Main.gUIManager.tutorialManager.NextTutorial();
			}
		}
	}
	public void ShowPanel()
	{
		// Plays the slide and the fade forward together; hiding goes through hideScript instead.
		tweenPanel.GetComponent<TweenPosition>().Play(true);
		blackPanel.GetComponent<TweenAlpha>().Play(true);
	}
	public void HidePanel(){
		hideScript.hide();
	}
	public void InitPopupData(uint shopID, string itemName, uint moneyPrice, uint extraValue, uint money2Price, string iconName){
        // Each icon pair shows only for a nonzero price. moneyPrice is checked before money2Price,
        // and when both are zero the price text and the button keep their earlier state.
        moneyIconPopUp.enabled = moneyPrice != 0;
        moneyIconPopUp2.enabled = moneyPrice != 0;
        money2IconPopUp.enabled = money2Price != 0;
        money2IconPopUp2.enabled = money2Price != 0;
        itemNamePopUp.text = itemName;

        if (moneyPrice > 0)
        {
            gMoneyValuePopUp.text = moneyPrice.ToString();
            // Reads as current>after. An int minus a uint is computed as a long, so it can go
            // negative: money 50 and price 80 show 50>-30 and disable the button.
            MoneyValueChange .text="[00FF00]"+Main.gUserData.userInfo.money.ToString()
				+"[-]>[FF0000]" +(((int)Main.gUserData.userInfo.money) -moneyPrice).ToString()+ "[-]";
			if ((((int)Main.gUserData.userInfo.money) -moneyPrice) >= 0){
				BuyButtonBox.enabled=true;
				BuyButtonBG.spriteName="button_B";

			}else{
				BuyButtonBox.enabled=false;
				BuyButtonBG.spriteName="button_disable";
			}
        }
        else if (money2Price > 0)
        {
            gMoneyValuePopUp.text =money2Price.ToString();
			PlayerItem pc = null;
			Main.gPlayer.items . TryGetValue (action_point_tutorial_codeName, out pc);
            // A missing item counts as zero held.
            uint i_num =  pc != null ? pc.count : 0;
			MoneyValueChange.text="[00FF00]"+i_num.ToString()+ "[-]>[FF0000]" + (((int)i_num) - money2Price).ToString()+ "[-]";
			if ((((int)i_num) - money2Price) >= 0){
				BuyButtonBox.enabled=true;
				BuyButtonBG.spriteName="button_B";
				
			}else{
				BuyButtonBox.enabled=false;
				BuyButtonBG.spriteName="button_disable";
			}
        }

		// The unit suffix is appended whichever branch ran.
		gMoneyValuePopUp.text += Main.gGlobal.mTable.mTextConverter.getString("MSG_COPPER_BUY_MONEY");
		// Tells the confirm button which row to buy and that the purchase is a copper-shop one,
		// not a guild one.
		confirmBuy . ChargetShopID = shopID;
		confirmBuy . IsGuild = false;
		confirmBuy . IsCopperShop = true;

		Main.gImgManager.LoadPic( ImageManager.imagePathOnlineItem,iconName+".png",iconPopUp);
	}
	public void InitPopupData(){
		// Without a shop row, nothing is refreshed.
		if (CopperShop == null) return;
		InitPopupData(CopperShop . shopID, CopperShop . itemName, CopperShop . moneyPrice, CopperShop . extraValue, CopperShop . money2Price, CopperShop . iconName);
	}
}
