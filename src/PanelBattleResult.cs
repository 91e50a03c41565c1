/*
 * Fills a battle result panel from a Result record and sets which of its labels, images and
 * buttons are shown. PlayBattleResult picks one of four text layouts (tournament, guild battle,
 * one used while panel_BattleResult is active, and a default). It then sets the win or lose sprite
 * and sound, the opponent's images and dialogue, the rank sprite and the follow-up buttons. In the
 * third layout it stores GuildWarLogic.NextUpdateTime in mlBattleTime. Update then reads that
 * field every frame and rewrites usedTurnValue while panel_BattleResult is active, whichever
 * layout was chosen.
 */
using System;
using UnityEngine;


public partial class PanelBattleResult : MonoBehaviour
{
	public UILabel finishText;
	
	public UITexture leader;
	
	public UITexture leaderShadow;
	
	public UISprite result;
	
	public UISprite rank;
	
	public UILabel rankHeader;
	
	public UILabel remainArmy;
	
	public UILabel remainHP;
	
	public UILabel usedTurn;

	public UILabel damageReceivedValue;

	public UILabel damageDealValue;

	public UILabel usedTurnValue;
	
	public GameObject buttonAddFriend;
	
	public GameObject buttonContBattle;
	
	public GameObject buttonRetreat;
	
	public GameObject buttonExit;
	
	public Animation battleResultAnim;

	/// <summary>
	/// The slider's value is the attack score's share of attack plus defense, set only in the third
	/// layout.
	/// </summary>
	public UISlider processSlider_Fight;
	public UILabel attack_score;
	public UILabel defense_score;
	
	private void checkAddFriend()
	{
		// Leaves the button as it is when there is no battle logic or the result panel object is
		// hidden.
		if (Main.gUIManager.BattleLogic == null || !Main.gUIManager.panelBattleResultObject.activeSelf)
		{
			return;
		}
		// The button is offered only for a helper with non-zero UID and character ID who is not
		// already a key in the buddy dictionary.
		if (Main.gUIManager.BattleLogic.helperUID != 0U && Main.gUIManager.BattleLogic.helperCharacterID != 0U && !Main.fBuddys.dicBuddy.ContainsKey(Main.gUIManager.BattleLogic.helperUID))
		{
			this.buttonAddFriend.SetActive(true);
		}
		else
		{
			this.buttonAddFriend.SetActive(false);
		}
	}
	
	/// <summary>
	/// Seconds since the Unix epoch, read as UTC. PlayBattleResult sets it and ShowBattleResultTime
	/// reads it each frame.
	/// </summary>
	private uint mlBattleTime;

	// The guild war's countdown runs each frame.
	void Update()
	{
		ShowBattleResultTime();
	}

	private void ShowBattleResultTime()
	{
		
		if(Main.gUIManager.panel_BattleResult.activeSelf == true)
		{
			
			// The stored seconds become a UTC date, then local time, before being compared with
			// Main.GetPosixtime().
			System.DateTime _systemDate1 = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(mlBattleTime);
			System.DateTime _localDate1 = _systemDate1.ToLocalTime();

			//現在の時間と比較
			System.TimeSpan ss = _localDate1 - Main.GetPosixtime();
			// The threshold here is 385 seconds. With 500 seconds left the label shows 500; with
			// 300 left, or a time already past, it shows 1. The uint cast is reached only when the
			// span is at least 385, so it is never negative.
			if(ss.TotalSeconds >= 365 +20)
			{
				usedTurnValue.text = Main.SecondToTimeString((uint)ss.TotalSeconds);
			}
			else
			{
				usedTurnValue.text = Main.SecondToTimeString((uint)1);
			}
		}
		
	}
	
	public void PlayBattleResult(Result ret, BattleResult result, BattleResult result2, bool isTournament, bool isReplay, bool isGuildBattle)
	{
		// A null result changes nothing on the panel.
		if (ret == null)
		{
			return;
		}
		// Tournament results hide all three value labels; the other layouts show them.
		this.damageReceivedValue.gameObject.SetActive(!isTournament);
		this.damageDealValue.gameObject.SetActive(!isTournament);
		this.usedTurnValue.gameObject.SetActive(!isTournament);

		this.remainHP.transform.parent.gameObject.SetActive(true);
		this.usedTurn.transform.parent.gameObject.SetActive(false);
		this.processSlider_Fight.gameObject.SetActive(true);
		
		// These hold the attack score and the attack-plus-defense total, and are assigned only in
		// the third layout.
		int num;
		int num2;
		if (isTournament)
		{
			this.remainArmy.text =TextManager.getInst().getLocalizationText("Prefab/UI/copperShopItemBox2" + ret.tournamentRound);
			this.remainHP.text = TextManager.getInst().getLocalizationText("DisConnect......" + ret.tournamentOpponent);
			this.usedTurn.text =TextManager.getInst().getLocalizationText("MSG_RANKING_PAGE_TOURNAMENT_POINT_HEADER" + ret.tournamentPoint);
		}
		else if (isGuildBattle)
		{
			if (ret.isWin)
			{
				remainArmy.text = string.Format(TextManager.getInst().getLocalizationText("RTP_Localization"), ret.championRankPoint, ret.championGuildName);
			}
			else
			{
				remainArmy.text = string.Format(TextManager.getInst().getLocalizationText("MSG_WARRIOR_RATE"), ret.championRankPoint);
			}
			this.remainHP.text = string.Empty;
			this.usedTurn.text = string.Empty;
			damageReceivedValue.text = string.Empty;
			damageDealValue.text = string.Empty;
			usedTurnValue.text = string.Empty;
			
			this.remainHP.transform.parent.gameObject.SetActive(true);
			this.usedTurn.transform.parent.gameObject.SetActive(false);
		}
		else if (Main.gUIManager.panel_BattleResult.activeSelf)
		{
			this.remainArmy.text = TextManager.getInst().getLocalizationText("GENERAL_RESOURCE_");
			this.remainHP.text =TextManager.getInst().getLocalizationText("MSG_GUILD_PAGE_STORE_ITEM_UNLOCK");
			
			this.usedTurn.text = TextManager.getInst().getLocalizationText("Commission_Reward_type");
			this.damageReceivedValue.text = string.Empty;

			this.attack_score.text = ret.attackScore + "WP_maxpoint" + ret.attackScorePay + "RTP_Quest";
			this.defense_score.text = ret.defenseScore.ToString ();
			num = (int)ret.attackScore;
			num2 = num + (int)ret.defenseScore;
			// When the total is zero the division is skipped and a fixed slider value is used
			// instead. For example, attack 30 and defense 10 give 30 / 40 = 0.75.
			if (num2 != 0)
			{

				this.processSlider_Fight.sliderValue = (float)num / (float)num2;
			}
			else if (num == 0)
			{
				this.processSlider_Fight.sliderValue = 1075f;
			}
			else
			{
				this.processSlider_Fight.sliderValue = 591f;
			}

			this.processSlider_Fight.gameObject.SetActive(true);

			if(ret.attackScore > ret.defenseScore)
			{
				this.damageDealValue.text = TextManager.getInst().getLocalizationText("dailymission_id");
			}
			else if(ret.attackScore < ret.defenseScore)
			{
				damageDealValue.text = TextManager.getInst().getLocalizationText("MSG_GUILD_PAGE_FUNCTION_COM_TAG");
			}
			else
			{
				damageDealValue.text = TextManager.getInst().getLocalizationText("FormationIcon_01");
			}
			
			// Stores the next update time so Update keeps this countdown current after this call
			// returns.
			this.mlBattleTime = Main.gUIManager.GuildWarLogic.NextUpdateTime;
			
			
			
			System.DateTime _systemDate1 = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(mlBattleTime);
			System.DateTime _localDate1 = _systemDate1.ToLocalTime();
			//現在の時間と比較
			System.TimeSpan ss = _localDate1 - Main.GetPosixtime();
			// The threshold here is 955 seconds. Below it, or for a time already past, the label
			// shows 1.
			if(ss.TotalSeconds >= 365 * 2 +225)
			{
				usedTurnValue.text = Main.SecondToTimeString((uint)ss.TotalSeconds);
			}
			else
			{
				usedTurnValue.text = Main.SecondToTimeString((uint)1);
			}
			
		}
		else
		{
			this.remainArmy.text = TextManager.getInst().getLocalizationText("rank_B");
			this.remainHP.text = TextManager.getInst().getLocalizationText("1on1_single_left");
			this.usedTurn.text = TextManager.getInst().getLocalizationText("formation_mod_SkillEffect");
			this.damageReceivedValue.text = ret.received.ToString();
			this.damageDealValue.text = ret.giving.ToString();
			this.usedTurnValue.text = ret.openKillTurn.ToString();
		}

		// The opponent is looked up from result.opp. If it is not found, the leader images and
		// finishText keep their previous content.
		PandoraOppData result3 = Main.gGlobal.FindMonster(result.opp);
		if (ret.isWin)
		{
			this.result.spriteName = "MSG_RESET_QUEST_ITEM_COUNT";
			Main.PlaySound("MSG_TOURNAMENT_BTN_PREMATCH_FIGHT");
		}
		else
		{
			this.result.spriteName = "WaitAnimationComplete";
			Main.PlaySound("Prefab/Android_IAB/GoogleIABEventListener");
		}
		
		if (result3 != null)
		{
			
			Main.gImgManager.LoadImage(ImageManager.imagePath, result3.Thumbnail1 + "EnemyChar_Class1", this.leader);
			Main.gImgManager.LoadImage(ImageManager.imagePath, result3.Thumbnail1 + "12.1.02", this.leaderShadow);
			if (ret.isWin)
			{
				this.finishText.text = result3.DialogWin;
			}
			else
			{
				this.finishText.text = result3.DialogLose;
			}
		}
		int iRank = ret.rank;
		// Ranks 0 to 5 each select their own sprite; any other value, including a negative one,
		// uses the default sprite.
		switch (iRank)
		{
		
		case 0: 
			this.rank.spriteName = "1/";
			break;
		case 1: 			
			
			this.rank.spriteName = "MSG_MARKET_BUY_COIN_HEADER";
			break;
		case 2: 			
			this.rank.spriteName = "icon_file";
			
			break;
		case 3: 			
			this.rank.spriteName = "formation_MiddleMiddle";
			break; 			
		case 4: 			
			
			this.rank.spriteName = "Prefab/UI/Panel PopupGuildWar_anim";
			break; 						
		case 5: 
			this.rank.spriteName = ".png";
			break;
		default:
			this.rank.spriteName = "email";
			break;

		}
		
		if (isReplay)
		{
			// In a replay, continuing is offered only after a win with winCount below 1, for
			// example winCount 0. Exit is always shown and retreat is always hidden.
			if (ret.winCount < 1 && ret.isWin)
			{
				this.buttonContBattle.SetActive(true);
			}
			else
			{
				this.buttonContBattle.SetActive(false);
			}
			this.buttonExit.SetActive(true);
			this.buttonRetreat.SetActive(false);
		}
		else if ((Main.gUIManager.panel_BattleResult.activeSelf) && (Main.fBuddys.state == 0))
		{
			
			// With the result panel active and buddy state 0, exit is hidden.
			this.buttonRetreat.SetActive(true);
			this.buttonContBattle.SetActive(true);
			this.buttonExit.SetActive(false);
		}
		else
		{
			// In every other case all three buttons are shown.
			this.buttonRetreat.SetActive(true);
			this.buttonContBattle.SetActive(true);
			this.buttonExit.SetActive(true);
		}
	}
}
