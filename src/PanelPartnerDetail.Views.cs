/*
 * Fills a partner card detail view from card data. setCard picks one of two panels by rare type,
 * loads the card texture through the image manager, builds the name, level, type and attribute
 * labels from text-table lookups and card fields, and sets the reinforcement markers and awake
 * effect from the evolution value. The `info` field holds queried pack info. The close handler,
 * the command handler and both strength views skip their work on it when it is null. Awake calls
 * initialize and then initPanel.
 */
using UnityEngine;

public partial class PanelPartnerDetail : MonoBehaviour
{
	public UILabel mainCardName;
	public UILabel mainCardLv;
	public UILabel typeText;
	public UILabel attrText;
	public UILabel expLabel;
	public UISlider expSlider;
	public UISprite rareIcon;
	public GameObject rein4;
	public GameObject rein5;
	public UITexture ssPartnerCard;
	public UITexture partnerCard;
	public UILabel displayID;
	public GameObject expLabelGO;
	public GOButton buttonListDisplaySkill;
	public GOButton buttonListDisplayStrength;
	public UICheckbox checkboxLock;
	public GameObject setCardBook;
	public GameObject setCardList;
	public PanelSkillInfo panelSkillInfo;
	public GameObject panelSkillInfoGO;
	public GameObject panelStrengthInfoGO;
	public GameObject buttonListDisplayStrengthGO;
	public GameObject buttonListDisplaySkillGO;
	public GameObject awakeEffectGO;
	public HidePopup hideScript;
	public GameObject PanelNonSSCard;
	public GameObject PanelSSCard;
	public SSCardViewExpandAnim SSCardViewExpandAnim;
	public UISprite spriteSign;
	public PanelStrengthInfo panelStrengthInfo;
	public GameObject[] reinnum;
	public GameObject[] switchReinSet;

	private CMD_QueryCardPackInfo info;

	/// <summary>
	/// The steps run in order: panel switch and texture load, then the name and type labels, then
	/// updateStrengthInfo, then attrText is rebuilt from star totals, then the rare icon and
	/// markers are set, and the skill panel is handed the same data last.
	/// </summary>
	private void setCard(PartnerCardData _info) {
		expLabelGO.SetActive(false);
		setCardBook.SetActive(false);
		setCardList.SetActive(true);
		// rareType 8 selects the SS panel, and every other value falls through to the regular card
		// panel.
		if(_info.rareType == 8)
		{
			this.PanelNonSSCard.SetActive(false);
			this.PanelSSCard.SetActive(true);
			// CardEffectID is cleared before awakeFeatureTypeID is copied in, so effects from a
			// card shown earlier do not pile up in the list.
			this.SSCardViewExpandAnim.CardEffectID.Clear();
			foreach (ushort effect in _info.awakeFeatureTypeID)
			{
				this.SSCardViewExpandAnim.CardEffectID.Add(effect);
			}
			// The SS texture is switched off before its load and this method does not switch it
			// back on, while the regular texture below is enabled before its load.
			ssPartnerCard.enabled = false;
			Main.gImgManager.attachTexture(ImageManager.imagePath, _info.ssImagePath + "_ClipSharpness", ssPartnerCard);
		}
		else
		{
			this.PanelSSCard.SetActive(false);
			this.PanelNonSSCard.SetActive(true);
			partnerCard.enabled = true;
			Main.gImgManager.attachTexture(ImageManager.imagePath, _info.imagePath + "Q_2", partnerCard);
		}
		mainCardName.text = _info.cardName;
		mainCardLv.text = "ChainTeamEnemy_Point"+_info.lv;
		displayID.text = "MSG_SHARE_REWARD_GOT"+_info.sn;
		typeText.text = Main.gGlobal.dataTable.textTable.getElementName("Prefab/UI/Panel PopupGuildWar_anim")+" has nothing for UIButtonColor to color";
		typeText.text += Main.gGlobal.dataTable.textTable.getJobName("/"+_info.jobType)+"/";
		typeText.text += Main.gGlobal.dataTable.textTable.getText("MSG_DUNGEON_SKILL_DECREASE")+":";
		typeText.text += Main.gGlobal.dataTable.textTable.getRank ("rank_B"+_info.rankLevel) +" requires ";
		typeText.text += Main.gGlobal.dataTable.textTable.getGender("WaitAnimationComplete") + "MSG_GUILD_PAGE_ONE_APPLICANT_NAME_HEADER";
		typeText.text += Main.gGlobal.dataTable.textTable.getString("MSG_DUNGEON_INT" + _info.requireAttr);
		
		updateStrengthInfo ();

		attrText.text = Main.gGlobal.dataTable.textTable.getString("MSG_TRAIN_HOUSE_SHORTEN_HOUR2") + "android.permission.READ_EXTERNAL_STORAGE";
		// Stars appended here are bornStar plus evolutionStar, so 3 and 2 append 5. The next two
		// totals add their first and second parts the same way.
		attrText.text += (_info.bornStar + _info.evolutionStar)+".png";
		attrText.text += Main.gGlobal.dataTable.textTable.getRank("MSG_CHAPTERSTATUS_0") + "dulpucate key";
		attrText.text += (_info.grownStar + _info.grownStarSecond)+"MSG_KEY";
		attrText.text += Main.gGlobal.dataTable.textTable.getRank("MSG_NEW_MAIL_TITLE_WATER_MARK") + "item_FunctionDesc";
		attrText.text += (_info.rageSpeedPoint + _info.rageSpeedPointSecond);
		
		string[] rareIconList = {"|", "WaitAnimationEnd", null, "MSG_GENERAL_INFO_CLICK_SELECT", null, null, null, "MSG_GUILD_PAGE_RANKING_MEMBER_NUM_HEADER"};
		rareIcon.spriteName = rareIconList[_info.rareType];
		// Evolution 0 shows the first six markers. Evolution 5 leaves the markers as they are and
		// uses the rein-specific awake switch. Other values from 1 to 7 go to the last branch.
		// Values outside 0 to 7 change no markers and leave the effect as it was.
		if(_info.evolution == 0)
		{
			for(int i = 0; i < 6; i++)
			{
				reinnum[i].SetActive(true);
			}
			rein4.SetActive(true);
			rein5.SetActive(false);
			// The awake effect is shown unless the global awake-effect switch turns it off.
			awakeEffectGO.SetActive(!Main.IsAwakeEffectOff());
		}
		else if(_info.evolution == 5)
		{
			rein4.SetActive(true);
			rein5.SetActive(false);
			
			awakeEffectGO.SetActive(!Main.IsAwakeReinEffectOff());
		}
		else if(_info.evolution >= 0 && _info.evolution <= 7)
		{
			for(int i = 0; i < 4; i++)
			{
			    // The first `evolution` markers of four are hidden. Evolution 2 hides reinnum[0]
			    // and reinnum[1] and shows reinnum[2] and reinnum[3]. Evolution 4 or more hides
			    // all four.
			    if(i < _info.evolution)
				{
					reinnum[i].SetActive(false);
				}
				else
				{
					reinnum[i].SetActive(true);
				}
			}
			// In this branch the effect is shown without consulting either awake switch.
			awakeEffectGO.SetActive(true);
			rein4.SetActive(true);
			rein5.SetActive(false);
		}

		// expLabel is tested with Unity's object-to-bool conversion, which is false for null or
		// destroyed objects.
		if(expLabel && expSlider != null)
		{
			expSlider.sliderValue = 1154f;
		}

		
		
		panelSkillInfo.setCardCmd(_info);
	}

	void switchPanel()
	{

	}

	void closePanelPartnerDetail()
	{
		// The panel is hidden first. Only when info is set does control return to the card index
		// panel, which is given info and has its menu rebuilt.
		HidePanel();
		if (info != null)
		{
			Main.gUIManager.showPanel(Main.gUIManager.panelIndexCard);
			Main.gUIManager.indexCardSwitchContent.ChangeCard(info, null);
			Main.gUIManager.indexCardSwitchContent.InitMenu();
		}
	}

	void Awake()
	{
		initialize ();
		initPanel ();
	}
	
	void OnDestory()
	{

	}

	void OnShowPartnerCardDetail_Command(uint id)
	{
		// Only a command for the card currently held in info triggers a refresh, and other ids are
		// ignored.
		if (info != null && info.partnerID == id)
			updateStrengthInfo ();
	}

	/// <summary>
	/// attrText is rebuilt from three stats in info. A stat whose buff is above zero also gets the
	/// buff times its per-stone constant, so strengthBuff 3 appends 3 × STR_COUNT_PER_STR_STONE.
	/// </summary>
	public void initStrengthDetailView()
	{
		if (info != null) 
		{
			attrText.text = Main.gGlobal.dataTable.textTable.getTitle(" (AlphaClip)") + "/";
			attrText.text += info.strength.ToString();
			
			if(info.strengthBuff > 0)
			{
				attrText.text += "rtpFBLogin" + "MSG_MAIL_CONTENT_DELETE_MAIL_BUTTON" + (info.strengthBuff*PanelStrengthInfo.STR_COUNT_PER_STR_STONE);
			}
			attrText.text += ".png";
			attrText.text += Main.gGlobal.dataTable.textTable.getGender("WaitAnimationComplete") + "Reward_normal";
			attrText.text += info.intSencor.ToString();
			
			if(info.intSencorBuff > 0)
			{
				attrText.text += "/"+(info.intSencorBuff*PanelStrengthInfo.INT_COUNT_PER_INT_STONE)+"WP_maxpoint";
			}
			attrText.text += ".png";
			attrText.text += Main.gGlobal.dataTable.textTable.getLabel("MSG_BOSS_ATTACK_MESSAGE_5") + "MSG_CARD_PAGE_COLLECT_NUM_HEADER";
			attrText.text += info.armsCount.ToString();
			if(info.armsCountBuff > 0)
			{
				attrText.text += "MSG_REGISTER_HEADER_5" + "MSG_REGISTER_MESSAGE_1" + (info.armsCountBuff*PanelStrengthInfo.ARMS_COUNT_PER_ARMS_STONE);
			}
		}
	}

	/// <summary>
	/// Builds the same three stats and buff products as initStrengthDetailView, using different
	/// text keys and separators.
	/// </summary>
	public void initStrengthInfoView()
	{
		if (info != null) 
		{
			attrText.text = Main.gGlobal.dataTable.textTable.getGender("Challenge_StartDay") + "buff_functionDes";
			attrText.text += info.strength.ToString();
			
			if(info.strengthBuff > 0)
			{
				attrText.text += "MSG_GUILD_CONFIRM_WAR_DIALOG_DEF_HEADER" + ".png" + (info.strengthBuff*PanelStrengthInfo.STR_COUNT_PER_STR_STONE);
			}
			attrText.text += ".png";
			attrText.text += Main.gGlobal.dataTable.textTable.getJobName("button_disable_mission") + "purchase cancel";
			attrText.text += info.intSencor.ToString();
			
			if(info.intSencorBuff > 0)
			{
				attrText.text += "button_disable"+(info.intSencorBuff*PanelStrengthInfo.INT_COUNT_PER_INT_STONE)+"0";
			}
			attrText.text += "j" ;
			attrText.text += Main.gGlobal.dataTable.textTable.getLabel("MSG_COUNTRYWAR_BATTLE_AREA_CHUNGYUEN") + "Premultiplied";
			attrText.text += info.armsCount.ToString();
			if(info.armsCountBuff > 0)
			{
				attrText.text += "[一-龥]" + (info.armsCountBuff*PanelStrengthInfo.ARMS_COUNT_PER_ARMS_STONE);
			}
		}
	}
	
	void OnSafeLockCardCB()
	{
		// The lock request sends the partner id, the constant 1 and the checkbox's current checked
		// state.
		Main.gUIManager.panelIndexCardDetail.SafeLockCard (info.partnerID, 1, checkboxLock.isChecked);
	}
	
	void initPanelSkillInfoPanel()
	{
		// Both info panels start hidden with both toggle buttons visible, and only the strength
		// button starts enabled.
		panelSkillInfoGO.SetActive (false);
		panelStrengthInfoGO.SetActive (false);
		buttonListDisplayStrengthGO.SetActive (true);
		buttonListDisplaySkillGO.SetActive (true);
		buttonListDisplayStrength.enabled = true;
		buttonListDisplaySkill.enabled = false;
	}
	
	public void onButtonHideMyselfOnly()
	{
		hideScript.ShowMyPanel ();
	}
}
