// A guild mission's state: its status (0 done) and its main value.
public class MissionState
{
	public byte status;
	public uint main;
}
