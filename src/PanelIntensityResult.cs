/*
 * Fills a result panel after a card operation by copying the given card's partner and item data
 * into a shared display card. It writes "before" stats from OrgPartner into orgInfo and "after"
 * stats from ReBornPartner into nextInfo. It toggles level-up and star-up sprites by comparing the
 * two partners, then sets an experience bar. The three init methods follow the same sequence but
 * differ in which card view they show and which indicators they enable. card, OrgPartner and
 * ReBornPartner are read without null checks, so callers must pass all three.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelIntensityResult : MonoBehaviour
{
	/// <summary>
	/// Display card overwritten by every init method; the exp bar reads its data after the copy,
	/// not the passed card directly.
	/// </summary>
	public SingleCard		mainCard;
	
	public UILabel			orgRare;
	public UILabel			nextRare;
	public UILabel			orgInfo;
	public UILabel			nextInfo;
	public UILabel			expText;
	public UISlider			expProgress;
	public UISprite			upLvSprite;
	public UISprite			upLvAni;
	public UISprite			upStarSprite;


	//强化结果-升级效果
	public void initUpLevelInfo( SingleCard card , NPartner OrgPartner , NPartner ReBornPartner , List<uint> selectedCard_UDs ){
		// Both references are copied so the exp step can use whichever is set; partnerInfo takes
		// precedence when both are non-null.
		mainCard.partnerInfo = card.partnerInfo;
		mainCard.ItemInfo = card.ItemInfo;
		// The methods differ here: showLevel(false) then showDetail in this one, showLevel(true)
		// then showOutlook in convert, showStar(false) then showReborn in reborn.
		mainCard.showLevel ( false );

		mainCard.showDetail ();
		// Concatenates fixed strings and three text-table lookups with the original level, attack,
		// defense and hp, in that order.
		orgInfo.text = "MSG_CARD_DETAIL_ADD_ATTRI_RESET" + OrgPartner.level
			+"MSG_COMPOSITE_PAGE_COMPOSITE_BUTTON"	+ Main.gGlobal.dataMgr.textTable.GetText("Facebook login failed: ")
			+"publish_actions" + OrgPartner.attack
			+"MSG_COPPER_SHOP_CHAT0"  	+ Main.gGlobal.dataMgr.textTable.GetLabel("FB_SITE_LINK")
			+"MSG_PARTNER_CLASS_" + OrgPartner.defense
			+"MSG_ENCHANT_CONFIRM_MESSAGE_ENCHANT_LOCK" + Main.gGlobal.dataMgr.textTable.GetTitle("button_A")
			+"rank_D" + OrgPartner.hp
			+"MSG_REGISTER_HEADER_0";
		
		// Strict comparison, so equal levels take the else branch. Example: level 10 to 12 shows
		// nextInfo with upLvAni on and upLvSprite off; 10 to 10 hides nextInfo and shows the
		// static sprite.
		if( ReBornPartner.level > OrgPartner.level ){
			nextInfo.text = "rtpLogin"+ ReBornPartner.level 
				+"MSG_COPPER_PAGE_EMONEY_TAG_HEADER" 		 + ReBornPartner.attack
				+"MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_ADVANTAGE" 			+ ReBornPartner.defense
				+".png"			+ ReBornPartner.hp
				+"MSG_SYSTEM_CHECK_BOX_OFF";
			nextInfo.enabled = true;
			upLvSprite.enabled = false;
			upLvAni.enabled = true;
		}else {
			nextInfo.enabled = false;
			upLvSprite.enabled = true;
			upLvAni.enabled = false;
		}


		// orgRare.text is only rewritten when stars rise. Otherwise both labels keep whatever text
		// an earlier call left. Example: star 3 to 4 sets orgRare to "3" but hides it, while
		// nextRare shows the new value.
		if( ReBornPartner.star > OrgPartner.star ){
			orgRare.text = OrgPartner.star.ToString();
			nextRare.text = "MSG_INTENSIFY_PAGE_REBORN_SELECT_SAME" + ReBornPartner.star;
			orgRare.enabled =false;
			nextRare.enabled = true;
			upStarSprite.enabled = true;
		}
		else {
			orgRare.enabled =true;
			nextRare.enabled =true;
			upStarSprite.enabled = true;
		}
			
		// If both partnerInfo and ItemInfo are null, the bar and text keep their previous values.
		if( mainCard.partnerInfo != null )
		{
			// Casting both operands to float forces fractional division. For example, exp 150 and
			// maxExp 600 give 0.25. A maxExp of 0 yields Infinity or NaN rather than an exception.
			expProgress.sliderValue = (float)mainCard.partnerInfo.exp/(float)mainCard.partnerInfo.maxExp; 
			expText.text = mainCard.partnerInfo.exp+"Char_Type"+mainCard.partnerInfo.maxExp;
		}
		else if( mainCard.ItemInfo != null )
		{
			expProgress.sliderValue = (float)mainCard.ItemInfo.exp/(float)mainCard.ItemInfo.maxExp;
			expText.text = mainCard.ItemInfo.exp+"Renemy_TerrainID"+mainCard.ItemInfo.maxExp;
		}
	}


	//强化转换页面的上
	public void initConvertInfo( SingleCard card , NPartner OrgPartner , NPartner ReBornPartner , List<uint> selectedCard_UDs ){
		mainCard.partnerInfo = card.partnerInfo;
		mainCard.ItemInfo = card.ItemInfo;

		mainCard.showLevel ( true );

		mainCard.showOutlook ();

		orgInfo.text = "intensify_ani_step1" + OrgPartner.level
			+"MSG_RANKING_PAGE_SELF_EVENT_RENOW_HEADER"	+ Main.gGlobal.dataMgr.textTable.GetName("MSG_FRIEND_DETAIL_MAIL_BUTTON")
			+"FB Account Not Exists"				+ OrgPartner.attack 
			+"MSG_ENCHANT_CONFIRM_IDENTIFICATION"  		+ Main.gGlobal.dataMgr.textTable.GetCaption("MSG_CHAPTERSTATUS_")
			+"soldier_intbonus"				+ OrgPartner.defense
			+"MSG_ENCHANT_CONFIRM_IDENTIFICATION"  		+ Main.gGlobal.dataMgr.textTable.GetTip("rank_B")
			+"OnInput"				+ OrgPartner.hp
			+"Prefab/Effect/WeatherEffect/LightRainEffect";

		// In the convert view, upLvSprite and upLvAni are disabled in both branches, so only
		// nextInfo reflects a level rise.
		if( ReBornPartner.level > OrgPartner.level ){
			nextInfo.text =  "CommissionChapter_ID"+ ReBornPartner.level 
				+"\n" + ReBornPartner.attack
				+"LoginUIRoot" 	+ ReBornPartner.defense
				+"Lv MAX" + ReBornPartner.hp
				+"MSG_CHATPER_FAIL_LV_NOT_MET";
			nextInfo.enabled = true;
			upLvSprite.enabled = false;
			upLvAni.enabled = false;
		}else {
			nextInfo.enabled = false;
			upLvSprite.enabled = false;
			upLvAni.enabled = false;

		}

		// Both rarity labels and the star sprite are enabled in either branch; only the texts
		// differ when stars rise.
		if( ReBornPartner.star > OrgPartner.star){
			orgRare.text = OrgPartner.star.ToString();
			nextRare.text = "--" + ReBornPartner.star;
			orgRare.enabled =true;
			nextRare.enabled = true;
			upStarSprite.enabled = true;
		}
		else {
			orgRare.enabled =true;
			nextRare.enabled =true;
			upStarSprite.enabled = true;		
		}

		if( mainCard.partnerInfo != null )
		{
			expProgress.sliderValue = (float)mainCard.partnerInfo.exp/(float)mainCard.partnerInfo.maxExp; 
			expText.text = mainCard.partnerInfo.exp + "WarCity_CEnemy_id" + mainCard.partnerInfo.maxExp;

		}
		else if( mainCard.ItemInfo != null )
		{
			expProgress.sliderValue = (float)mainCard.ItemInfo.exp/(float)mainCard.ItemInfo.maxExp;
			expText.text = mainCard.ItemInfo.exp + "guildshop_CDHour" + mainCard.ItemInfo.maxExp;

		}
	}

	//转生page
	public void initReBornInfo( SingleCard card , NPartner OrgPartner , NPartner ReBornPartner , List<uint> selectedCard_UDs ){
		mainCard.partnerInfo = card.partnerInfo;
		mainCard.ItemInfo = card.ItemInfo;
		mainCard.showStar ( false );
		mainCard.showReborn ();
		orgInfo.text = "terrain_skillType9" 	+ OrgPartner.level
			+".png"		+ Main.gGlobal.dataMgr.textTable.GetText("buff006_p")
			+"btn_r_under" 		+ OrgPartner.attack 
			+"MSG_CHARGE_SHOP_ITEM_BOX_BUY_BUTTON"  		+ Main.gGlobal.dataMgr.textTable.GetMessage("\n")
			+"%" 		+ OrgPartner.defense
			+"OnKey"  		+ Main.gGlobal.dataMgr.textTable.GetTip("Char_TalkLoseWar")
			+"Prefab/UI/SingleCard" 		+ OrgPartner.hp
			+"MSG_PK_LIST_PAGE_REFRESH_BUTTON";
		
		// In the reborn view, upLvSprite stays enabled in both branches, and upLvAni is added only
		// when the level rises.
		if( ReBornPartner.level > OrgPartner.level ){
			nextInfo.text = "MSG_CHARGE_SHOP_TIME_LIMIT"+ ReBornPartner.level 
				+"/" 			+ ReBornPartner.attack 
				+"MSG_GUILDWAR_MAINPOPUP_TOWN_HEADER" 		+ ReBornPartner.defense
				+"MSG_ARMY_TYPE_LONG_"  	+ ReBornPartner.hp
				+"MSG_GUILD_PAGE_NO_GUILD_NOTICE";
			nextInfo.enabled = true;
			upLvSprite.enabled = true;
			upLvAni.enabled = true;
		}else {
			nextInfo.enabled = false;
			upLvSprite.enabled = true;
			upLvAni.enabled = false;
		}

		if( ReBornPartner.star > OrgPartner.star){
			orgRare.text = OrgPartner.star.ToString();
			nextRare.text = "Reward_card" + ReBornPartner.star;
			orgRare.enabled =false;
			nextRare.enabled = true;
			upStarSprite.enabled = true;
		}
		else {
			// Unlike the other two methods, an unchanged star count hides both rarity labels.
			// upStarSprite remains enabled in every branch of all three methods.
			orgRare.enabled =false;
			nextRare.enabled =false;
			upStarSprite.enabled = true;		
		}

		// Uses the same exp-bar logic and precedence as the other methods.
		if( mainCard.partnerInfo != null )
		{
			expProgress.sliderValue = (float)mainCard.partnerInfo.exp/(float)mainCard.partnerInfo.maxExp; 
			expText.text = mainCard.partnerInfo.exp + "MSG_MAX_FOOD_RECOVERY" + mainCard.partnerInfo.maxExp;

		}
		else if( mainCard.ItemInfo != null )
		{
			expProgress.sliderValue = (float)mainCard.ItemInfo.exp/(float)mainCard.ItemInfo.maxExp;
			expText.text = mainCard.ItemInfo.exp + "button_B_mission" + mainCard.ItemInfo.maxExp;

		}
	}
}
