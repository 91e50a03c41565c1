global using BattleEnvironment = BattleWeather;
using System.Collections.Generic;

// A battle's weather (Tables/BattleWeather) or terrain (Tables/BattleEnvironment): its name, and the
// damage in percent that it gives each element's skills (100 as they are; the RIGHT columns for
// elements 1 to 7, the WRONG ones for 8 and 9).
public class BattleWeather
{
	public uint id;
	public string NAME = "";
	public int DMGPLUPWINDRIGHT = 100, DMGPLUPFORESTRIGHT = 100, DMGPLUPFIRERIGHT = 100, DMGPLUPDRAGONRIGHT = 100, DMGPLUPDARKNESSRIGHT = 100, DMGPLUPWATERRIGHT = 100, DMGPLUPEARTHRIGHT = 100, DMGPLUPWINDWRONG = 100, DMGPLUPFORESTWRONG = 100;
	public int DMGPLUPSTRIKERIGHT = 100, DMGPLUPMOTIONRIGHT = 100, DMGPLUPCOORDINATERIGHT = 100, DMGPLUPTHUNDERRIGHT = 100, DMGPLUPMUSEUMRIGHT = 100, DMGPLUPVENOMRIGHT = 100, DMGPLUPLORERIGHT = 100, DMGPLUPSTRIKEWRONG = 100, DMGPLUPMOTIONWRONG = 100;

	public string Name { get { return NAME; } }

	public class Table
	{
		public Dictionary<uint, BattleWeather> rows = new Dictionary<uint, BattleWeather>();

		public BattleWeather getKey(uint id) { return rows.GetValueOrDefault(id); }
		public BattleWeather GetInfo(uint id) { return getKey(id); }
	}
}
