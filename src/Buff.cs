using System.Collections.Generic;

// A buff in battle (Tables/Buff): the effect that shows on the unit that has it.
public class Buff
{
	public int id;
	public string EFFECTNAME = "";

	public class Table
	{
		public Dictionary<int, Buff> buffs = new Dictionary<int, Buff>();

		public Buff getKey(int id) { return buffs.GetValueOrDefault(id); }
	}
}
