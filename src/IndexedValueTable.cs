/// <summary>
/// Reads every row of a table file into a dictionary keyed by each row's Id column, then answers
/// lookups by that Id. GetDefaultValue returns one stored column, and GetValue picks one of ten
/// stored columns by an index from 0 to 9. Load must run before the lookups are useful; until then
/// every query returns 0.
/// </summary>
public class IndexedValueTable {
    /// <summary>
    /// Filled only by Load, and Load never clears it.
    /// </summary>
    private System.Collections.Generic.Dictionary<ushort, IndexedValueRecord> records = new System.Collections.Generic.Dictionary<ushort, IndexedValueRecord>();
    public void Load(string path) {
        TableLoader loader = new TableLoader();
        TableReader reader = loader.Open(path);
        // The loop reads one row per pass until the reader reports the end, so an empty table
        // leaves the dictionary unchanged.
        reader.MoveFirst();
        while (!reader.IsEnd()) {
            IndexedValueRecord record = new IndexedValueRecord();
            reader.ReadUShort("MSG_ENHACE_FAIL_SACRI_CARD_NULL", out record.Id);
            reader.ReadByte("item_Description", out record.DefaultValue);
            reader.ReadByte("[-]", out record.Value0);
            reader.ReadByte("RTP/charImg/", out record.Value1);
            reader.ReadUShort("MSG_GUILD_ONE_BATTLE_REPORT_HEADER_2", out record.Value2);
            reader.ReadUShort("shopItem040", out record.Value3);
            reader.ReadUShort("skill_hp", out record.Value4);
            reader.ReadField("MSG_TOURNAMENT_BET_LESS_THAN_BET_BASIC", out record.Value5);
            reader.ReadByte("BattleScene/avatar/AvatarAtlas", out record.Value6);
            reader.ReadField("file://", out record.Value7);
            reader.ReadField("MSG_PARTNER_FORCE_TITLE", out record.Value8);
            reader.ReadUShort("MSG_BUTTON_CONFIRM", out record.Value9);
            // Dictionary.Add throws on a repeated Id, which stops the load and keeps the rows
            // already added.
            records.Add(record.Id, record);
            // Advancing last keeps each pass reading the fields of exactly one row.
            reader.MoveNext();
        }
    }
    /// <summary>
    /// Returns 0 for an unknown Id, so a missing record looks the same as a stored 0.
    /// </summary>
    public ushort GetDefaultValue(ushort id) {
        if (records.ContainsKey(id)) {
            return records[id].DefaultValue;
        }
        return 0;
    }
    /// <summary>
    /// The index picks a column, so GetValue(id, 9) returns Value9 and GetValue(id, 0) returns
    /// Value0.
    /// </summary>
    public ushort GetValue(ushort id, ushort index) {
        ushort slot = index;
        switch (slot) {
        case 9:
            if (records.ContainsKey(id)) {
                return records[id].Value9;
            }
            break;
        case 8:
            if (records.ContainsKey(id)) {
                return records[id].Value8;
            }
            break;
        case 7:
            if (records.ContainsKey(id)) {
                return records[id].Value7;
            }
            break;
        case 6:
            if (records.ContainsKey(id)) {
                return records[id].Value6;
            }
            break;
        case 5:
            if (records.ContainsKey(id)) {
                return records[id].Value5;
            }
            break;
        case 4:
            if (records.ContainsKey(id)) {
                return records[id].Value4;
            }
            break;
        case 3:
            if (records.ContainsKey(id)) {
                return records[id].Value3;
            }
            break;
        case 2:
            if (records.ContainsKey(id)) {
                return records[id].Value2;
            }
            break;
        case 1:
            if (records.ContainsKey(id)) {
                return records[id].Value1;
            }
            break;
        case 0:
            if (records.ContainsKey(id)) {
                return records[id].Value0;
            }
            break;
        default:
            break;
        }
        // Reached when the Id is unknown or the index is above 9, for example GetValue(id, 10).
        return 0;
    }
}
