// A unit's attributes in a battle: which stat pairs are raised (PLUS 1), its stats, its HP at most
// and its skill power (the partner whose art its cut-in shows).
public class ArmyAttribute
{
	public int ATKPLUS, DEFPLUS, MATPLUS, ATKVALUE, DEFVALUE, MATVALUE, MDFVALUE, HITVALUE, AVDVALUE, MAXHP;
	public uint SKILLPOWER;
}
