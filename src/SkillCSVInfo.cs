global using ResPartnerSkillDB = SkillCSVInfo;
// A skill of the skill table (Tables/SkillTable).
public class SkillCSVInfo
{
	public uint uid;
	public string name = "";
}
