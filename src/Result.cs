global using ChainBattleResult = Result;
global using BattleResult = Result;

// A battle's result: won or not, the opponent (its duelist), the damage taken and dealt, the turn
// of the first kill, the rank, the wins in a row; for a tournament its round, opponent and points,
// for a guild battle the champion's rank points and guild, for the guild war the attack and
// defence scores and the attack's cost; for a PvP fight the experience gained and the copper won or
// lost.
public class Result
{
	public bool isWin;
	public uint exp, coin;
	public uint opp, received, giving, openKillTurn, winCount, tournamentRound, tournamentPoint, championRankPoint, attackScore, attackScorePay, defenseScore;
	public int rank;
	public string tournamentOpponent = "", championGuildName = "";
}
