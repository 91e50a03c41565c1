/*
 * 玩家系統與說明相關功能面版
 */

using System.Text;
using MIRENOSystem;
using GameStruct;
using UnityEngine;

public partial class PanelSystem : MonoBehaviour
{
	public UICheckbox cbMusic, cbSound, cbAwakeEffect;
	/// <summary>
	/// systemSettingGO and convertSettingGO are the two views: ShowSystemSetting and
	/// ShowConvertSetting keep exactly one of them active, while SetGameTitle hides both. Those two
	/// methods also move convertButtonGO and confirmButonGO.
	/// </summary>
	public GameObject systemSettingGO, convertSettingGO, convertButtonGO, confirmButonGO;
	public GOButton convertButton;
	public UILabel lblHeader, lblSoundHeader, lblMusicHeader, lblAwakeEffectHeader, lblAccountIDHeader;
	public UILabel lblMusicON, lblMusicOFF, lblSoundON, lblSoundOFF, lblConfirmButton, lblConvertButton, lblConvertConfirm;
	public UILabel lblAwakeEffectON, lblAwakeEffectOFF, lblRegisterLoginHeader, lblRegisterPWHeader, lblRegisterEmailHeader, lblAccountID;
	// The account id that the panel shows.
	public uint ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ;

	/// <summary>
	/// SetGameTitle runs first to fill the labels, hide both views and wire the convert button.
	/// SetGameType then binds the checkboxes to the in-game settings.
	/// </summary>
	void Start()
	{
		SetGameTitle();
		SetGameType();
	}

	/// <summary>
	/// These adapters have the checkbox callback signature. The Teach ones call the Np setters that
	/// SetTeachType binds, and the Game ones call the in-game setters that SetGameType binds.
	/// </summary>
	void TeachMusicStateChange(bool isChecked) { NpMusicStateChange(isChecked); }
	void TeachSoundStateChange(bool isChecked) { NpSoundStateChange(isChecked); }
	void TeachAwakeEffectStateChange(bool isChecked) { NpAwakeEffectStateChange(isChecked); }
	void GameSoundStateChange(bool isChecked) { OnSoundStateChange(isChecked); }
	void GameAwakeEffectStateChange(bool isChecked) { OnAwakeEffectStateChange(isChecked); }

	// Shows the given account id, or the logged-in player's when none is given.
	public void ApplyAccountID(uint accountID)
	{
		// Zero means no id was given: ApplyAccountID(0) shows Main.gPlayer.accountId, while
		// ApplyAccountID(42) shows 42.
		UpdateUDID(accountID != 0 ? accountID : Main.gPlayer.accountId);
	}

	void LoadAccountID(uint accountID) { ApplyAccountID(accountID); }
	void OnConvertSuccessConfirm() { ShowSystemSetting(); }
	void OnShopBuyConfirm() { ShowSystemSetting(); }

	// The convert button opens the convert view, and in that view registers the guest account.
	void OnButtonConvertClick()
	{
		// Clicks work in two steps. After Start both views are hidden, so the first click opens
		// the convert view, and a click while that view is active sends the guest registration.
		if (convertSettingGO.activeSelf)
		{
			// The response handlers, such as Si_register_Success, hide this waiting panel again.
			Main.ShowWaitingPanel(0, string.Empty);
			Main.netManager.RegisterGuest();
		}
		else
		{
			ShowConvertSetting();
		}
	}

	public void OnMusicStateChange (bool isChecked)
	{
		// The checkbox is inverted because checked means the music plays.
		Main.SetMusicMute(!isChecked);
	}
	
	public void OnSoundStateChange (bool isChecked)
	{
		Main.SetSoundMute(!isChecked);
	}
	
	public void OnAwakeEffectStateChange (bool isChecked)
	{
		// Unlike music and sound, the awake-effect flag follows the checkbox directly.
		Main.SetAwakeEffect(isChecked==true);
	}
	
	/// <summary>
	/// Binds the checkboxes to the Np settings instead of the in-game ones, then reads each state
	/// back from Main.
	/// </summary>
	void SetTeachType()
	{
		cbMusic.onStateChange = TeachMusicStateChange;
		cbSound.onStateChange = TeachSoundStateChange;
		cbAwakeEffect.onStateChange = TeachAwakeEffectStateChange;
		
		cbMusic.isChecked = (Main.IsNpMusicMute() == false);
		cbSound.isChecked = (Main.IsSoundMute() == false);
		// This reading is inverted to match NpAwakeEffectStateChange, which stores !isChecked.
		cbAwakeEffect.isChecked = (Main.IsNpAwakEffect() == false);
	}
	
	/// <summary>
	/// Each checkbox state is read back with the same polarity its handler writes. For example,
	/// unchecking music calls SetMusicMute(true), so IsMusicMute() returns true and the box reads
	/// as unchecked.
	/// </summary>
	void SetGameType()
	{
		cbMusic.onStateChange = OnMusicStateChange;
		cbSound.onStateChange = GameSoundStateChange;
		cbAwakeEffect.onStateChange = GameAwakeEffectStateChange;
		
		cbMusic.isChecked = (Main.IsMusicMute() == false);
		cbSound.isChecked = (Main.IsSoundMute() == false);
		cbAwakeEffect.isChecked = (Main.IsAwakEffect() == true);
	}
	
	void SetLanguage()
	{
	}
	
	public void NpMusicStateChange (bool isChecked)
	{
		Main.SetNpMusicMute(!isChecked);
	}
	
	public void NpSoundStateChange (bool isChecked)
	{
		// Unlike the other Np handlers, this one passes the flag through uninverted, as an on
		// setting.
		Main.SetNpSoundOn(isChecked == true);
	}
	
	public void NpAwakeEffectStateChange (bool isChecked)
	{
		Main.SetNpAwakEffect(!isChecked);
	}
	
	
	void ShowSystemSetting()
	{
		// This only runs while this panel holds no id. It takes the id from the panel manager's
		// panelSystem, and if that is also 0, ApplyAccountID falls back to the logged-in player's
		// id.
		if(Main.panelManager != null && Main.panelManager.panelSystem != null && ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ == 0)
			ApplyAccountID(Main.panelManager.panelSystem.ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ);
		systemSettingGO.SetActive(true);
		convertSettingGO.SetActive(false);
		
		// Only the x position of each button changes; y and z are kept. With a guest account while
		// the game version is verifying, the convert button is hidden and the confirm button moves
		// to its own x.
		if(Main.guestAcct > 0 && Main.isGameVersionVerifying)
		{
			convertButtonGO.SetActive(false);
			confirmButonGO.transform.localPosition = new Vector3(350f,confirmButonGO.transform.localPosition.y,confirmButonGO.transform.localPosition.z);
			convertButtonGO.transform.localPosition = new Vector3(1546f,convertButtonGO.transform.localPosition.y,convertButtonGO.transform.localPosition.z);
			
		}
		else
		{
			convertButtonGO.SetActive(true);
			confirmButonGO.transform.localPosition = new Vector3(1838f,confirmButonGO.transform.localPosition.y,confirmButonGO.transform.localPosition.z);
			convertButtonGO.transform.localPosition = new Vector3(1792f,convertButtonGO.transform.localPosition.y,convertButtonGO.transform.localPosition.z);
		}
	}
	
	void ShowConvertSetting()
	{
		// Uses the same id fallback as ShowSystemSetting, reached through LoadAccountID.
		if(Main.panelManager != null && Main.panelManager.panelSystem != null && ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ == 0)
			LoadAccountID(Main.panelManager.panelSystem.ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ);
		systemSettingGO.SetActive(false);
		convertSettingGO.SetActive(true);
		
		// Follows the same layout rule as ShowSystemSetting, with the x positions of the convert
		// view.
		if(Main.guestAcct > 0 && Main.isGameVersionVerifying)
		{
			convertButtonGO.SetActive(false);
			confirmButonGO.transform.localPosition = new Vector3(1106f,confirmButonGO.transform.localPosition.y,confirmButonGO.transform.localPosition.z);
			convertButtonGO.transform.localPosition = new Vector3(406f,convertButtonGO.transform.localPosition.y,convertButtonGO.transform.localPosition.z);
		}
		else
		{
			convertButtonGO.SetActive(true);
			confirmButonGO.transform.localPosition = new Vector3(1433f,confirmButonGO.transform.localPosition.y,confirmButonGO.transform.localPosition.z);
			convertButtonGO.transform.localPosition = new Vector3(1111f,convertButtonGO.transform.localPosition.y,convertButtonGO.transform.localPosition.z);
		}
	}
	
	void RefreshPanel()
	{
	}
	
	/// <summary>
	/// Handles the RegisterGuest response. It clears the waiting panel, then picks one of three
	/// popups by errorCode: 7, any other nonzero value, or 0.
	/// </summary>
	public void Si_register_Success(byte errorCode)
	{
		Main.HideWaitingPanel();
		if(errorCode == 7)
		{
			// Once the player confirms, OnConvertSuccessConfirm returns to the system view.
			Main.ShowPopUpMessage(Global.GetString("MSG_INTENSIFY_RESULT_RARE_HEADER"), 0, OnConvertSuccessConfirm);
			// With guestAcct at 1, the next ShowSystemSetting hides the convert button whenever
			// Main.isGameVersionVerifying is true.
			Main.guestAcct = 1;
			PlayerPrefs.SetInt("MSG_RANKING_PAGE_TOURNAMENT_POINT_HEADER", 1);
			PlayerPrefs.SetString("Yellow", Main.gGlobal.ServerSelect);
			PlayerPrefs.SetString("MSG_CARD_PAGE_SELL_BUTTON", Main.gGlobal.UDID );
			// Save writes the stored int and strings to disk at once instead of waiting for the
			// application to quit.
			PlayerPrefs.Save();
		}
		else if(errorCode != 0)
		{
			Main.ShowPopUpBox(Global.GetString("[B8860B] - [-][FF0000]"),1,null);
		}
		else
		{
			Main.ShowPopUpBox(Global.GetString("itemskill_Type"),1, null);
		}
	}
	
	/// <summary>
	/// Follows the same pattern as Si_register_Success, but errorCode 5 is the branch that sets
	/// guestAcct, stores its int preference as 0 and returns to the system view.
	/// </summary>
	public void Login_Success(byte errorCode)
	{
		Main.HideWaitingPanel();
		if(errorCode == 5)
		{
			Main.ShowPopUpMessage(Global.GetString("MSG_GUILD_MODIFY_ANNO_DIALOG_INPUT_WATER_MARK"), 1, OnConvertSuccessConfirm);
			Main.guestAcct = 1;
			PlayerPrefs.SetInt("Unlit/Transparent Colored", 0);
			PlayerPrefs.SetString("PacketBuff Pool Warning : Instance pool contains PacketBuff", Main.gGlobal.ServerSelect);
			PlayerPrefs.SetString(": ", Main.gGlobal.UDID );
			PlayerPrefs.Save();
		}
		else if(errorCode != 0)
		{
			Main.ShowPopUpMessage(Global.GetString("MSG_PVP_PREDICT_PVP_HEADER"),1,null);
		}
		else
		{
			Main.ShowPopUpMessage(Global.GetString("--"),1,null);
		}
	}
	
	/// <summary>
	/// Follows the same pattern, with errorCode 2 as the recording branch. Its confirm callback,
	/// OnShopBuyConfirm, also returns to the system view.
	/// </summary>
	public void Si_shop_buy_item_Success(byte errorCode)
	{
		Main.HideWaitingPanel();
		if(errorCode == 2)
		{
			Main.ShowPopUpMessage(Global.GetString("00"), 1, OnShopBuyConfirm);
			Main.guestAcct = 1;
			PlayerPrefs.SetInt("MSG_CHARGE_SHOP_EMONEY_ICON", 1);
			PlayerPrefs.SetString("lastTownY", Main.gGlobal.ServerSelect);
			PlayerPrefs.SetString("EnemyChar_TalkASingled", Main.gGlobal.UDID );
			PlayerPrefs.Save();
		}
		else if(errorCode != 0)
		{
			Main.ShowPopUpMessage(Global.GetString("MSG_GUILD_PAGE_DESC_MODIFY_BUTTON"),0,null);
		}
		else 
		{
			Main.ShowPopUpBox(Global.GetString("MSG_YOU_GOT"),0,null);
		}
	}
	
	/// <summary>
	/// Within this class this is the only writer of the field. It always updates the label too, so
	/// the text shows the stored id in decimal.
	/// </summary>
	void UpdateUDID (uint accountID) {
		ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ = accountID;
		lblAccountID.text = ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ.ToString();
	}
	
	/// <summary>
	/// Every label is filled from a Global.GetString lookup, then both views are hidden. Neither
	/// view appears until ShowSystemSetting or ShowConvertSetting runs.
	/// </summary>
	void SetGameTitle () {
		
		lblHeader.text				= Global.GetString("MSG_GUILD_PAGE_EVENT_WAR_TAG");
		lblSoundHeader.text			= Global.GetString("Flares");
		lblMusicHeader.text			= Global.GetString("MSG_POPUP_ITEM_GET_CONFIRM_BUTTON");
		lblAwakeEffectHeader.text	= Global.GetString("MSG_ARMY_TYPE_LONG_");
		lblAccountIDHeader.text		= Global.GetString("GOOGLE LISTENER INIT SUCCESS");
		
		lblMusicON.text				= Global.GetString("MSG_PARTNER_FORCE_TITLE");
		lblMusicOFF.text			= Global.GetString("MSG_FRIEND_DETAIL_GUILD_NAME_HEADER");
		
		lblSoundON.text				= Global.GetString("MSG_NEW_MAIL_RECEIVER_WATER_MARK");
		lblSoundOFF.text			= Global.GetString("MSG_GUILD_RANKING_INFO_RANK");
		
		lblConfirmButton.text		= Global.GetString("MSG_ARMY_TYPE_");
		
		lblConvertButton.text		= Global.GetString("rtpLastLoginServer");
		lblConvertConfirm.text		= Global.GetString("MSG_INTENSIFY_RESULT_SKILL_3_HEADER");
		
		lblAwakeEffectON.text		= Global.GetString("MSG_GUILD_PAGE_MAIN_PAGE_RESOURCE_HEADER");
		lblAwakeEffectOFF.text		= Global.GetString("MSG_ARMY_SIZE");
		
		lblRegisterLoginHeader.text	= Global.GetString("dulpucate key");
		lblRegisterPWHeader.text	= Global.GetString("rtpAutoLogin");
		lblRegisterEmailHeader.text	= Global.GetString("[-]\n");
		
		
		systemSettingGO.SetActive(false);
		convertSettingGO.SetActive(false);
		convertButton.onButtonClick = OnButtonConvertClick;
	}
}
