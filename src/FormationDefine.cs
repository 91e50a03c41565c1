// The formation editor's positions, 0 to MEMBER_COUNT - 1 (it arranges them from 1), and the
// leader's.
public static class FormationDefine
{
	public const int MEMBER_COUNT = 4;
	public const int LEADER_INDEX = 1;
}
