/*
 * Sets up the guild war screen and routes its buttons. InitUI binds the main, tower, front,
 * instruction and animation buttons to handlers and hides the display buttons, and SetupUI runs it
 * once and records that in isSetUp. Tower handlers reset PanelGuildWarInfo and switch it to its
 * town or info page. Depending on GuildWarState, they then open a chapter from honorTitleList or
 * choose which side's build and fight views appear. Front and main buttons hide the intensify
 * result panel before playing a guild war animation, and the ShowTopTooth coroutine briefly
 * enlarges a sprite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

///<summary>
///這個類別沒有特別作用
///單純用來管理UI介面的導向
///
///主要操作是在PanelGuildWarInfo跟PanelGuildWarTown
///PanelGuildWarInfo用來顯示戰場狀況（面圖第一點陣圖）
///PanelGuildWarTwon用來管理戶（面圖第二點陣圖）
///</summary>
public partial class PanelGuildWar : MonoBehaviour
{
	/// <summary>
	/// Eight slots by default, and InitUI indexes 0, 1, 4, 5 and 6, so an inspector array shorter
	/// than seven entries throws there.
	/// </summary>
	public GOButton[] TowerPopup=new GOButton[8];
	public UILabel[] Label_TowerPopup=new UILabel[8];
	
	/// <summary>
	/// InitUI calls SetActive on every entry, so no entry may be null.
	/// </summary>
	public GameObject[] AllButtonDisplay=new GameObject[15];
	
	public bool firstIn=true;
	
	
	public UILabel[] Name=new UILabel[2];
	public UILabel[] Lv=new UILabel[8];
	
	public UISprite[] Select=new UISprite[8];
	public UISprite[] Building=new UISprite[8];
	public UISprite[] Collapse=new UISprite[8];
	
	public GameObject[] Blast_Effect=new GameObject[8];
	public GameObject[] Fire_Effect=new GameObject[8];
	public UISprite[] Black=new UISprite[8];
	
	/// <summary>
	/// InitUI indexes 0, 1, 3, 4 and 6 of this array, so at least seven entries must be present.
	/// </summary>
	public GOButton[] FrontEffect = new GOButton[9];
	public UILabel[] Label_FrontEffect = new UILabel[9];
	public UISprite[] MoveFor_Effect = new UISprite[9];
	public UISprite[] Moveback_Effect = new UISprite[9];
	public UISprite[] ATK_Effect = new UISprite[9];
	public UISprite[] DEF_Effect = new UISprite[9];
	public string[] armyAnimationStr={"_walk01","_walk02","_walk03","_walk04"};
	
	
	
	
	
	Dictionary<UISprite,float> scaleSprites=new Dictionary<UISprite, float>();
	
	
	
	/// <summary>
	/// SetupUI runs only while isSetUp is false, so repeated calls are harmless
	/// once that flag is set.
	/// </summary>
	void CheckInit()
	{
		if(!isSetUp)
			SetupUI();
	}
	
	/// <summary>
	/// Same guard as CheckInit.
	/// </summary>
	void CheckInitUI()
	{
		if(!isSetUp)
			SetupUI();
	}
	
	public void CheckInitPanel()
	{
		// Unlike the other checks, this shows the panel instead of building the UI and never sets
		// isSetUp, so the panel is shown again on each call until SetupUI has run.
		if(!isSetUp)
			SetupPanel();
	}
	
	public void Refresh()
	{
	}
	
	// Whether SetupUI has run.
	bool isSetUp;

	void SetupUI()
	{
		InitUI();
		// The flag is set only after InitUI returns, so if InitUI throws on a missing button, the
		// next CheckInit repeats the whole wiring.
		isSetUp = true;
	}

	// Shows the war's page.
	void SetupPanel()
	{
		Main.gUIManager.ShowPanel(gameObject);
	}

	// InitUI's handlers: the towers open their popup, the fronts their animation.
	void OnMainPopup() { GuildWarPopup(); }
	void OnDefenseTower() { OnTowerPopup(); }
	void OnGuardTower() { OnTowerPopup(); }
	void OnCannon() { OnTowerPopup(); }
	void OnFireTower() { OnTowerPopup(); }
	void OnBlueTower() { OnTowerPopup(); }
	void OnGreenTower() { OnTowerPopup(); }
	void OnFrontGuard() { OnFrontEffect(); }
	void OnSoldierFront() { OnFrontEffect(); }
	void OnSoldierBack() { OnFrontEffect(); }
	void OnButtonInstruction() { GuildWarInstruction_Show(); }
	void OnButtonGuildWarAnim() { PlayGuildWarAnim(); }

	// Grows the sprite by the offset until ShowTopTooth sets it back.
	void ShowTopTooth2(UISprite obj, float time, float off)
	{
		obj.transform.localScale = new Vector3(1f + off, 1f + off, 1f);
	}

	void InitUI()
	{	
		MainPopup.onButtonClick=OnMainPopup;
		TowerPopup[1].onButtonClick=OnDefenseTower;
		TowerPopup[0].onButtonClick=OnGuardTower;
		TowerPopup[4].onButtonClick=OnTowerPopupTown;
		TowerPopup[5].onButtonClick=OnCannon;
		TowerPopup[4].onButtonClick=OnTowerPopupInfo;
		TowerPopup[6].onButtonClick=OnFireTower;
		TowerPopup[1].onButtonClick=OnBlueTower;
		TowerPopup[0].onButtonClick=OnGreenTower;
		FrontEffect[1].onButtonClick=OnGuardTower;
		FrontEffect[1].onButtonClick=OnGuardTower;
		FrontEffect[0].onButtonClick=OnGuardTower;
		FrontEffect[0].onButtonClick=OnFrontGuard;
		FrontEffect[3].onButtonClick=OnSoldierFront;
		FrontEffect[6].onButtonClick=OnSoldierFront;
		FrontEffect[3].onButtonClick=OnSoldierBack;
		FrontEffect[3].onButtonClick=OnCannon;
		FrontEffect[4].onButtonClick=OnCannon;
		// Starts with every display button hidden; a null entry throws here and leaves isSetUp
		// false.
		foreach(var item in AllButtonDisplay)
			item.SetActive(false);//隱藏所有
		ButtonInstruction.onButtonClick=OnButtonInstruction;
		ButtonGuildWarAnim.onButtonClick=OnButtonGuildWarAnim;
	}
	
	/// <summary>
	/// Shows the background, resets and shows the info panel unchecked, and opens the info page. It
	/// then requests war info through Main.gNet and shows a loading panel while that runs.
	/// </summary>
	void ShowGuildWarInfo()
	{
		Main.gUIManager.GuildWarInfoBG.SetActive(true);
		Main.gUIManager.PanelGuildWarInfo.ResetPanel();
		Main.gUIManager.PanelGuildWarInfo.Reset();
		Main.gUIManager.PanelGuildWarInfo.ShowPanel(false);
		Main.gUIManager.PanelGuildWarInfo.Checkbox_Info.isChecked=false;
		#region	 軍團介紹_第一格
		Main.gUIManager.PanelGuildWarInfo.SwapPage(Main.gUIManager.PanelGuildWarInfo.page_Info_GO);
		Main.gNet.GetGuildWarInfo();
		Main.ShowLoadingPanel(7, string.Empty);
		#endregion
		// Idle, ready and closed states show only our own build and fight views. Fight state also
		// shows the enemy fight view and the scoreboard. Any other state leaves the views as Reset
		// and ResetPanel left them.
		if(GuildWarState==GW_STATE.GW_STATE_IDLE||GuildWarState==GW_STATE.GW_STATE_READY||GuildWarState==GW_STATE.GW_STATE_CLOSE)
		{
			//此狀態顯示已方陣圖
			Main.gUIManager.PanelGuildWarInfo.Checkbox_Info_Build_enemy.isChecked=true;//選擇哪一邊的陣圖備況
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Build_ourselves.SetActive(true);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Build_enemy.SetActive(false);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Fight_ourselves.SetActive(true);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Fight_enemy.SetActive(false);
		}
		else if(GuildWarState==GW_STATE.GW_STATE_FIGHT||GuildWarState==GW_STATE.GW_STATE_FIGHT)
		{
			Main.gUIManager.PanelGuildWarInfo.Checkbox_Info_Fight_enemy.isChecked=true;//選擇哪一邊的陣圖備況
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Build_ourselves.SetActive(true);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Build_enemy.SetActive(false);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Fight_ourselves.SetActive(true);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Fight_enemy.SetActive(true);
			Main.gUIManager.PanelGuildWarInfo.Scoreboard.SetActive(true);
		}
	}
	
	
	#region  主按紐
	/// <summary>
	/// Hides the intensify result panel first, then plays the guild war animation from its
	/// configured path with a .txt extension.
	/// </summary>
	public void PlayGuildWarAnim()
	{
		Main.HideIntensifyResultPanel();
		Main.ShowAnimation(Main.gGlobal.animConfig.guildWar.GetPath(".txt"), 1 ,null);
	}
	#endregion

	#region  塔按鈕觸發
	/// <summary>
	/// Shows the town page with ShowPanel(true) and the tower checkbox checked, then opens the
	/// chapter of the first honor title only when that slot is non-null.
	/// </summary>
	void OnTowerPopupEntry()
	{
		Main.gUIManager.GuildWarInfoBG.SetActive(false);
		Main.gUIManager.PanelGuildWarInfo.Reset();
		Main.gUIManager.PanelGuildWarInfo.ResetPanel();
		Main.gUIManager.PanelGuildWarInfo.ShowPanel(true);
		Main.gUIManager.PanelGuildWarInfo.Checkbox_Tower.isChecked=true;
		Main.gUIManager.PanelGuildWarInfo.SwapPage(Main.gUIManager.PanelGuildWarInfo.page_Town_GO);
		if(Main.gUIManager.PanelGuildWarInfo.honorTitleList[0]!=null)
			Main.gUIManager.PanelGuildWarInfo.OpenChapter(Main.gUIManager.PanelGuildWarInfo.honorTitleList[0].chapterID);
	}
	
	
	/// <summary>
	/// Uses the same reset and town page as OnTowerPopupTown, but chooses the chapter by state.
	/// Ready or build opens honorTitleList[5], settle or rest opens honorTitleList[4], and any
	/// other state opens none; index 5 needs at least six entries.
	/// </summary>
	void OnTowerPopup()
	{
		Main.gUIManager.GuildWarInfoBG.SetActive(false);
		Main.gUIManager.PanelGuildWarInfo.Reset();
		Main.gUIManager.PanelGuildWarInfo.ResetPanel();
		Main.gUIManager.PanelGuildWarInfo.ShowPanel(false);
		Main.gUIManager.PanelGuildWarInfo.Checkbox_Tower.isChecked=false;
		Main.gUIManager.PanelGuildWarInfo.SwapPage(Main.gUIManager.PanelGuildWarInfo.page_Town_GO);
		if(GuildWarState==GW_STATE.GW_STATE_READY||GuildWarState==GW_STATE.GW_STATE_READY||GuildWarState==GW_STATE.GW_STATE_BUILD)
		{
			if(Main.gUIManager.PanelGuildWarInfo.honorTitleList[5]!=null)
				Main.gUIManager.PanelGuildWarInfo.OpenChapter(Main.gUIManager.PanelGuildWarInfo.honorTitleList[5].chapterID);
		}
		else if(GuildWarState==GW_STATE.GW_STATE_SETTLE||GuildWarState==GW_STATE.GW_STATE_REST)
		{
			if(Main.gUIManager.PanelGuildWarInfo.honorTitleList[4]!=null)
				Main.gUIManager.PanelGuildWarInfo.OpenChapter(Main.gUIManager.PanelGuildWarInfo.honorTitleList[4].chapterID);
		}
	}
	
	/// <summary>
	/// Differs from OnTowerPopupEntry only in calling ShowPanel(false) and leaving the tower
	/// checkbox unchecked.
	/// </summary>
	void OnTowerPopupTown()
	{
		Main.gUIManager.GuildWarInfoBG.SetActive(false);
		Main.gUIManager.PanelGuildWarInfo.Reset();
		Main.gUIManager.PanelGuildWarInfo.ResetPanel();
		Main.gUIManager.PanelGuildWarInfo.ShowPanel(false);
		Main.gUIManager.PanelGuildWarInfo.Checkbox_Tower.isChecked=false;
		Main.gUIManager.PanelGuildWarInfo.SwapPage(Main.gUIManager.PanelGuildWarInfo.page_Town_GO);
		if(Main.gUIManager.PanelGuildWarInfo.honorTitleList[0]!=null)
			Main.gUIManager.PanelGuildWarInfo.OpenChapter(Main.gUIManager.PanelGuildWarInfo.honorTitleList[0].chapterID);
	}
	
	/// <summary>
	/// Works like ShowGuildWarInfo but calls SetData where that calls ResetPanel, checks the info
	/// box, and shows a waiting panel instead of a loading one.
	/// </summary>
	void OnTowerPopupInfo()
	{
		Main.gUIManager.GuildWarInfoBG.SetActive(true);
		Main.gUIManager.PanelGuildWarInfo.SetData();
		Main.gUIManager.PanelGuildWarInfo.Reset();
		Main.gUIManager.PanelGuildWarInfo.ShowPanel(true);
		Main.gUIManager.PanelGuildWarInfo.Checkbox_Info.isChecked=true;
		Main.gUIManager.PanelGuildWarInfo.SwapPage(Main.gUIManager.PanelGuildWarInfo.page_Info_GO);
		Main.gNet.GetGuildWarInfo();
		Main.ShowWaitingPanel(5, string.Empty);
		// Build, ready or rest state shows only the enemy build view. Fight or end state shows
		// only the enemy fight view plus the scoreboard. Other states keep the views as Reset left
		// them.
		if(GuildWarState==GW_STATE.GW_STATE_BUILD||GuildWarState==GW_STATE.GW_STATE_READY||GuildWarState==GW_STATE.GW_STATE_REST)
		{
			Main.gUIManager.PanelGuildWarInfo.Checkbox_Info_Build_enemy.isChecked=true;//選擇哪一邊的陣圖備況
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Build_ourselves.SetActive(false);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Build_enemy.SetActive(true);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Fight_ourselves.SetActive(false);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Fight_enemy.SetActive(false);
		}
		else if(GuildWarState==GW_STATE.GW_STATE_FIGHT||GuildWarState==GW_STATE.GW_STATE_END)
		{
			Main.gUIManager.PanelGuildWarInfo.Checkbox_Info_Fight_enemy.isChecked=true;//選擇哪一邊的陣圖備況
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Build_ourselves.SetActive(false);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Build_enemy.SetActive(false);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Fight_ourselves.SetActive(false);
			Main.gUIManager.PanelGuildWarInfo.Drag_Info_Fight_enemy.SetActive(true);
			Main.gUIManager.PanelGuildWarInfo.Scoreboard.SetActive(true);
		}
	}
	
	/// <summary>
	/// Must run through StartCoroutine to get the delay, which counts scaled game time. For
	/// example, off 0.2 and time 0.5 give scale (1.2, 1.2, 1) for half a second, then (1, 1, 1).
	/// The scale goes back to one, not to whatever the sprite had before.
	/// </summary>
	IEnumerator ShowTopTooth(UISprite obj, float time, float off)
	{
		ShowTopTooth2(obj,time,off);
		yield return new WaitForSeconds(time);
		obj.transform.localScale=Vector3.one;
	}
	#endregion	
	
	#region  士兵按鈕
	public  void OnFrontEffect()
	{
		Main.HideIntensifyResultPanel();
		// Same steps as PlayGuildWarAnim, but passes a name from GetName rather than a path from
		// GetPath.
		Main.ShowAnimation(Main.gGlobal.animConfig.guildWar.GetName("Update Error: NYT"), 1 ,null);
	}
	#endregion
}
