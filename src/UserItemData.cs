/*
 * Makes an owned item from its master row, keeping the row and computing its stats for the given
 * level.
 */
global using EquipmentWrapper = UserItemData;
// An item of the player's store (Main.gUserData.itemDict), from the log-in reply.
public class UserItemData : global::OwnedItem
{
	public uint mstItemUid, equippedPartnerUid;
	public int favorite;

	public UserItemData(uint uid, CollectItemMst mst, int level, uint equippedPartnerUid, int favorite)
	{
		this.uid = uid;
		mstItemUid = mst.itemUid;
		itemCSVInfo = config = mst;
		this.level = level;
		this.equippedPartnerUid = equippedPartnerUid;
		this.favorite = favorite;
		// Each stat grows by one grow step per level above 1: baseHp 100 and growHp 5 at level 4
		// give 100 + 5*3 = 115.
		hp = (uint)(mst.baseHp + mst.growHp * (level - 1));
		atk = (uint)(mst.baseAtk + mst.growAtk * (level - 1));
		def = (uint)(mst.baseDef + mst.growDef * (level - 1));
	}
}
