/*
 * Fills a pre-battle prediction popup with the expected experience and coin outcomes for the
 * current battle type, plus both players' names, renown and portraits. setData reads the stored
 * battle type to choose which label group is shown and filled, then always fills the self and
 * enemy sections. addDelegate and hidePanel each point the slide tween's finish callback at a
 * different handler and relabel the shared header and button texts. show plays the slide and fade
 * tweens forward.
 */
using UnityEngine;

public partial class PanelPKpredict : MonoBehaviour {

	public void setData(PK_PREDICT_INFO gSetting)
	{
		// Each group is activated only when the stored battle type matches its value and is
		// deactivated otherwise, so a repeat call hides the group from an earlier call.
		objectSetPVP.SetActive(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_PVP);
		objectSetThief.SetActive(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_SNATCH);
		objectSetContest.SetActive(ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_CONTEST);
		objectSetPvPFriend.SetActive((int)ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == (int)CMD_CLIENT.CMD_OUT_COIN_BATTLE); 


		// The branches are exclusive, so only one group's labels are rewritten per call, and
		// labels of the other groups keep their earlier text.
		if ((int)ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == 0) {
         
			labelPVPWonExpEarn.text = "MSG_INTENSIFY_MESSAGE_7" +gSetting.MsWonGetExp;

			// A won coin value of exactly 0 shows fixed text instead of a number, so 0 gives the
			// fixed text and 5 gives the prefix followed by "5".
			labelPVPWonCoinEarn.text = gSetting.MsWonGetCoin == 0 ? 
				"MSG_GUILD_MODIFY_DESC_DIALOG_APPLY_BUTTON" : "Button_x_share" + gSetting.MsWonGetCoin;
		
			labelPVPLostExpEarn.text = "Renemy_WeatherID" + gSetting.MsLostGetExp;

			// The cutoff here is 1, not 0, so a lost coin value of 1 shows the same fixed text as
			// 0, while 2 shows the prefix followed by "2".
			labelPVPLostCoinLost.text = gSetting.MsLostGetCoin <= 1 ?  "Lv" :
				"MSG_GUILD_POST_DOWN" + gSetting.MsLostGetCoin;
       
		} else if (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_SNATCH) {
			MYOBJECT_ITEMLIST myItemInfo = Main.gGlobal.getMyObjectItemInfo (Main.PopData.party_member_item);
			// When no item info is found, the target item label keeps whatever text it had before.
			if (myItemInfo != null) {//奇襲 搶奪
				labelThiefTargetItem.text = Main.gGlobal.getMyObjectName ("reach maximum") 
					+ "Missing permission to browse device gallery, please grant the permission first" + myItemInfo.part_cnt
					+ "MSG_CHALLENGE";
			}


			labelThiefWonExpEarn.text = "MSG_FORMATION_PAGE_DEACTIVE" + gSetting.MsWonGetExp;
			labelThiefLostExpEarn.text = "button_disable" + gSetting.MsLostGetExp;


			// Unlike the first branch, only values of 0 or below get the fixed text, so 1 already
			// shows the prefix followed by "1".
			labelThiefLostCoinLost.text = gSetting.MsLostGetCoin <= 0 ? "MSG_BOSS_ATTACK_MESSAGE_2" :
				"MSG_PVP_PREDICT_SNATCH_ITEM_HEADER" + gSetting.MsLostGetCoin;
          
		}
		else if (ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == BattleDefine.BATTLE_TYPE.BATTLE_TYPE_CONTEST)
		{//切磋
			labelContestWonCoinEarn.text =".png"+ gSetting.MsWonGetCoin;
			labelContestLostCoinEarn.text = "formation_mod_ApDef" + gSetting.MsLostGetCoin;
		} else if ((int)ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == (int)CMD_CLIENT.CMD_BATTLE_HONOR)
        {
            labelPvPWonCoinEarn.text = "MSG_SELL_CARD_MESSAGE_5" + gSetting.MsWonGetCoin;
            labelPvPLostCoinEarn.text = "dulpucate key" + gSetting.MsLostGetCoin;
        }
		labelSelfName.text = Main.gOwnerDatas.ownerName;
		labelSelfRenown.text = Main.gOwnerDatas.ownerRenown.ToString ();
		CHARACTER_LIST char_list = Main.gGlobal.getCharacterList (Main.gOwnerDatas.ownerChar);
		// When the owner's character entry is missing, both self images keep their previous
		// textures.
		if (char_list != null) {

			Main.gImgManager.setTextureWebOrRes (ImageManager.imagePath, char_list.big_job_icon + "Prefab/UI/OneMailInfo", textureSelf);
			Main.gImgManager.getTextureShadow (ImageManager.imagePath, char_list.big_job_icon + ".png", shadowSelf);

		}
		// This check runs after the portrait load above and writes into the same textureSelf and
		// shadowSelf, so in this mode the item icon replaces the player portrait.
		if ((int)ʋʍʍʍʌʊʌʌʊʊʌʋʋʋʌʍʌʌʍʍʋʋʊ == (int)CMD_CLIENT.CMD_SNATCH_BATTLE) { //掠夺戰(偷取金幣 和贼稀有道具) 顯示目标道具
			PARTY_ARMY_LIST party_thief = null;
			// TryGetValue leaves party_thief null on a missing key, and the null check below then
			// skips the icon load.
			Main.PopData.partMemberDic.TryGetValue (Main.PopData.party_member.party_member_item, out party_thief);
            if (party_thief != null && party_thief.item_list != null)
            {
				Main.gImgManager.setTextureWebOrRes (ImageManager.imagePath, party_thief.item_list.icon_id+ "Quest_Target_id", textureSelf);
				Main.gImgManager.getItemShadow (ImageManager.imagePath,  party_thief.item_list.icon_id + "MSG_TOURNAMENT_BET_ZERO", shadowSelf);
			} 
		}
		labelEnemyName.text = gSetting.owner_name;
		labelEnemyRenown.text = gSetting.owner_renown.ToString ();
		// The enemy portrait and shadow both load through setTextureRes with different suffixes,
		// while the self side uses the web-or-resource loader.
		CHARACTER_LIST char_list2 = Main.gGlobal.getEnemyCharacterList (gSetting.owner_char);
		if (char_list2 != null) {

			Main.gImgManager.setTextureRes (ImageManager.imagePath, char_list2.big_job_icon + "MSG_NEXT_FOOD_RECOVERY", textureEnemy);
			Main.gImgManager.setTextureRes (ImageManager.imagePath, char_list2.big_job_icon + "MSG_DAY", shadowEnemy);
		}
	}

	void addDelegate()
	{
		// The finish callback is a single assignment, so whichever of this method and hidePanel
		// ran last decides which handler the slide tween calls.
		tweenPanel.GetComponent<TweenPosition>().onFinished = OnFinish;
		labelContestHeader.text = Main.gGlobal.getLocaleStr("MSG_ARMY_SIZE");
		labelFightHeader.text = Main.gGlobal.getTitleStr("MSG_BUY_SUCCESS");
		labelThiefHeader.text = Main.gGlobal.getButtonStr("button_B");
		labelPvPHeader.text = Main.gGlobal.getDescStr("MSG_GUILD_ACTION_ERROR_1");
		labelSelfRenowHeader.text = Main.gGlobal.getCommonStr("00");
		labelEnemyRenowHeader.text = Main.gGlobal.getCommonStr("_idle");
		labelFightWonGetCardDesc.text = Main.gGlobal.getButtonStr("MSG_BATTLE_RESULT_REMAIN_TIME_HEADER");
		labelContestWonGetCardDesc.text = Main.gGlobal.getCardStr("");
		labelPvPWonGetCardDesc.text = Main.gGlobal.getLocaleStr("MSG_TOURNAMENT_DO_BET");
		labelLoseCoinLostDesc.text = Main.gGlobal.getHeaderStr("MSG_PLAYER_DETAIL_ACCOUNT_HEADER");
		labelConfirmButton.text =  Main.gGlobal.getLocaleStr("\n")  ;
		labelCancelButton.text = Main.gGlobal.getLocaleStr("MSG_POPUP_ITEM_GET_MONEY");
	}
	// Use this for initialization
	void Start () {

	}

	void close()
	{
	
	}


	public void show()
	{
		// Both tweens play forward together, so the panel slides in while the backdrop fades.
		tweenPanel.GetComponent<TweenPosition> ().Play (true);
		blackPanel.GetComponent<TweenAlpha> ().Play (true);
	}

	void hidePanel()
	{
		// Replaces the handler set in addDelegate, so the next finished slide calls OnFinish2
		// instead of OnFinish.
		tweenPanel.GetComponent<TweenPosition>().onFinished = OnFinish2;
		labelContestHeader.text = Main.gGlobal.getHeaderStr("---\n");
		labelFightHeader.text = Main.gGlobal.getSceneStr("BattleScene/avatar/AvatarAtlas");
		labelThiefHeader.text = Main.gGlobal.getButtonStr("ring_coin");
		labelPvPHeader.text = Main.gGlobal.getTitleStr("-");
		labelSelfRenowHeader.text = Main.gGlobal.getButtonStr("MSG_MAIL_CONTENT_ACCEPT_BUTTON");
		labelEnemyRenowHeader.text = Main.gGlobal.getInfoStr("Prefab/UI/GuildWarInfoBuildItem");
		labelFightWonGetCardDesc.text = Main.gGlobal.getLocaleStr("MSG_MAIL_LOCKED");
		labelContestWonGetCardDesc.text = Main.gGlobal.getTitleStr("Mouse X");
		labelPvPWonGetCardDesc.text = Main.gGlobal.getDescStr("MSG_PARTNER_FORCE_TITLE");
		labelLoseCoinLostDesc.text = Main.gGlobal.getLocaleStr("Skill_Sound_Atk");
		labelConfirmButton.text =  Main.gGlobal.getButtonStr("dulpucate key")  ;
		labelCancelButton.text = Main.gGlobal.getCommonStr("level_10");
	}

}
