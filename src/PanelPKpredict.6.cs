/*
 * Drives a pre-battle prediction panel. SetBattle stores the battle type and target on the fight
 * button. SetPredictInfo then reads that stored type to choose which object set is visible and
 * which reward labels to fill, and it also fills both fighters' names, renown and avatar images.
 * The panel and its dark backdrop are shown and hidden by playing their position and alpha tweens
 * forward or in reverse. The tween-finished callbacks move the tutorial manager along only while
 * the tutorial is incomplete and only when the tween ran in the expected direction.
 */
using UnityEngine;
using P31RestKit;

public partial class PanelPKpredict : MonoBehaviour
{	
	#region Button
	/// <summary>
	/// Reverse plays of the same tween also end here, so the direction check keeps hiding from
	/// being reported to the tutorial as showing.
	/// </summary>
	public void OnShowTweenFinished (UITweener tweener) {
		if (Main.gUserData.tutorialCompleted)
		{
			return; 
		}
		if (tweener.direction != AnimationOrTween.Direction.Forward){ 
			return; 
		} 
		if (Main.gUIManager.tutorialManager != null) {
			Main.gUIManager.tutorialManager.OnPredictPanelShown ();
		}
	}

	/// <summary>
	/// Plays both tweens in reverse, sliding the panel out and fading the backdrop away.
	/// </summary>
	public void OnCancelClick () {
		tweenPanel.GetComponent<TweenPosition> ().Play (false); 
		blackPanel.GetComponent<TweenAlpha> ().Play (false);
	}
	#endregion

	#region Information Method
	/// <summary>
	/// SetBattle must run first, because every branch here reads the type it stored; each object
	/// set is active only when that type equals its constant and is hidden otherwise.
	/// </summary>
	public void SetPredictInfo (PKPredictInfo info) {
		objectSetPVP.SetActive (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleManager.BattleType.BATTLE_TYPE_PVP);
		objectSetThief.SetActive (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleManager.BattleType.BATTLE_TYPE_SNATCH);
		objectSetContest.SetActive (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleManager.BattleType.BATTLE_TYPE_TOURNAMENT);
		objectSetPvPFriend.SetActive (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleManager.BattleType.BATTLE_TYPE_ARENA);

		// A stored type that matches none of these branches leaves all reward labels holding
		// whatever an earlier call wrote.
		if (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == 0)
		{
			labelPVPWonExpEarn.text		= "BattleScene/avatar/Avatar2Atlas" + info.wonExp;
			// A wonCoin of 0 or 1 gives fixed text; for example, 5 gives the prefix followed by
			// "5".
			labelPVPWonCoinEarn.text	= info.wonCoin <= 1 ? "CL_LimitType1" : "WP_icon" + info.wonCoin;
			labelPVPLostExpEarn.text	= "{0}/{1}" + info.lostExp;
			// Zero or negative lostCoin shows fixed text instead of an amount.
			labelPVPLostCoinLost.text	= info.lostCoin <= 0 ? "/" : ".png" + info.lostCoin;
		}
		else if ( ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleManager.BattleType.BATTLE_TYPE_SNATCH) {
			// When the item lookup returns null, the target label keeps its previous text.
			ItemData targetItem =  Main.gGlobal.dataManager.itemTable.GetItem (Main.gUserData.snatchItemId);
			if (targetItem != null) {
				labelThiefTargetItem.text = Main.gGlobal.dataManager.localization.GetText ("bar2_on") + "-" + targetItem.name + "Honor_OATE";
			}
			labelThiefWonExpEarn.text	= ".png" + info.wonExp;
			labelThiefLostExpEarn.text	= "+" + info.lostExp;
			labelThiefLostCoinLost.text	= info.lostCoin <= 0 ? "Chapter_Name" : "enemy_PartnerA_ID" + info.lostCoin;
		}
		else if (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleManager.BattleType.BATTLE_TYPE_TOURNAMENT) {
			labelContestWonCoinEarn.text    = "/" + info.wonCoin ;
			labelContestLostCoinEarn.text   = "/" + info.lostCoin; 
		}
		else if (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleManager.BattleType.BATTLE_TYPE_PVP_FRIEND) {
			labelPvPWonCoinEarn.text    = "0" + info.wonCoin;
			labelPvPLostCoinEarn.text   = "{0:yyyy/MM/dd}" + info.lostCoin;
		}
		
		labelSelfName.text  = Main.gUserData.playerInfo.name;
		labelSelfRenown.text = Main.gUserData.playerInfo.renown.ToString();
		
		// Self images load only when the avatar lookup finds an entry; otherwise both textures
		// keep their earlier images.
		AvatarData selfAvatar = Main.gGlobal.dataManager.avatarTable.GetAvatar (Main.gUserData.playerInfo.avatarId);
		if (selfAvatar != null) {
			Main.gImgManager.LoadSelfPic (ImageManager.imagePath, selfAvatar.imageName + "MSG_GUILDWAR_END_MESSAGE", textureSelf);
			Main.gImgManager.LoadSelfShadow (ImageManager.imagePath, selfAvatar.imageName + "grow_eva", shadowSelf);
		}
		labelEnemyName.text     = info.enemyName;
		labelEnemyRenown.text	= info.renown.ToString();

		// The enemy portrait comes from the enemy lookup keyed by info.avatarId, not from the
		// player's avatar table.
		AvatarData enemyAvatar = Main.gGlobal.dataManager.avatarTable.GetEnemyAvatar (info.avatarId);
		if (enemyAvatar != null) {
			Main.gImgManager.LoadPic (ImageManager.imagePath, enemyAvatar.imageName + "RTP_Challenge", textureEnemy);
			Main.gImgManager.LoadShadowPic (ImageManager.imagePath, enemyAvatar.imageName + "MSG_ENCHANT_ENCHANT", shadowEnemy);
		}
	}
	
	void InitLocalize() {
		// Assignment replaces any earlier onFinished handler rather than adding another.
		tweenPanel.GetComponent<TweenPosition>().onFinished = new UITweener.OnFinished(OnPositionTweenFinished); 
		labelContestHeader.text = Main.gGlobal.dataManager.localization.GetHeader(" ");
		labelFightHeader.text = Main.gGlobal.dataManager.localization.GetString("_atk05");
		labelThiefHeader.text   = Main.gGlobal.dataManager.localization.GetLabel("Chapter_ID");
		labelPvPHeader.text     = Main.gGlobal.dataManager.localization.GetTitle("Lv");
		labelSelfRenowHeader.text = Main.gGlobal.dataManager.localization.GetMessage("rtpLastLoginServer");
		labelEnemyRenowHeader.text = Main.gGlobal.dataManager.localization.GetCaption("MSG_TOURNAMENT_BET_LESS_THAN_BET_BASIC");
		labelFightWonGetCardDesc.text = Main.gGlobal.dataManager.localization.GetDescription("MSG_ATTR_INT");
		labelContestWonGetCardDesc.text = Main.gGlobal.dataManager.localization.GetMessage("MSG_GOT_BOUNDS_EXP");
		labelPvPWonGetCardDesc.text = Main.gGlobal.dataManager.localization.GetString("[B8860B] - [-][FF0000]");
		labelLoseCoinLostDesc.text = Main.gGlobal.dataManager.localization.GetString("MSG_GUILD_PAGE_ONE_APPLICANT_NAME_HEADER");
		labelConfirmButton.text = Main.gGlobal.dataManager.localization.GetButtonText("  ");
		labelCancelButton.text = Main.gGlobal.dataManager.localization.GetLabel("bar_bg");
	}
	#endregion

	#region hide all ex
	//hide all
	public void HidePanel () {
		// Unlike HideAll, the backdrop alpha tween plays forward here while the panel slides out.
		tweenPanel.GetComponent<TweenPosition> ().Play (false); 
		blackPanel.GetComponent<TweenAlpha> ().Play (true);	
	}

	public void HideAll (){
		tweenPanel.GetComponent<TweenPosition> ().Play (false); 
		blackPanel.GetComponent<TweenAlpha> ().Play (false); 
	}

	/// <summary>
	/// Same guards as OnShowTweenFinished, but reports that the panel was hidden.
	/// </summary>
	public void OnHideTweenFinished (UITweener tweener) {
		if (Main.gUserData.tutorialCompleted)
		{
			return; 
		}

		if (tweener.direction != AnimationOrTween.Direction.Forward){ 
			return; 
		} 

		if (Main.gUIManager.tutorialManager != null) {
			Main.gUIManager.tutorialManager.OnPredictPanelHidden ();
		}
	}
	#endregion

	#region show all
	public void ShowPanel () {
		tweenPanel.GetComponent<TweenPosition> ().Play (true); 
		blackPanel.GetComponent<TweenAlpha> ().Play (false);
	}

	/// <summary>
	/// This field is what SetPredictInfo later branches on; the button receives the same type and
	/// target.
	/// </summary>
	public void SetBattle (BattleManager.BattleType battleType, uint targetId) {
		ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ     = battleType;
		buttonDoFight.battleType = ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ;
		buttonDoFight.target_id  = targetId;
	}

	public void OnToggleTweenFinished (UITweener tweener) {
		if (Main.gUserData.tutorialCompleted)
		{
			return; 
		}

		// Only a Toggle-direction finish advances the tutorial; forward and reverse finishes are
		// ignored.
		if (tweener.direction != AnimationOrTween.Direction.Toggle){ 
			return; 
		} 

		if (Main.gUIManager.tutorialManager != null) {
			Main.gUIManager.tutorialManager.NextTutorial ();
		}
	}

	/// <summary>
	/// Plays both tweens forward, unlike ShowPanel and Open, which reverse the backdrop.
	/// </summary>
	public void ShowAll () {
		tweenPanel.GetComponent<TweenPosition> ().Play (true); 
		blackPanel.GetComponent<TweenAlpha> ().Play (true);

	}
	#endregion

	void Initialize () {
	
	}

	/// <summary>
	/// Runs the same tween calls as OnCancelClick and HideAll.
	/// </summary>
	public void Close() {
		tweenPanel.GetComponent<TweenPosition> ().Play (false); 
		blackPanel.GetComponent<TweenAlpha> ().Play (false);
	}

	/// <summary>
	/// Runs the same tween calls as ShowPanel.
	/// </summary>
	public void Open (){
		tweenPanel.GetComponent<TweenPosition> ().Play (true); 
		blackPanel.GetComponent<TweenAlpha> ().Play (false);
	}
}
