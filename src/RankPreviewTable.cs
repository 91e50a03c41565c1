global using ShowUserInfo = HeadIconData;
using System.Collections.Generic;

// The ranking categories that the rankings panel cycles through (Tables/RankPreview): the
// header, the value's category, the request type, the own value's kind and the rank id.
public class RankPreviewInfo
{
	public string strRankName = "";
	public byte idRankName, ranktype, rankId;
	public uint tableId;
}

public class RankPreviewTable
{
	List<RankPreviewInfo> ranks = new List<RankPreviewInfo>();

	public void Load(string table)
	{
		ranks = MasterData.Rows<RankPreviewInfo>(table);
	}

	public RankPreviewInfo GetSPreviewInfo(int index) { return ranks[index]; }
	public int GetTotal() { return ranks.Count; }

	// The other names that the panel reads the table by.
	public RankPreviewInfo GetRankData(int index) { return GetSPreviewInfo(index); }
	public RankPreviewInfo GetRankDataAt(int index) { return GetSPreviewInfo(index); }
	public RankPreviewInfo FindRankData(int index) { return GetSPreviewInfo(index); }
	public RankPreviewInfo GetRankItem(int index) { return GetSPreviewInfo(index); }
	public int GetRanksCount() { return GetTotal(); }
}

// The head icons (Tables/HeadIcon): each id's ranking picture.
public class HeadIconData
{
	public uint uid;
	public string rankImg = "";
	public string imageName { get { return rankImg; } }
}

public class HeadIconDB
{
	Dictionary<uint, HeadIconData> icons = new Dictionary<uint, HeadIconData>();

	public void Load(string table) { icons = MasterData.Keyed<uint, HeadIconData>(table, i => i.uid); }
	public HeadIconData GetHeadIconData(uint uid) { return icons.GetValueOrDefault(uid); }
	// The prediction's portraits of the player and of its opponent.
	public HeadIconData getShowUserInfo(uint uid) { return GetHeadIconData(uid); }
	public HeadIconData getShowEnemyInfo(uint uid) { return GetHeadIconData(uid); }
}

// Which popup a ranking category's row opens on a click and on a double click (Tables/RankPopup).
public class RankPopup
{
	public byte category, popupType, popupSubType;
}

public class PopupEmpeedArray
{
	Dictionary<byte, RankPopup> popups = new Dictionary<byte, RankPopup>();

	public void Load(string table) { popups = MasterData.Keyed<byte, RankPopup>(table, p => p.category); }

	public byte GetPopupType(byte category) { return popups[category].popupType; }
	public byte GetPopupSubType(byte category) { return popups[category].popupSubType; }
}

// The pictures of the players that the rankings show, as the ranking replies give them.
public class UserPeerInfo
{
	public string thumbnailImageUrl = "";
}

public class PeerInfoArray
{
	public Dictionary<uint, UserPeerInfo> peers = new Dictionary<uint, UserPeerInfo>();

	public UserPeerInfo GetPeerInfo(uint uid) { return peers.GetValueOrDefault(uid); }
}
