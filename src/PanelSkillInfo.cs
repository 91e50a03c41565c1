using UnityEngine;

// The skill panel beside a partner card: the names of the partner's skills, from the skill table,
// and the tween that slides it in.
public class PanelSkillInfo : MonoBehaviour
{
	public UILabel[] skillNames;
	public UITweener tweener;

	public void SetSkillInfo(PartnerMst partner)
	{
		uint[] skills = { partner.skillId1, partner.skillId2, partner.skillId3 };
		for (int i = 0; i < skills.Length; i++)
		{
			SkillCSVInfo skill = Main.gGlobal.skillTable.GetSkill(skills[i]);
			skillNames[i].text = skill == null ? "" : skill.name;
		}
	}

	public void SetPartnerData(PartnerMst partner)
	{
		SetSkillInfo(partner);
	}

	public void setCardCmd(PartnerCardData card)
	{
		SetSkillInfo(card.partner);
	}

	public void hideSkillInfoTweener()
	{
		tweener.Reset();
		tweener.enabled = false;
	}
}
