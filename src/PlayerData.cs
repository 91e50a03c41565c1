using System.Collections.Generic;
using System.Linq;

// The player's cards by uid (Main.mPlayerData), as the enhance screen looks its materials up:
// the partners and the items of Main.gUserData.
public class PlayerData
{
	public Dictionary<uint, ArmyCardInfo2> gTempCardInfodLst
	{
		get { return Main.gUserData.partnerDict.ToDictionary(p => p.Key, p => new ArmyCardInfo2 { suppressCard = p.Value }); }
	}

	public Dictionary<uint, MaterialInfo> gTempMaterialInfodLst
	{
		get { return Main.gUserData.itemDict.ToDictionary(i => i.Key, i => new MaterialInfo { ThisMaterial = i.Value }); }
	}
}
