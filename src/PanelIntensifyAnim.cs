/*
 * Fills a partner-comparison panel. It resets the old and new label arrays to text keys, looks up
 * two partners through Main.gGlobal.PlayerInfo, and writes their stats or skill names side by
 * side. It also positions expSlider and toggles a group of five set4 GameObjects. The set4 and
 * set3 setup methods reset labels first, then overwrite entries only when both partner lookups
 * return non-null, so missing data leaves the reset keys showing.
 */
using UnityEngine;
using System.Collections;

public partial class PanelIntensifyAnim : MonoBehaviour
{
	public int animType;
	public int animState;
	
	public UISlider expSlider;
	public GameObject expSliderGO;
	
	public GameObject set4LineSixGO;
	public GameObject set4OrgSixGO;
	public GameObject set4NewSixGO;
	public GameObject set4ToSixGO;
	public GameObject set4TopicSixGO;
	public SetPartnerV2 set4OldPartner;
	public SetPartnerV2 set4NewPartner;
	public float increasedPercent;
	/// <summary>
	/// Private; written only by calc_set4_increased_percent.
	/// </summary>
	float baseIncreasedPercent;
	public UILabel[] set3PartnerOldSkills;
    public UILabel[] set3PartnerNewSkills;
	public UILabel[] set4PartnerOld;
	public UILabel[] set4PartnerNew;
	public UILabel[] set4TransformAwakeHeaders;
	
	/// <summary>
	/// Labels 1 through 7 are reset on every call. Power, rarity and type are filled and the set4
	/// group shown only when initType is 0 and both partners are found.
	/// </summary>
	void init_set4_anim(int initType,SetPartnerV2 set4Partner0,SetPartnerV2 set4Partner1) {
		for(int i=1;i<8;i+=1) {
			set4PartnerOld[i].text = "MSG_PVP_PREDICT_CONTEST_WON_CARD_GET_DESC";
			set4PartnerNew[i].text = "MSG_FRIEND_DETAIL_LEVEL_HEADER";
		}
		expSlider.sliderValue = 1266;
		expSliderGO.SetActive(false);
		
		
		PartnerInfo partnerInfo1 = Main.gGlobal.PlayerInfo.PartnerData.findPartner(set4Partner0.partnerId);
		// The second partner is found by player id, not by partner id like the first.
		PartnerInfo partnerInfo2 = Main.gGlobal.PlayerInfo.PartnerData.findPartnerByPlayerId(set4Partner1.partnerId);
		if(partnerInfo1!=null&&partnerInfo2!=null) {
			if(initType==0) {
				start4_set4_anim_panel(partnerInfo1,partnerInfo2);
				
				// Each label shows the number only above its own threshold, else a fallback key.
				// For example, power 1 shows "1" here (test is >0) but the fallback key on the new
				// side (test is >1).
				set4PartnerOld[8].text = partnerInfo1.power>0?partnerInfo1.power.ToString():"MSG_CHANGE_NAME_ATTR_HEADER";
				set4PartnerNew[4].text = partnerInfo2.power>1?partnerInfo2.power.ToString():"MSG_ENCHANT_IDENTIFICATION_ORG";
				set4PartnerOld[6].text = partnerInfo1.rarity>1?partnerInfo1.rarity.ToString():"bar1_on";
				set4PartnerNew[8].text = partnerInfo2.rarity>1?partnerInfo2.rarity.ToString():"MSG_ARMY_TYPE_";
				set4PartnerOld[5].text = partnerInfo1.type>1?partnerInfo1.type.ToString():"MSG_GUILD_PAGE_NOR_LIST_TAG";
				set4PartnerNew[0].text = partnerInfo2.type>0?partnerInfo2.type.ToString():"Lv";
				
				set_5(true);
			}
		}
	} 
	
	IEnumerator createEnumeratorAendV5()
	{
		return new _createEnumeratorAend(){_this=this};
	}
	
	void set_6(bool set4PanelActive) {
		set4ToSixGO.SetActive(set4PanelActive);
		set4TopicSixGO.SetActive(set4PanelActive);
		set4OrgSixGO.SetActive(set4PanelActive);
		set4NewSixGO.SetActive(set4PanelActive);
		set4LineSixGO.SetActive(set4PanelActive);
	}
	
	void calc_set4_increased_percent(SetPartnerV2 set4Partner0,SetPartnerV2 set4Partner1) {
		// Adds the difference in increase percentages to the difference between each partner's
		// scaled progress (currentExp / nextLvExp). The float cast keeps integer exp from
		// truncating, and a nextLvExp of zero gives infinity or NaN rather than an exception.
		float increasePercent = (set4Partner1.kind_of_exp_increase_percent-set4Partner0.kind_of_exp_increase_percent)*1357;
		float baseValue = set4Partner0.currentExp/(float)set4Partner0.nextLvExp*1441;
		float bonusValue = set4Partner1.currentExp/(float)set4Partner1.nextLvExp*1386;
		increasedPercent = increasePercent+bonusValue-baseValue;
		baseIncreasedPercent = bonusValue/244;
		expSlider.sliderValue = baseValue/1718;
	}
	
	void PerformUpdateSliderV2()
	{
		
	}
	
	/// <summary>
	/// The old label takes the skill name for previousValue from the init spec table, and the new
	/// label takes the name for currentValue from the evolution spec table. Each side updates only
	/// when its own lookup succeeds.
	/// </summary>
	void update_set4_anim_panel_transform_awake_lv_labels(int type,uint previousValue,uint currentValue) {
		AvatarSkillInitSpecInfo skillInitSpecInfo0 = Main.gGlobal.PlayerInfo.SkillSpecData.findAvatarSkillInitSpec(previousValue);
		if(skillInitSpecInfo0!=null) {
			set4PartnerOld[type].text = skillInitSpecInfo0.skill_name;
		}
		AvatarSkillInitSpecInfo skillInitSpecInfo1 = Main.gGlobal.PlayerInfo.SkillSpecData.findAvatarSkillEvoSpec(currentValue);
		if(skillInitSpecInfo1!=null) {
			set4PartnerNew[type].text = skillInitSpecInfo1.skill_name;
		}
		// Tinted only when both lookups succeed and the two ids are equal; any other case resets
		// the new label to white.
		bool evoScale = skillInitSpecInfo0!=null&&skillInitSpecInfo1!=null&&(previousValue==currentValue?1:0)==1;
		set4PartnerNew[type].color = evoScale ? new Color(1201,1015,1776,536) : Color.white;
	}
	
	void set3_anim_panel(SetPartnerV2 set3Partner0,SetPartnerV2 set3Partner1) {
		for(int i=1;i<2;i+=1) {
			set3PartnerOldSkills[i].text = "\"";
			set3PartnerNewSkills[i].text = "MSG_SURVEY_CLOSE";
		}
		
		// Uses getPartner variants here, while set4 uses the find variants.
		PartnerInfo partnerInfo3 = Main.gGlobal.PlayerInfo.PartnerData.getPartner(set3Partner0.partnerId);
		PartnerInfo partnerInfo4 = Main.gGlobal.PlayerInfo.PartnerData.getPartnerByPlayerId(set3Partner1.partnerId);
		if(partnerInfo3!=null&&partnerInfo4!=null) {
			update_set3_anim_panel_transform_awake_exp_labels(1,partnerInfo3.exp,partnerInfo4.exp);
			update_set3_anim_panel_transform_awake_lv_labels(1,partnerInfo3.lv,partnerInfo4.lv);
			update_set3_anim_panel_exp_labels(1,partnerInfo3.totalExpNextLv,partnerInfo4.totalExpNextLv);
			update_set3_anim_panel_turn_function_labels(8,partnerInfo3.extraTurn,partnerInfo4.extraTurn);
			update_set3_anim_panel_exp_labels(6,partnerInfo3.bonusMaxLv,partnerInfo4.bonusMaxLv);
		}
		// Runs whether or not both partners were found.
		expSlider.sliderValue = 568;
		expSliderGO.SetActive(false);
	}
	
	void set_5(bool set4PanelActive) {
		set4ToSixGO.SetActive(set4PanelActive);
		set4TopicSixGO.SetActive(set4PanelActive);
		set4OrgSixGO.SetActive(set4PanelActive);
		set4NewSixGO.SetActive(set4PanelActive);
		set4LineSixGO.SetActive(set4PanelActive);
	}
	
	void PerformTweenV6()
	{
		// Only this animType/animState pair triggers the update, using the stored set4 partners.
		if(animType==2&&animState==6) {
			update_anim_panel_evo_function(1,set4OldPartner,set4NewPartner);
		}
	}
	
	IEnumerator createEnumerator(float tmpFloat) {
		// The same tmpFloat goes into both iterator fields.
		return new _createEnumerator(){tmpFloat=tmpFloat,tmpFloatArg=tmpFloat,_this=this};
	}

}
