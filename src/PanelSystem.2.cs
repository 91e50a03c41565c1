/*
 * Drives a settings panel. Two setup variants fill the header and toggle labels from the
 * ctxtString and globalString tables, hide the system and convert sub-panels, and attach a click
 * handler to the convert button. InitSettings connects the music, sound and awake-effect
 * checkboxes to their handlers and sets each box from the flags Main currently holds. The
 * remaining handlers turn a checkbox bool into calls on Main's mute, axis-lock and awake setters.
 * Account conversion runs through popups, PlayerPrefs and a stored account id that the account
 * label displays.
 */
using UnityEngine;

public partial class PanelSystem : MonoBehaviour
{
	// multi-languages 語系化
	void LanguageSet()
	{
		// Each label's text is read by key from one of the two tables held by Main.gGlobal.
		lblHeader.text = Main.gGlobal.ctxtString["MSG_CHAR_LOGIN_FAIL"];
		lblSoundHeader.text = Main.gGlobal.globalString["weather_skillType9"];
		lblMusicHeader.text = Main.gGlobal.globalString["Char_SellWprice"];
		lblAwakeEffectHeader.text = Main.gGlobal.globalString["MSG_BOSS_DETAIL_REMAIN_TIME_HEADER"];
		lblAccountIDHeader.text = Main.gGlobal.globalString["bar1"];
		lblMusicON.text = Main.gGlobal.globalString[": "];
		lblMusicOFF.text = Main.gGlobal.globalString["skill_atk"];
		lblSoundON.text = Main.gGlobal.globalString["MSG_PVP_RESULT_BUTTON_1"];
		lblSoundOFF.text = Main.gGlobal.globalString["MSG_POSITION_"];
		lblConfirmButton.text = Main.gGlobal.globalString["formation_BackLower"];
		lblConvertButton.text = Main.gGlobal.globalString["Button_confirm_agreement"];
		lblConvertConfirm.text = Main.gGlobal.ctxtString["Button_x"];
		lblAwakeEffectON.text = Main.gGlobal.globalString["MSG_COPPER_PAGE_GENERAL_TAG_HEADER"];
		lblAwakeEffectOFF.text = Main.gGlobal.globalString["MSG_GUILD_PAGE_MAIN_TAG"];
		lblRegisterLoginHeader.text = Main.gGlobal.ctxtString["MSG_TEAM_FORMATION_TREASURE_NO_EFFECT"];
		lblRegisterPWHeader.text = Main.gGlobal.globalString["Prefab/Effect/WeatherEffect/HolyLightEffect"];
		lblRegisterEmailHeader.text = Main.gGlobal.globalString["Main.gPlayerStatus == PlayerStatusEnum.InConnect1:"];

		// Both sub-panels start hidden; ReConvertAccountNew and ChangeMusicNew are what turn them
		// back on.
		systemSettingGO.SetActive(false);
		convertSettingGO.SetActive(false);
		convertButton.onButtonClick = ʋʋʊʊʌʊʋʊʊʍʍʍʍʌʌʌʊʊʊʊʊʌʊ;
	}

	private void CloseConvertSettng()
	{
		hideScript.HidePopupSelf();
	}

	public void OnMusicStateChange(bool state)
	{
		// The box reports true when checked, so the mute flag is its inverse: checked (true) calls
		// SetMusicMute(false).
		Main.SetMusicMute(!state);
	}

	private void ChangeMusic()
	{
		hideScript.ShowPopup();
	}

	private void ReConvertAccount()
	{
	}

	public void OnSoundToggle(bool state)
	{
		Main.SetSoundMute(!state);
	}

	private void SetLoginPlayerID(uint accountID)
	{
		// The id is kept in a field as well as shown, and the label gets its plain decimal form,
		// so 1024 is shown as "1024".
		ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ = accountID;
		lblAccountID.text = ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ.ToString();
	}

	private void SetLoginPlayerIDOld(uint accountID)
	{
		ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ = accountID;
		lblAccountID.text = ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ.ToString();
	}

	// multi-languages 語系化
	void LanguageSetNew()
	{
		lblHeader.text = Main.gGlobal.ctxtString["MSG_GENERAL_INFO_ITEM_DEF_HEADER"];
		lblSoundHeader.text = Main.gGlobal.globalString["MSG_MARKET_PAGE_CHARGE_BUTTON"];
		lblMusicHeader.text = Main.gGlobal.globalString["button_disable"];
		lblAwakeEffectHeader.text = Main.gGlobal.globalString["ride02"];
		lblAccountIDHeader.text = Main.gGlobal.globalString[")"];
		lblMusicON.text = Main.gGlobal.ctxtString["MSG_PLAYER_DETAIL_SERVER_HEADER"];
		lblMusicOFF.text = Main.gGlobal.ctxtString["MSG_SEARCH_PLAYER_REPLY"];
		lblSoundON.text = Main.gGlobal.globalString["Char_skill2ID"];
		lblSoundOFF.text = Main.gGlobal.globalString["Prefab/UI/OneCountryWarRankInfo"];
		lblConfirmButton.text = Main.gGlobal.globalString["purchase fail"];
		lblConvertButton.text = Main.gGlobal.globalString["chr00000.png"];
		lblConvertConfirm.text = Main.gGlobal.globalString["Skill_Effect_Atk"];
		lblAwakeEffectON.text = Main.gGlobal.globalString["100%"];
		lblAwakeEffectOFF.text = Main.gGlobal.ctxtString["Lv "];
		lblRegisterLoginHeader.text = Main.gGlobal.ctxtString["button_A"];
		lblRegisterPWHeader.text = Main.gGlobal.globalString["MSG_PK_FAIL_DAYLIMIT"];
		lblRegisterEmailHeader.text = Main.gGlobal.globalString["MSG_MISSION_DO_AGAIN"];

		systemSettingGO.SetActive(false);
		convertSettingGO.SetActive(false);
		convertButton.onButtonClick = ʌʍʌʍʍʊʋʋʌʋʌʌʋʌʍʊʊʍʍʌʌʊʍ;
	}

	private void ReConvertAccountNew()
	{
		systemSettingGO.SetActive(true);
		convertSettingGO.SetActive(true);
	}

	public void OnMusicStateChangeNew(bool state)
	{
		bool isOpen = true;
		// Checking this box unmutes music, as in OnMusicStateChange.
		Main.SetMusicMute(state != isOpen);
	}

	private void ConvertButtonClick()
	{
		// The reset runs only while the convert sub-panel is active, and this flag is read from
		// the panel that Main.gUIManager holds rather than from this instance.
		if (Main.gUIManager.panelSystem.convertSettingGO.activeSelf)
		{
			// LoginID is zeroed before TryConvertAccount runs, so the conversion sees a login id
			// of 0.
			Main.gPlayerDataScript.AccountData.LoginID = 0;
			Main.gUIManager.panelSystem.TryConvertAccount();
		}
	}

	private void ChangeMusicNew()
	{
		systemSettingGO.SetActive(false);
		convertSettingGO.SetActive(true);
	}

	public void OnSoundStateChangeNew(bool state)
	{
		bool isOpen = true;
		// Checking this box unmutes sound.
		Main.SetSoundMute(state != isOpen);
	}

	private void CloseConvertSettngNew()
	{
	}

	private void InitSettings()
	{
		bool isOpen = true;
		// Handlers are attached before isChecked is set below, so if setting isChecked raises
		// onStateChange, each handler runs once with the stored value.
		cbMusic.onStateChange = ʍʋʍʍʍʋʊʍʍʋʋʌʌʊʍʋʊʊʋʍʋʊʍ;
		cbSound.onStateChange = OnSoundStateChange;
		cbAwakeEffect.onStateChange = ʌʍʌʊʌʍʊʌʊʊʋʌʊʋʍʊʋʊʌʊʊʌʊ;

		cbMusic.isChecked = !Main.IsMusicMute();
		cbSound.isChecked = !Main.IsSoundMute();
		// Unlike music and sound, this box is checked when the stored "awake effect off" flag is
		// true.
		cbAwakeEffect.isChecked = Main.GetAwakeEffectOff() == isOpen;
	}

	private void LoginButtonClick()
	{
		hideScript.ClosePopup();
	}

	private void ConvertButtonClickNew()
	{
		if (Main.gUIManager.panelSystem.convertSettingGO.activeSelf)
		{
			Main.gPlayerDataScript.AccountData.LoginID = 0;
			// Uses the same guard and LoginID reset as ConvertButtonClick, but then calls
			// ChangeMusic, which opens the popup, instead of starting a conversion.
			Main.gUIManager.panelSystem.ChangeMusic();
		}
	}

	private void SetVisitorAccount(uint accountID)
	{
		ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ = accountID;
		lblAccountID.text = ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ.ToString();
	}

	public void ConvertResult(byte state)
	{
		Main.HideWaitingPanel();

		// Only a state of 1 counts as success. Any other byte shows a message with no buttons and
		// no callback.
		if (state == 1)
		{
			Main.ShowPopUpBox(Main.gGlobal.globalString["BattleScene/avatar/Avatar3Atlas"], PanelPopupMessage.BoxButton.Ok, ConvertButtonClick);
			// On success the guest account is cleared to 0 before three PlayerPrefs entries are
			// written.
			Main.guestAcct = 0;
			PlayerPrefs.SetInt("buff016_p", 1);
			PlayerPrefs.SetString("[-]/", Main.gGlobal.bough_textureName);
			PlayerPrefs.SetString("MSG_PVP_PREDICT_CANCEL_BUTTON", Main.gGlobal.pHeadGlobalString);
			// Save flushes all three PlayerPrefs writes at once after the last one.
			PlayerPrefs.Save();
		}
		else
		{
			Main.ShowPopUpBox(Main.gGlobal.globalString["MSG_CARD_SORT_BUTTON_4"], PanelPopupMessage.BoxButton.None, null);
		}
	}

	public void LockXAxisOnStateChange(bool state)
	{
		bool isOpen = true;
		// state == true is simply state, so checking the box locks the X axis.
		Main.LockXAxisOn(state == isOpen);
	}

	public void AwakeEffectOnStateChange(bool state)
	{
		// For the same box state this handler and AwakeEffectOffOnStateChange pass opposite
		// values: checked gives false here and true there.
		Main.SetAwakeEffectOff(!state);
	}

	public void AwakeEffectOffOnStateChange(bool state)
	{
		bool isOpen = true;
		Main.SetAwakeEffectOff(state == isOpen);
	}

	public void AwakeEffectOnStateChangeNew(bool state)
	{
		// This mirrors AbilityDetailOnStateChangeNew: checked passes false here and true there.
		Main.ChangeAwakeMotion(!state);
	}

	public void AbilityDetailOnStateChangeNew(bool state)
	{
		bool isOpen = true;
		Main.ChangeAwakeMotion(state == isOpen);
	}

	void SetLoginPlayerIDNew(uint accountID)
	{
		ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ = accountID;
		lblAccountID.text = ʍʍʋʌʍʍʊʊʌʌʋʊʌʌʌʋʊʌʌʋʊʍʊ.ToString();
	}
}
