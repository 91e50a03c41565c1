/*
 * One row of a guild war ranking list. InitMenu creates the row under a parent, SetRankingInfo
 * fills its labels, medal icon and highlight and stores the team index, and a click uses that
 * index to request team info and open the team info panel. If SetRankingInfo has not run first, a
 * click requests index 0.
 */
using UnityEngine;


public class OneRankingGuildWar : MonoBehaviour
{
	
	public GameObject[] rankImageGO = new GameObject[3];
	
	public UILabel labelRanking, labelPlayerName, labelRankValue, labelRankValueUp, labelRankValueMid, labelRankValueDown;
	
	public GameObject highLightGO;
	
	public UITexture targetPic, targetPicShadow;
	
	public GameObject targetPicGO, targetPicShadowGO;
	
	public UISprite spriteRecordBG;
	
	/// <summary>
	/// Written by SetRankingInfo and read by OnClick.
	/// </summary>
	uint teamAIndex;
	
	
	public	static	OneRankingGuildWar	InitMenu(GameObject parent)
	{
		GameObject	go	=	(GameObject)Instantiate(Resources.Load("Prefab/UI/OneRankingGuildWar")as GameObject,new	Vector3(0,0,5),Quaternion.identity);
		// After reparenting, the local position and scale are reset so the row sits at the
		// parent's origin at unit scale.
		go.transform.parent	=	parent.transform;
		go.transform.localPosition	=	new	Vector3(0,0,0);
		go.transform.localScale	=	new	Vector3(1,1,1);
	return	go.GetComponent<OneRankingGuildWar>();
	}
	
	
	void	Start(){}
	
	void	Update(){}
	
	
	public	void	SetRankingInfo(uint	rank,string	playerName,int	teamIndex,int	rankValue,int	rankValueUp,int	rankValueMid,int	rankValueDown)
	{
	 // Ranks start at 1, so only ranks 1 to 3 show a medal: rank 2 turns on index 1. For rank 0,
	 // rank-1u wraps to the maximum uint, so no medal shows.
	 for(int i=0;i<3;i++)	 rankImageGO[i].SetActive(i==rank-1u);
	 spriteRecordBG.spriteName=rank<=3U?"list_barC_1":"list_barC";
	 labelPlayerName.text=playerName;
	 labelRankValue.text=rankValue.ToString();			labelRankValueUp.text=rankValueUp.ToString();			labelRankValueMid.text=rankValueMid.ToString();			labelRankValueDown.text=rankValueDown.ToString();
	 labelRanking.text	=	string.Format(Main.gGlobal.localization.messageTable.GetMessage("MSG_RANKING_RANK"),	rank);
	 labelPlayerName.text	=	playerName;
	 // The row is highlighted when its name matches the local player's name.
	 highLightGO.SetActive(playerName==Main.gWebPlayerCache.selfInfo.playerName);
	 teamAIndex=(uint)teamIndex;
	}
	
	
	void	OnClick()
	{
		Main.ShowWaitingPanel(5, string.Empty);
		Main.gWebPlayerCache.RequestTeamInfo(teamAIndex,0);
		// The team info request is sent even if the panel does not exist, but the panel is only
		// shown when it exists.
		if(Main.gUIManager.teamInfoPanel)
		{
			Main.gUIManager.teamInfoPanelGO.SetActive(true);
			Main.gUIManager.teamInfoPanel.ShowPanel();
		}
	}
}
