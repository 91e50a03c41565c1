// A character of the master data (Tables/CharacterMst).
public class CharacterMst
{
	public uint uid, birthMonth, bloodType;
}
