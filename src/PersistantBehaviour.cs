using UnityEngine;

// A behaviour that takes the server's messages: NetManager hands each message whose id is
// registered (Main.gGlobal.rpcManagerTable) to every one in the scene. A message's first value
// holds the bits of the fields that follow (streamDataTypes).
public abstract class PersistantBehaviour : MonoBehaviour
{
	public ushort uniqueCounter;
	protected StreamDataTypes streamDataTypes;

	public struct StreamDataTypes
	{
		public uint bits;

		public bool IsBit(int bit) { return (bits & (1u << bit)) != 0; }
	}

	public virtual void RecieveRPC(ushort data_type, tNetStreamData streamData) { }
	public virtual void ReadyForLocalRPC(tNetStreamData streamData) { }

	protected void DecodeStreamDataTypes(tNetStreamData streamData)
	{
		streamData.ByteDecodeBits(ref streamDataTypes.bits);
	}
}
