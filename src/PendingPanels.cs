using System.Collections.Generic;
using UnityEngine;

// The first commit's panels whose files are not in the build yet: declared here so that the start
// compiles and wires them, with what the built scripts hand them. Each goes from this file when
// its family's files come into the build.
public partial class BattleScene : MonoBehaviour
{
	public UnitInfoPanel[] battleUnits = new UnitInfoPanel[1];
	public GameObject panelBattle, panelBattleStarting;
	// The armies' sprite names, before their frames' suffixes.
	public string[] amryfilesPrefix;
}

public partial class PanelFormationChange : MonoBehaviour
{
}

// The guild war's info popup: what the war's page hands it, until its files come into the build.
public partial class PanelGuildWarMainPopup : MonoBehaviour
{
	public UICheckbox Checkbox_Tower, Checkbox_Info, Checkbox_Info_Build_ourselves, Checkbox_Info_Build_enemy, Checkbox_Info_Fight_ourselves, Checkbox_Info_Fight_enemy;
	public GameObject page_Town_GO, page_Info_GO, Scoreboard, Drag_Info_Build_ourselves, Drag_Info_Build_enemy, Drag_Info_Fight_ourselves, Drag_Info_Fight_enemy;
	public List<OneHonorTitle> honorTitleList = new List<OneHonorTitle>();
	public void SetData() { }
	public void Reset() { }
	public void ResetPanel() { }
	public void ShowPanel(bool show) { gameObject.SetActive(show); }
	public void HidePanel() { gameObject.SetActive(false); }
	public void ShowMainPage() { }
	public void SwapPage(GameObject target) { target.SetActive(true); }
	public void SwapPage_Info(GameObject target) { target.SetActive(true); }
	public void OpenChapter(uint chapter) { }
	public void ʋʌʌʊʍʌʌʋʌʊʍʊʍʋʍʌʌʊʋʍʊʋʊ() { Reset(); }
	public void ʊʍʍʊʊʍʌʋʌʊʊʋʍʌʊʊʊʋʋʋʍʊʊ() { ResetPanel(); }
	public void ʊʌʌʍʍʌʍʍʍʍʍʌʌʋʊʍʌʍʋʊʌʍʋ(bool show) { ShowPanel(show); }
	public void ʋʋʊʌʍʍʋʍʌʍʍʊʌʊʋʊʍʊʌʍʊʍʋ(GameObject target) { SwapPage(target); }
	public void ʊʌʋʊʌʍʍʍʋʍʋʌʊʋʌʍʋʍʋʋʋʌʊ(uint chapter) { OpenChapter(chapter); }
}

// A chapter of the guild war's info popup.
public partial class OneHonorTitle : MonoBehaviour
{
	public uint chapterID;
}

public partial class PanelGuildWarTownItem : MonoBehaviour
{
}

public partial class PanelPKResult : MonoBehaviour
{
}

public partial class PanelPKpredict : MonoBehaviour
{
}

