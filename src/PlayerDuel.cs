global using ChallengeDuel = PlayerDuel;
global using GuildDuel = PlayerDuel;
global using CardFighting = PlayerDuel;
global using ItemDetail = PlayerDuel;
global using CloneCard = PlayerDuel;
global using PandoraOppData = PlayerDuel;
using System.Collections.Generic;

// A duelist of a battle's 1-on-1 banners and of its result: its card at its level, name (and the name shown in
// its place), level, wins, picture, and what it says when it wins or loses.
public class PlayerDuel
{
	public UserPartnerData card;
	public string name = "", fakename = "", level = "", count = "", imgPath = "", winLine = "", loseLine = "";

	public string showName { get { return name; } }
	public string m_Name { get { return name; } }
	public string Name { get { return name; } }
	public string m_Level { get { return level; } }
	public string Level { get { return level; } }
	public string m_Picpath { get { return imgPath; } }
	public string PicPath { get { return imgPath; } }
	public string Thumbnail1 { get { return imgPath; } }
	public string DialogWin { get { return winLine; } }
	public string DialogLose { get { return loseLine; } }

	// The duelists of the battle played, by the card they fight with, under each banner's name.
	public class Table
	{
		public Dictionary<uint, PlayerDuel> duels = new Dictionary<uint, PlayerDuel>();

		public PlayerDuel getDuel(uint id) { return duels.GetValueOrDefault(id); }
		public PlayerDuel getPVEDuel(uint id) { return getDuel(id); }
		public PlayerDuel getVIrusDuel(uint id) { return getDuel(id); }
		public PlayerDuel getCDuel(uint id) { return getDuel(id); }
		public PlayerDuel getGuildDuel(uint id) { return getDuel(id); }
		public PlayerDuel Get_SmashCOrb(uint id) { return getDuel(id); }
		public PlayerDuel Get_ItemConfig(uint id) { return getDuel(id); }
		public PlayerDuel Get_CloneCard(uint id) { return getDuel(id); }
	}
}
