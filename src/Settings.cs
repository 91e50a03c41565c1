/*
 * Plain public-field container for a version, three size values, a host and a timeout, with no
 * behaviour.
 */
using UnityEngine;

public class Settings {
	public uint Version;
	/// <summary>
	/// As ushort values, each size and the timeout are limited to the range 0 to 65535.
	/// </summary>
	public ushort MinSize;
	public ushort MaxSize;
	public ushort BufferSize;
	
	public string Host;
	public ushort Timeout;
}
