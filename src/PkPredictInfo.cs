// What the server predicts of a fight against a target: the experience and coin won or lost, and
// the target's name, renown and portrait.
public class PkPredictInfo
{
	public int wonExp, wonCoin, lostExp, lostCoin;
	public string nickname = "";
	public uint renown, showId;
}
