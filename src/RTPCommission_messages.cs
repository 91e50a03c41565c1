/*
 * Decodes state updates for a commission object from network stream data and forwards each decoded
 * value to overridable hooks. All decoded values live in one private struct, which the public
 * properties read and write directly. RecieveRPC handles a single message type: it calls
 * DecodeStreamDataTypes, then ReadyForLocalRPC. ReadyForLocalRPC tests bits 1 to 9 of
 * streamDataTypes in ascending order. For each set bit it decodes the matching field or fields
 * from the stream into the struct and immediately calls the paired PerformRPC hook, so the stream
 * is consumed in that fixed order.
 */
using UnityEngine;
using System;
using System.Linq;
using Dradenia.Network;

public abstract class RTPCommission_messages : PersistantBehaviour
{
	public RTPCommission_messages()
	{
		// Each new instance sets the inherited counter to 23200.
		uniqueCounter = 23200;
	}
	
	/// <summary>
	/// This is the only storage behind every property below and the target of every decode in
	/// ReadyForLocalRPC.
	/// </summary>
	private struct RTPCommission_messagesStreamState           
	{
		public uint id;
		public uint Count;
		public uint FinishTime;
		public uint memberUID1;
		public uint memberUID2;
		public uint memberUID3;
		public uint memberUID4;
		public uint memberUID5;
		public uint memberUID6;
		public byte Slot;
	}
	
	/// <summary>
	/// Because this is a value-type field, ByteDecodeBits writes into it in place through ref. A
	/// later decode or property set overwrites whatever the other put there.
	/// </summary>
	RTPCommission_messagesStreamState rTPCommission_messagesStreamState;
	
	
	public uint id
	{
		get { return rTPCommission_messagesStreamState.id; }
		set { rTPCommission_messagesStreamState.id = value; }
	}
	public uint Count
	{
		get { return rTPCommission_messagesStreamState.Count; }
		set { rTPCommission_messagesStreamState.Count = value; }
	}
	public uint FinishTime
	{
		get { return rTPCommission_messagesStreamState.FinishTime; }
		set { rTPCommission_messagesStreamState.FinishTime = value; }
	}
	public uint memberUID1
	{
		get { return rTPCommission_messagesStreamState.memberUID1; }
		set { rTPCommission_messagesStreamState.memberUID1 = value; }
	}
	public uint memberUID2
	{
		get { return rTPCommission_messagesStreamState.memberUID2; }
		set { rTPCommission_messagesStreamState.memberUID2 = value; }
	}
	public uint memberUID3
	{
		get { return rTPCommission_messagesStreamState.memberUID3; }
		set { rTPCommission_messagesStreamState.memberUID3 = value; }
	}
	public uint memberUID4
	{
		get { return rTPCommission_messagesStreamState.memberUID4; }
		set { rTPCommission_messagesStreamState.memberUID4 = value; }
	}
	public uint memberUID5
	{
		get { return rTPCommission_messagesStreamState.memberUID5; }
		set { rTPCommission_messagesStreamState.memberUID5 = value; }
	}
	public uint memberUID6
	{
		get { return rTPCommission_messagesStreamState.memberUID6; }
		set { rTPCommission_messagesStreamState.memberUID6 = value; }
	}
	public byte Slot
	{
		get { return rTPCommission_messagesStreamState.Slot; }
		set { rTPCommission_messagesStreamState.Slot = value; }
	}
	
	/// <summary>
	/// The values run 1 to 9 rather than powers of two, so they cannot be OR-ed together as flags.
	/// </summary>
	private enum MaskDefs : ushort
	{
		idMask = 1,
		CountMask = 2,
		FinishTimeMask = 3,
		memberUID1Mask = 4,
		memberUID2Mask = 5,
		memberUID3Mask = 6,
		memberUID4Mask = 7,
		memberUID5Mask = 8,
		SlotMask = 9,
	}
	
	
	/// <summary>
	/// Fills two entries of the global table, keyed by message number, with fixed values. It
	/// returns 0 in every case.
	/// </summary>
	public static int Startup()
	{
		Main.gGlobal.rpcManagerTable[(ushort)23226] = 1668744949u;
		Main.gGlobal.rpcManagerTable[(ushort)23261] = 1391882679u;
		return 0;
   }
	
	public override void RecieveRPC( ushort data_type, tNetStreamData streamData )
	{
		RPCdefs RPCHostType = (RPCdefs)data_type;
		
		// Any message type other than UP_STATE falls through to default and is ignored without
		// error.
		switch ( RPCHostType )
		{
		case RPCdefs.RPC_RTPCommission_UP_STATE:
			{
				
				// This must run before ReadyForLocalRPC, which decides what to decode from the
				// streamDataTypes bits.
				DecodeStreamDataTypes( streamData );
				ReadyForLocalRPC( streamData );
				break;
			}
		default:
			break;
		}
	}
	
	/// <summary>
	/// The base hooks all do nothing, so decoded values only take effect when a subclass overrides
	/// them. This hook alone receives two values, because bit 1 carries both id and Count.
	/// </summary>
	public virtual void PerformRPC_RTPCommission_UP_STATE( uint in_id, uint in_Count )
	{
		;
	}
	
	public virtual void PerformRPC_RTPCommission_Duration( uint in_FinishTime )
	{
		;
	}
	
	public virtual void PerformRPC_RTPCommission_PlantDuration( uint in_memberUID1 )
	{
		;
	}
	
	public virtual void PerformRPC_RTPCommission_SenLettertoPlayers( uint in_memberUID2 )
	{
		;
	}
	
	public virtual void PerformRPC_RTPCommission_Members( uint in_memberUID3 )
	{
		;
	}
	
	public virtual void PerformRPC_RTPCommission_Othermessages( uint in_memberUID4 )
	{
		;
	}
	
	public virtual void PerformRPC_RTPCommission_ChangeSlotUp( uint in_memberUID5 )
	{
		;
	}
	
	public virtual void PerformRPC_RTPCommission_ChangeSlotDown( uint in_memberUID6 )
	{
		;
	}
	
	public virtual void PerformRPC_RTPCommission_ChangeSlot( byte in_Slot )
	{
		;
	}
	
	public override void ReadyForLocalRPC( tNetStreamData streamData )
	{
		// Example: if only bits 2 and 9 are set, FinishTime is decoded and the Duration hook runs,
		// then Slot is decoded and ChangeSlot runs. While the Duration hook runs, Slot still holds
		// its previous value, and every other field keeps its previous value throughout.
		if ( streamDataTypes.IsBit(1))       
		{
			// id is read before Count, so the stream must carry them in that order.
			streamData.ByteDecodeBits( ref rTPCommission_messagesStreamState.id );
			streamData.ByteDecodeBits( ref rTPCommission_messagesStreamState.Count );
			PerformRPC_RTPCommission_UP_STATE(rTPCommission_messagesStreamState.id, rTPCommission_messagesStreamState.Count);
		}
		if ( streamDataTypes.IsBit(2))       
		{
			streamData.ByteDecodeBits( ref rTPCommission_messagesStreamState.FinishTime );
			PerformRPC_RTPCommission_Duration(rTPCommission_messagesStreamState.FinishTime);
		}
		if ( streamDataTypes.IsBit(3))       
		{
			streamData.ByteDecodeBits( ref rTPCommission_messagesStreamState.memberUID1 );
			PerformRPC_RTPCommission_PlantDuration(rTPCommission_messagesStreamState.memberUID1);
		}
		if ( streamDataTypes.IsBit(4))       
		{
			streamData.ByteDecodeBits( ref rTPCommission_messagesStreamState.memberUID2 );
			PerformRPC_RTPCommission_SenLettertoPlayers(rTPCommission_messagesStreamState.memberUID2);
		}
		if ( streamDataTypes.IsBit(5))       
		{
			streamData.ByteDecodeBits( ref rTPCommission_messagesStreamState.memberUID3 );
			PerformRPC_RTPCommission_Members(rTPCommission_messagesStreamState.memberUID3);
		}
		if ( streamDataTypes.IsBit(6))       
		{
			streamData.ByteDecodeBits( ref rTPCommission_messagesStreamState.memberUID4 );
			PerformRPC_RTPCommission_Othermessages(rTPCommission_messagesStreamState.memberUID4);
		}
		if ( streamDataTypes.IsBit(7))       
		{
			streamData.ByteDecodeBits( ref rTPCommission_messagesStreamState.memberUID5 );
			PerformRPC_RTPCommission_ChangeSlotUp(rTPCommission_messagesStreamState.memberUID5);
		}
		if ( streamDataTypes.IsBit(8))       
		{
			streamData.ByteDecodeBits( ref rTPCommission_messagesStreamState.memberUID6 );
			PerformRPC_RTPCommission_ChangeSlotDown(rTPCommission_messagesStreamState.memberUID6);
		}
		if ( streamDataTypes.IsBit(9))       
		{
			// Slot is a byte, so this call goes through the byte overload of ByteDecodeBits,
			// unlike the uint fields above.
			streamData.ByteDecodeBits( ref rTPCommission_messagesStreamState.Slot );
			PerformRPC_RTPCommission_ChangeSlot(rTPCommission_messagesStreamState.Slot);
		}
		
		
	}
	
	
	
}
