namespace Dradenia.Network
{
	// A territory's public info (message 20): the territory, its war type and the country it must fight.
	public struct PktmsgTerritoryZonePublicInfo
	{
		public ushort territoryId;
		public int intWarType;
		public int intCountryNeedToFight;

		// A territory with a country to fight is matched for war.
		public bool HasMatch()
		{
			return intCountryNeedToFight != 0;
		}

		public override string ToString()
		{
			return territoryId + "/" + intWarType + "/" + intCountryNeedToFight;
		}
	}
}
