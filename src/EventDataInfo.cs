// An event's data as a mission row reads it: when its sharing closes.
public class EventDataInfo
{
	public uint shareCloseFlag;
}
