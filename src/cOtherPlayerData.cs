// A player of the guild war as the war's state gives it: its side, its faction, the tower slot it
// holds and its name.
public class cOtherPlayerData
{
	public int UserGuildWarSide, UserGuildWarFaction, UserGuildWarTowerSlot;
	public string UserName;
}
