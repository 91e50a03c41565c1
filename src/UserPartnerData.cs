// A partner of the player's store (Main.gUserData.partnerDict), from the log-in reply; its
// stats follow its master record and level.
public class UserPartnerData : PartnerInfo
{
	public uint mstPartnerUid, characterId;
	public PartnerMst mst;
	public int lockState, favorite;

	// The names that the partner detail popup reads it by.
	public PartnerMst _partner { get { return mst; } }
	public int isLocked { get { return lockState; } }
	public int category { get { return armyType; } }
	public int curExp { get { return exp; } }

	public UserPartnerData(uint uid, PartnerMst mst, int level, int lockState, int favorite)
	{
		this.uid = uid;
		csvInfo = config = this.mst = mst;
		record = mst;
		mstPartnerUid = cardId = mst.uid;
		characterId = mst.characterId;
		this.level = level;
		this.lockState = lockState;
		this.favorite = favorite;
		levelCap = mst.maxLevel;
		armyType = mst.armyType;
		hp = (uint)(mst.baseHp + mst.growHp * (level - 1));
		atk = (uint)(mst.baseAtk + mst.growAtk * (level - 1));
		def = (uint)(mst.baseDef + mst.growDef * (level - 1));
	}
}
