global using ResPartnerSkillDB = SkillCSVInfo;
global using Skill = SkillCSVInfo;
// A skill of the skill table (Tables/SkillTable): its name and what it does.
public class SkillCSVInfo
{
	public uint uid;
	public string name = "", effect = "";

	public string Name { get { return name; } }
	public string Effect { get { return effect; } }
}
