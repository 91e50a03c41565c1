// What the last formation request named: the position whose member the formation's confirm
// needs (the leader's, as the line-up counts from 0).
public static class HttpSender
{
	public static int curFormation = FormationDefine.LEADER_INDEX + 1;
}
