// A partner's (or item's) level, stats and star at one moment: the enhance result compares the
// one before with the one after.
public class NPartner
{
	public int level, star;
	public uint attack, defense, hp;

	public NPartner(int level, uint attack, uint defense, uint hp)
	{
		this.level = star = level;
		this.attack = attack;
		this.defense = defense;
		this.hp = hp;
	}
}
