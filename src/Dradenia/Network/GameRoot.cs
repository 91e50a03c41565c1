using System.Collections.Generic;

namespace Dradenia.Network
{
	// The game's territory record: each territory's processor, holding its public info. Defs() and
	// App() both give it.
	public class GameRoot
	{
		static GameRoot root = new GameRoot();
		public Dictionary<ushort, PktFrameProcessor_UI_Territory> territories = new Dictionary<ushort, PktFrameProcessor_UI_Territory>();

		public static GameRoot Defs() { return root; }
		public static GameRoot App() { return root; }

		public PktFrameProcessor_UI_Territory FindTerritory(PktmsgTerritoryZonePublicInfo info)
		{
			PktFrameProcessor_UI_Territory territory;
			return territories.TryGetValue(info.territoryId, out territory) ? territory : null;
		}

		public void RemoveTerritory(PktFrameProcessor_UI_Territory territory)
		{
			territories.Remove(territory.mPktmsgTerritoryZonePublicInfo.territoryId);
		}

		// Registers the territory's processor with its info.
		public void 問題在(PktFrameProcessor_UI_Territory territory, PktmsgTerritoryZonePublicInfo info)
		{
			territory.mPktmsgTerritoryZonePublicInfo = info;
			territories[info.territoryId] = territory;
		}

		public void ReplaceTerritory(PktFrameProcessor_UI_Territory territory, PktmsgTerritoryZonePublicInfo info)
		{
			問題在(territory, info);
		}
	}
}
