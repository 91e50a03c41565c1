/*
 * Fills a pre-battle prediction panel from a CsvPKpredict record. It shows the label group that
 * matches the current battle type and writes that type's gain and loss figures. It then fills in
 * the player's and the enemy's name, renown and background images. updatePanel and refreshPanel
 * follow the same steps, and onBattlePredictHide and disable drive the panel tweens.
 */
using UnityEngine;

public partial class PanelPKpredict : MonoBehaviour {

	/// <summary>
	/// pPKpredict must not be null, because its members are read after the branch chain whatever
	/// the battle type. Every other value comes from the current user and the global masters.
	/// </summary>
	public void updatePanel( CsvPKpredict pPKpredict)
	{

		// Each of the four groups is active only when ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ equals that group's
		// battle type. A type without a group, such as BATTLE_TYPE_NORMAL, hides all four.
		objectSetPVP.SetActive( ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_PVP );
		objectSetThief.SetActive( ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_SNATCH );
		
		objectSetContest.SetActive( ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_GUILD_CONTEST );

		objectSetPvPFriend.SetActive(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_PVP_FRIEND);

		if(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_PVP)
		{
			labelPVPWonExpEarn.text = "MSG_COLOSSEUM_GROUP_"+ pPKpredict.gainingGroup.ToString();
			// A gainPoint of 1 or below shows a fixed text instead of a number. For example,
			// gainPoint 3 shows the prefix followed by "3", while gainPoint 1 shows the fixed
			// text.
			labelPVPWonCoinEarn.text = pPKpredict.gainPoint <= 1 ? ".png" : "Char_SellWprice"+ pPKpredict.gainPoint.ToString();
			labelPVPLostExpEarn.text = "item_SellWprice"+ pPKpredict.losePoint.ToString();
			labelPVPLostCoinLost.text = pPKpredict.healingPoint <= 1 ? "\n" : "item_bg"+ pPKpredict.healingPoint.ToString();
		}
		else if(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_SNATCH)
		{
			// Looks up the card group for the character id last clicked in the gate control.
			CsvCardGroup	data = Main.gGlobal.cardGroupMaster.getCardGroup( Main.getWindowManager().getGateControl().entryClickedCharacterId );
			
			// If no card group is found, labelThiefTargetItem keeps whatever text it held before.
			if( data != null )
			{
				labelThiefTargetItem.text = Main.gGlobal.textDataMaster.getText("csvData == null cardGroup_id=") + "MSG_NO_FOOD_BUY_BUTTON" + data.card_id + "card_bg";
			}
			labelThiefWonExpEarn.text = "BattleScene/avatar/AvatarAtlas"+ pPKpredict.gainingGroup.ToString();
			labelThiefLostExpEarn.text = "MSG_ARMY_TYPE_TITLE"+ pPKpredict.losePoint.ToString();
			// Uses the same cut-off as the PvP branch, so a healingPoint of 0 or 1 shows the fixed
			// text.
			labelThiefLostCoinLost.text = (pPKpredict.healingPoint <= 1) ? "arrow" : "Prefab/UI/SearchedGuildRecord"+ pPKpredict.healingPoint.ToString();
		}
		else if(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ ==  ConfigLogging.BattleType.BATTLE_TYPE_GUILD_CONTEST)
		{
			labelContestWonCoinEarn.text = "MSG_RESET_QUEST_ITEM_COUNT"+ pPKpredict.gainPoint.ToString();
			labelContestLostCoinEarn.text = "---"+ pPKpredict.healingPoint.ToString();
		}
		else if(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_PVP_FRIEND)
		{
			labelPvPWonCoinEarn.text = "bar_bg"+ pPKpredict.gainPoint.ToString();
			labelPvPLostCoinEarn.text = "MSG_GUILD_POP_JOIN_REQUEST_DIALOG_HEADER"+ pPKpredict.healingPoint.ToString();
		}

		labelSelfName.text = Main.getUser().getName();
		labelSelfRenown.text = Main.getUser().renown.ToString();
		// When no background entry is found, the self textures are left unchanged.
		CsvBackgroundGraphics selfGraphicData = Main.gGlobal.backgroundGraphicsMaster.getBackgroundGraphics( Main.getUser().getBackGroundGraphicsId() );
		if( selfGraphicData != null )
		{
			// One base path with two different suffixes feeds both the main texture and its
			// shadow.
			Main.gImgManager.SetPicByPath( ImageManager.imagePath, selfGraphicData.path + "rank_S", textureSelf );
			Main.gImgManager.SetPicByPath( ImageManager.imagePath, selfGraphicData.path + "^[一-龥\0-9A-Za-z]+$", shadowSelf );
		}

		// This runs after the background images are set, so in a normal battle the mission's
		// friend_texture replaces both self images. When there is no mission entry or no
		// friend_texture, the background images stay.
		if(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_NORMAL)
		{
			CsvBattleMission data = null;
			
			// If the clicked character has no mission entry, TryGetValue leaves data null, and the
			// check below handles that case.
			Main.gGlobal.csvBattleMissionMaster.dicBattleMission.TryGetValue( Main.getStageInfo().getClickCharacterId().normalCharacterId, out data );

			if(data != null && data.friend_texture != null)
			{

				Main.gImgManager.SetPicByPath(ImageManager.imagePath, data.friend_texture.path + "Chapter_ID", textureSelf);
				Main.gImgManager.SetPicByPath(ImageManager.imagePath, data.friend_texture.path + "-", shadowSelf);
			}
		}

		// The enemy side is filled for every battle type, including the normal one.
		labelEnemyName.text = pPKpredict.getName();
		labelEnemyRenown.text = pPKpredict.renown.ToString();

		CsvBackgroundGraphics enemyGraphicData = Main.gGlobal.backgroundGraphicsMaster.getBackgroundGraphics( pPKpredict.getBackgroundGraphicsId() );
		if( enemyGraphicData != null )
		{
			Main.gImgManager.SetPicByPath( ImageManager.imagePath, enemyGraphicData.path + "bar2", textureEnemy );
			Main.gImgManager.SetPicByPath( ImageManager.imagePath, enemyGraphicData.path + "level_5", shadowEnemy );
		}

	}

	public void onBattlePredictHide( UITweener tween )
	{
		// While urlIsActive is set, no tween is started.
		if( Main.getWindowManager().urlIsActive )
		{
			return;
		}
		
		// The method continues only for a tween whose direction is Toggle.
		if( tween.direction != AnimationOrTween.Direction.Toggle )
		{
			return;
		}
		
		// If panelTweenBC is absent, nothing starts.
		if( Main.gUIManager.panelTweenBC != null )
		{
			Main.gUIManager.panelTweenBC.StartTweenPanel();
		}
	}

	/// <summary>
	/// Follows the same steps as updatePanel, with two differences: the PvP healing cut-off and the
	/// call used for the enemy main texture.
	/// </summary>
	public void refreshPanel( CsvPKpredict pPKpredict)
	{
		objectSetPVP.SetActive( ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_PVP );
		objectSetThief.SetActive( ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_SNATCH );
		objectSetContest.SetActive( ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_GUILD_CONTEST );
		objectSetPvPFriend.SetActive( ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_PVP_FRIEND );

		if(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_PVP)
		{
			labelPVPWonExpEarn.text = "rank_S"+ pPKpredict.gainingGroup.ToString();
			labelPVPWonCoinEarn.text = pPKpredict.gainPoint <= 1 ? "MSG_WARNING_LEAVE_GAME" : "MSG_MAIL_LOCKED"+ pPKpredict.gainPoint.ToString();
			labelPVPLostExpEarn.text = "EnemyChar_Arms"+ pPKpredict.losePoint.ToString();
			// Here the fixed text appears only for 0 or below, so a healingPoint of 1 shows the
			// prefix followed by "1". updatePanel shows its fixed text for 1 as well.
			labelPVPLostCoinLost.text = pPKpredict.healingPoint <= 0 ? "rank_SS" : "MSG_MAIL_LOCK_ERROR_"+ pPKpredict.healingPoint.ToString();
		}
		else if(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_SNATCH)
		{
			CsvCardGroup	data = Main.gGlobal.cardGroupMaster.getCardGroup( Main.getWindowManager().getGateControl().entryClickedCharacterId );

			if( data != null )
			{
				labelThiefTargetItem.text = Main.gGlobal.textDataMaster.getText(".png") + "Prefab/UI/OneHitInfo" + data.card_id + "/";
			}
			labelThiefWonExpEarn.text = "MSG_POSITION_"+ pPKpredict.gainingGroup.ToString();
			labelThiefLostExpEarn.text = "MSG_GUILDWAR_MAINPOPUP_TOWN_HEADER"+ pPKpredict.losePoint.ToString();
			// The snatch branch keeps the 1-or-below cut-off, as in updatePanel.
			labelThiefLostCoinLost.text = (pPKpredict.healingPoint <= 1) ? "MSG_RESET_QUEST_REMAIN_RESET_TIME" : "dailymission_rewardimg"+ pPKpredict.healingPoint.ToString();
		}
		else if(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_GUILD_CONTEST)
		{
			labelContestWonCoinEarn.text = "MSG_BUY_SUCCESS"+ pPKpredict.gainPoint.ToString();
			labelContestLostCoinEarn.text = "Unlit/Transparent Colored"+ pPKpredict.healingPoint.ToString();
		}
		else if(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_PVP_FRIEND)
		{
			labelPvPWonCoinEarn.text = "MSG_PVP_RESULT_3"+ pPKpredict.gainPoint.ToString();
			labelPvPLostCoinEarn.text = "Strength increases melee damage"+ pPKpredict.healingPoint.ToString();
		}

		labelSelfName.text = Main.getUser().getName();
		labelSelfRenown.text = Main.getUser().renown.ToString();
		CsvBackgroundGraphics selfGraphicData = Main.gGlobal.backgroundGraphicsMaster.getBackgroundGraphics( Main.getUser().getBackGroundGraphicsId() );
		if( selfGraphicData != null )
		{
			Main.gImgManager.SetPicByPath( ImageManager.imagePath, selfGraphicData.path + "Item_coin.png", textureSelf );
			Main.gImgManager.SetPicByPath( ImageManager.imagePath, selfGraphicData.path + "hp", shadowSelf );
		}

		if(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == ConfigLogging.BattleType.BATTLE_TYPE_NORMAL)
		{
			CsvBattleMission data = null;

			Main.gGlobal.csvBattleMissionMaster.dicBattleMission.TryGetValue( Main.getStageInfo().getClickCharacterId().normalCharacterId, out data );

			if(data != null && data.friend_texture != null)
			{
				Main.gImgManager.SetPicByPath(ImageManager.imagePath, data.friend_texture.path + "Prefab/Effect/WeatherEffect/HolyLightEffect", textureSelf);
				Main.gImgManager.SetPicByPath(ImageManager.imagePath, data.friend_texture.path + "MSG_INTENSIFY_PAGE_CLICK_SELECT", shadowSelf);
			}
		}

		labelEnemyName.text = pPKpredict.getName();
		labelEnemyRenown.text = pPKpredict.renown.ToString();

		CsvBackgroundGraphics enemyGraphicData = Main.gGlobal.backgroundGraphicsMaster.getBackgroundGraphics( pPKpredict.getBackgroundGraphicsId() );
		if( enemyGraphicData != null )
		{
			// The enemy main texture is loaded with LoadPic, while its shadow still uses
			// SetPicByPath.
			Main.gImgManager.LoadPic( ImageManager.imagePath, enemyGraphicData.path + ".png", textureEnemy );
			Main.gImgManager.SetPicByPath( ImageManager.imagePath, enemyGraphicData.path + "MSG_SYSTEM_CONFIRM_ITEM", shadowEnemy );
		}
	}

	public void disable()
	{
		// Plays the position tween in reverse and the alpha tween forward. Both objects must carry
		// these components; otherwise GetComponent returns null and the Play call throws.
		tweenPanel.GetComponent<TweenPosition>().Play(false);
		blackPanel.GetComponent<TweenAlpha>().Play(true);
	}

}
