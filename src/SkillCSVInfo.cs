global using ResPartnerSkillDB = SkillCSVInfo;
global using Skill = SkillCSVInfo;
global using CharSkill = SkillCSVInfo;
// A skill of the skill table (Tables/SkillTable): its name and what it does; in battle its kind
// (0 a cut-in), its element (1 to 9, which the weather and terrain favour or not), the effect that
// its hits show and its sound.
public class SkillCSVInfo
{
	public uint uid;
	public string name = "", effect = "", hurtEffect = "", sound = "";
	public int skillType, elementType;

	public string Name { get { return name; } }
	public string Effect { get { return effect; } }
	public string ADDED { get { return name; } }
	public string INFO { get { return effect; } }
	public uint SKILLID { get { return uid; } }
	public int SKILLTYPE { get { return skillType; } }
	public int CHARSKILLTYPE { get { return elementType; } }
	public string HURTEFFECT { get { return hurtEffect; } }
	public string SOUND { get { return sound; } }
}
