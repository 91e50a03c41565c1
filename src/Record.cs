/*
 * Plain public-field container holding one record's identity, version, timestamp, count and string
 * data, with no behaviour.
 */
using UnityEngine;

public class Record {
	public uint Id;
	public string Name;
	public uint Version;
	public uint Timestamp;
	public int Count;
	public string Data;
}
