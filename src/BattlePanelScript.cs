/*
 * Switches a battle screen into and out of PVP and swaps which menu panel is shown.
 * OnPVPBattleStart and OutMPVPBattle mirror each other: they pass false or true to
 * Main.SwitchBattlePlayerUI, pick the PVP or normal music, toggle the rank button and the starting
 * panel, and clear isPVPWaiting. The two menu-switch methods share Main.currentPanel as the one
 * tracked panel and check the passed object against three fields to choose a follow-up call.
 */
using UnityEngine;
public partial class BattlePanelScript : MonoBehaviour
{
	public BattleScene BS;
	public PanelIntensity panelIntensity;
	public GameObject btnPort;
	public GameObject pvpBattlePanel;
	public GameObject btnPVPRank1;
	public GameObject pvpPanelLoading;
	public bool isPVPRankOpen;
	public GameObject btnPanelIntensifyBreakthrough;
	public PanelIntensifyBreakThrough panelIntensifyBreakthrough;
	public PanelEnchant panelEnchant;
	public GameObject btnPanelEnchant;
	public bool isPVPWaiting;
	private void Start()
	{
	}
	private void Update()
	{
	}
	private void OnEnable()
	{
	}
	private void OnDisable()
	{
	}
	public void OnPVPBattleStart()
	{
		Main.SwitchBattlePlayerUI(Main.gUIManager.battleTopEmpty, false, 0);
		// The music changes only while the global pvpBattlePanel is inactive.
		if (!Main.gUIManager.pvpBattlePanel.activeSelf)
		{
			Main.gMusicControl.PlayPVPBattleBGM();
		}
		this.btnPVPRank1.SetActive(false);
		this.BS.panelBattleStarting.SetActive(true);
		this.isPVPWaiting = false;
	}
	private void FixedUpdate()
	{
	}
	public void OnClickPVPRank1()
	{
		// Clicks are ignored while the loading panel is already showing.
		if (this.pvpPanelLoading != null && !this.pvpPanelLoading.activeSelf)
		{
			this.ShowPVPWaitingPanel();
			this.isPVPRankOpen = true;
		}
	}
	private void ShowPVPWaitingPanel()
	{
		this.pvpPanelLoading.SetActive(true);
	}
	public void OnBtnMenuSwitch(GameObject panel)
	{
		// Reselecting the current panel skips this, so it stays active.
		if (Main.currentPanel != null && panel != Main.currentPanel)
		{
			Main.currentPanel.SetActive(false);
		}
		Main.currentPanel = panel;
		if (panel != null)
		{
			panel.SetActive(true);
			// Matching is by reference, so passing btnPort runs panelIntensity.InitMenu.
			if (this.btnPort == panel)
			{
				this.panelIntensity.InitMenu();
			}
			else if (this.btnPanelIntensifyBreakthrough == panel)
			{
				this.panelIntensifyBreakthrough.ShowAndInit();
			}
			else if (this.btnPanelEnchant == panel)
			{
				this.panelEnchant.ShowAndInit();
			}
		}
	}
	public void OnBtnNewMenuSwitch(GameObject panel)
	{
		// Same flow as OnBtnMenuSwitch with the active states swapped: the previous panel is
		// turned on and the passed one off.
		if (Main.currentPanel != null && panel != Main.currentPanel)
		{
			Main.currentPanel.SetActive(true);
		}
		Main.currentPanel = panel;
		if (panel != null)
		{
			panel.SetActive(false);
			if (this.btnPort == panel)
			{
				this.panelIntensity.Refresh();
			}
			else if (this.btnPanelIntensifyBreakthrough == panel)
			{
				this.panelIntensifyBreakthrough.InitMenu();
			}
			else if (this.btnPanelEnchant == panel)
			{
				this.panelEnchant.FreshGoldMoney();
			}
		}
	}
	public void OutMPVPBattle()
	{
		Main.SwitchBattlePlayerUI(Main.gUIManager.battleTopEmpty, true, 0);
		if (!Main.gUIManager.pvpBattlePanel.activeSelf)
		{
			Main.gMusicControl.PlayBattleBGM();
		}
		this.btnPVPRank1.SetActive(true);
		this.BS.panelBattleStarting.SetActive(false);
		this.isPVPWaiting = false;
	}
}
