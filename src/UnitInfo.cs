// A unit of a battle as the server sends it: its owner, HP (now, at most and at the start), its
// place (unit id: 0 to 8 the player's side, 9 to 17 the opponent's), the card it fights with
// (its partner table uid), its title and its model.
public class UnitInfo
{
	public uint UserId, HP, MaxHp, StartHp, UnitId, EquipWeapon, TitleId, ModelId;
}
