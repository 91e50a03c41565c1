using UnityEngine;

public partial class PanelPartnerDetail : MonoBehaviour
{
	public void SetData(uint _cardIndex)
	{
		InitializeDisplay();
		// TryGetValue leaves partnerData null for an unknown uid; the early return then leaves the
		// panel cleared, with no handlers subscribed.
		Main.gPlayer.allPartnerDic.TryGetValue(_cardIndex, out partnerData);
		if (partnerData == null)
		{
			return;
		}
		expLabelGO.SetActive(value: true);
		setCardBook.SetActive(value: false);
		setCardList.SetActive(value: true);
		// Rank 6 selects the SS layout, which matches index 6 of the rank sprite table below. The
		// card's skill IDs go into the shared CardEffectID list, cleared first so the previous
		// card's effects do not stay. That layout loads partnerFileName art, while the other loads
		// partnerArt.
		if (partnerData._partner.rank == 6)
		{
			PanelNonSSCard.SetActive(value: false);
			PanelSSCard.SetActive(value: true);
			SSCardViewExpandAnim.CardEffectID.Clear();
			foreach (ushort item in partnerData._partner.CardSkillIDs)
			{
				SSCardViewExpandAnim.CardEffectID.Add(item);
			}

			Main.gImgManager.LoadPic(ImageManager.imagePath, partnerData._partner.partnerFileName + ".png", ssPartnerCard);
		}
		else
		{
			PanelSSCard.SetActive(value: false);
			PanelNonSSCard.SetActive(value: true);
			partnerCard.enabled = true;
			Main.gImgManager.LoadPic(ImageManager.imagePath, partnerData._partner.partnerArt + ".png", partnerCard);
		}
		// The lock state is stored as a number, and only 1 ticks the checkbox.
		checkboxLock.isChecked = partnerData.isLocked == 1;
		mainCardName.text = partnerData._partner.name;
		displayID.text = "No. " + partnerData._partner.customID;
		// At growthRank above 3 the cap comes from the owned partner's maxLevel, otherwise from
		// the table's maxLevelByGrowthRank; for example level 40 at growthRank 2 with
		// maxLevelByGrowthRank 50 shows "40/50".
		if (partnerData._partner.growthRank > 3)
		{
			mainCardLv.text = partnerData.level.ToString() + "/" + partnerData.maxLevel.ToString();
		}
		else
		{
			mainCardLv.text = partnerData.level.ToString() + "/" + partnerData._partner.maxLevelByGrowthRank.ToString();
		}
		bool flag = false;
		// flag repeats the same cap choice as the label above and is true only at that cap; it
		// decides the experience display further down.
		flag = ((partnerData._partner.growthRank <= 3) ? (partnerData.level == partnerData._partner.maxLevelByGrowthRank) : (partnerData.level == partnerData.maxLevel));
		// Builds three "title: value" lines (army type, class, force) from client text keys
		// suffixed with the numeric value; the last line has no trailing newline.
		typeText.text = Main.gGlobal.gameData.clientText.GetTextFromClientTable("MSG_ARMY_TYPE_TITLE") + ": ";
		UILabel uILabel = typeText;
		uILabel.text = uILabel.text + Main.gGlobal.gameData.clientText.GetTextFromClientTable("MSG_ARMY_TYPE_LONG_" + partnerData.category.ToString()) + "\n";
		UILabel uILabel2 = typeText;
		uILabel2.text = uILabel2.text + Main.gGlobal.gameData.clientText.GetTextFromClientTable("MSG_PARTNER_CLASS_TITLE") + ": ";
		UILabel uILabel3 = typeText;
		uILabel3.text = uILabel3.text + Main.gGlobal.gameData.clientText.GetTextFromClientTable("MSG_PARTNER_CLASS_" + partnerData._partner.form.ToString()) + "\n";
		UILabel uILabel4 = typeText;
		uILabel4.text = uILabel4.text + Main.gGlobal.gameData.clientText.GetTextFromClientTable("MSG_PARTNER_FORCE_TITLE") + ": ";
		typeText.text += Main.gGlobal.gameData.clientText.GetTextFromClientTable("MSG_PARTNER_FORCE_" + partnerData._partner.calling.ToString());
		UpdateAttributeText();
		// rank indexes this table directly, so it must lie in 0–7.
		string[] array = new string[8] { "rank_E", "rank_D", "rank_C", "rank_B", "rank_A", "rank_S", "rank_SS", "rank_SR" };
		rareIcon.spriteName = array[partnerData._partner.rank];
		spriteSign.gameObject.SetActive(partnerData._partner.scienceAttribute == 1);
		// Growth ranks 4 and 5 hide the three pips, show one badge and show the awake effect
		// unless it is switched off. Ranks 0–3 light that many pips, so 2 turns on pips 0 and 1
		// only. Any other value leaves these objects as they were.
		if (partnerData._partner.growthRank == 4)
		{
			for (int i = 0; i < 3; i++)
			{
				reinnum[i].SetActive(value: false);
			}
			rein4.SetActive(value: true);
			rein5.SetActive(value: false);
			awakeEffectGO.SetActive(!Main.IsAwakeEffectOff());
		}
		else if (partnerData._partner.growthRank == 5)
		{
			for (int j = 0; j < 3; j++)
			{
				reinnum[j].SetActive(value: false);
			}
			rein4.SetActive(value: false);
			rein5.SetActive(value: true);
			awakeEffectGO.SetActive(!Main.IsAwakeEffectOff());
		}
		else if (partnerData._partner.growthRank >= 0 && partnerData._partner.growthRank <= 3)
		{
			for (int k = 0; k < 3; k++)
			{
				if (k < partnerData._partner.growthRank)
				{
					reinnum[k].SetActive(value: true);
				}
				else
				{
					reinnum[k].SetActive(value: false);
				}
			}
			awakeEffectGO.SetActive(value: false);
			rein4.SetActive(value: false);
			rein5.SetActive(value: false);
		}
		// The bool cast on a Unity object is also false for a destroyed label.
		if ((bool)expLabel && expSlider != null)
		{
			if (flag)
			{
				expSlider.sliderValue = 100f;
				expLabel.text = "--/--";
			}
			else
			{
				// Float division gives the fill ratio, so 30 of 120 gives 0.25; a maxExp of 0
				// gives a non-finite value.
				expSlider.sliderValue = (float)partnerData.curExp / (float)partnerData.maxExp;
				expLabel.text = partnerData.curExp + "/" + partnerData.maxExp;
			}
		}
		panelSkillInfo.SetSkillInfo(partnerData._partner);
		panelStrengthInfo.InitializeAttributes();
		// When any of these partner events fires, the panel re-runs SetData with the current
		// partner.
		_FakeData.Partner.OnAddToFormEvent += UpdatePartnerDetailUI;
		_FakeData.Partner.OnRemoveFromFormEvent += UpdatePartnerDetailUI;
		_FakeData.Partner.OnStrengthenEvent += UpdatePartnerDetailUI;
		_FakeData.Partner.OnArousePartnerConfirmEvent += UpdatePartnerDetailUI;
	}

	private void ResetButtonState()
	{
		// Restores the default view: both info panels shown, the strength button visible and the
		// skill button hidden.
		panelSkillInfoGO.SetActive(value: true);
		panelStrengthInfoGO.SetActive(value: true);
		buttonListDisplayStrengthGO.SetActive(value: true);
		buttonListDisplaySkillGO.SetActive(value: false);
		buttonListDisplayStrength.enabled = true;
		buttonListDisplaySkill.enabled = true;
	}
	// The owned partner shown; a table record (the card book's) is kept as it is handed in.
	private UserPartnerData partnerData;
	public PartnerCSVInfo partnerCSV;

	public void SetData(PartnerInfo data) { SetData(data.uid); }
	/// <summary>
	/// Only stores the table record; the display is not changed.
	/// </summary>
	public void SetData(PartnerCSVInfo data) { partnerCSV = data; }
	public void SetPartner(PartnerCSVInfo data) { SetData(data); }
	public void SetCard(PartnerCSVInfo data) { SetData(data); }
	public void initialize() { ResetButtonState(); }
	public void Refresh() { initialize(); }
	public void Reset() { initialize(); }
	public void Show() { ShowPanel(); }
	public void ShowPanel() { gameObject.SetActive(true); }

	public void HidePanel()
	{
		hideScript.hide();
	}

	// Clears the partner shown (an SS card's view expands again as it shows) and stops listening
	// for the last one's changes.
	private void InitializeDisplay()
	{
		partnerData = null;
		PanelSSCard.SetActive(false);
		_FakeData.Partner.OnAddToFormEvent -= UpdatePartnerDetailUI;
		_FakeData.Partner.OnRemoveFromFormEvent -= UpdatePartnerDetailUI;
		_FakeData.Partner.OnStrengthenEvent -= UpdatePartnerDetailUI;
		_FakeData.Partner.OnArousePartnerConfirmEvent -= UpdatePartnerDetailUI;
	}

	// The partner's strength, intelligence and army, with their stones' bonus.
	private void UpdateAttributeText()
	{
		// info keeps the partner's ID that UpdatePartnerDetailUI reloads from, so it is set on
		// every successful SetData before the handlers are added.
		info = new CMD_QueryCardPackInfo(partnerData);
		initStrengthInfoView();
	}

	private void updateStrengthInfo()
	{
		initStrengthDetailView();
	}

	private void UpdatePartnerDetailUI()
	{
		// Re-reads the partner from allPartnerDic, so changed level, lock or growth state shows in
		// full.
		SetData(info.partnerID);
	}

	// The tab buttons; the popup opens on neither tab.
	private void initPanel()
	{
		buttonListDisplayStrength.onButtonClick = OnClickStrength;
		buttonListDisplaySkill.onButtonClick = OnClickSkill;
		initPanelSkillInfoPanel();
	}

	private void OnClickStrength()
	{
		panelStrengthInfoGO.SetActive(true);
		panelSkillInfoGO.SetActive(false);
		// The detail view is rebuilt on each click, so it reflects the latest data.
		initStrengthDetailView();
	}

	private void OnClickSkill()
	{
		panelSkillInfoGO.SetActive(true);
		panelStrengthInfoGO.SetActive(false);
	}

	// Locks or unlocks the partner (kind 1) at the server.
	public void SafeLockCard(uint uid, int kind, bool locked)
	{
		Main.netManager.LockPartner(uid, locked);
	}
}
