/*
 * Holds one record's public data fields alongside an inventory atlas and a table of slot
 * descriptors keyed by uint index. The atlas is stored through a get/set pair and also read by an
 * adapter getter. Every descriptor lookup does the same guarded dictionary read and yields null
 * for an unknown index instead of throwing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class UI
{
    // A row of the UI master table (UIData).
    public double BonusRate;
    public string ButtonName;
    public long ButtonType;
    public byte BuyType;
    public string ChallengeRewardId;
    public byte ChallengeType;
    public byte ChapterRewardId;
    /// <summary>
    /// ConditionList and EffectList start as empty lists, so a new instance can be iterated or
    /// appended to without a null check.
    /// </summary>
    public List<uint> ConditionList = new List<uint>();
    public ushort ConfirmType;
    public string Detail;
    public List<ushort> EffectList = new List<ushort>();
    public bool Enabled;
    /// <summary>
    /// StartTime and EndTime stay at DateTime.MinValue until assigned.
    /// </summary>
    public DateTime EndTime;
    public double EventRate;
    public long Extension;
    public byte FrameIndex;
    public int FrameType;
    public string GuildHeader;
    public uint Id;
    public string Image;
    public ushort Kind;
    public short Limit;
    public byte LinkType;
    public sbyte MemberCount;
    public string Message;
    public string Name;
    public string PanelName;
    public float PlatformRate;
    public long PrefabIndex;
    public uint Priority;
    public int QuestId;
    public byte QuestionNo;
    public int Rank;
    public double RankingRate;
    public float Rate;
    public byte ResetPrice;
    public float Scale;
    public int Separator;
    public byte SkillMin;
    public int SortOrder;
    public DateTime StartTime;
    public ushort SubKind;
    public string SubName;
    public string Tag;
    public string Ticker;
    public ulong Time;
    public short TimeLeft;
    public string Title;
    public string Town;

    // The inventory atlas and slot descriptors.
    UIAtlas InventoryPanel_inventoryAtlas;
    /// <summary>
    /// Starts empty, so every lookup returns null until entries are added.
    /// </summary>
    Dictionary<uint, InventorySlotDescriptor> InventoryPanel_descriptors_inventory = new Dictionary<uint, InventorySlotDescriptor>();

    /// <summary>
    /// Returns null until InventoryPanel_SetInventoryAtlas has stored an atlas;
    /// InventoryAdapter_GetInventoryAtlas reads the same field.
    /// </summary>
    public UIAtlas InventoryPanel_GetInventoryAtlas() {
        return InventoryPanel_inventoryAtlas;
    }
    public void InventoryPanel_SetInventoryAtlas(UIAtlas newValue) {
        InventoryPanel_inventoryAtlas = newValue;
    }
    /// <summary>
    /// Checks ContainsKey before indexing because the indexer throws KeyNotFoundException on a
    /// missing key; for example, with only key 3 stored, index 5 returns null.
    /// </summary>
    public InventorySlotDescriptor InventoryAdapter_GetInventorySlotDescriptor(uint index) {
        if (InventoryPanel_descriptors_inventory.ContainsKey(index)) {
            return InventoryPanel_descriptors_inventory[index];
        }
        return null;
    }
    public UIAtlas InventoryAdapter_GetInventoryAtlas() {
        return InventoryPanel_inventoryAtlas;
    }
    /// <summary>
    /// Same lookup and null result as InventoryAdapter_GetInventorySlotDescriptor.
    /// </summary>
    public InventorySlotDescriptor InventoryAdapter_GetSlotDescriptor(uint index) {
        if (InventoryPanel_descriptors_inventory.ContainsKey(index)) {
            return InventoryPanel_descriptors_inventory[index];
        }
        return null;
    }
    /// <summary>
    /// Same lookup and null result as InventoryAdapter_GetInventorySlotDescriptor.
    /// </summary>
    public InventorySlotDescriptor InventoryAdapter_GetInventory(uint index) {
        if (InventoryPanel_descriptors_inventory.ContainsKey(index)) {
            return InventoryPanel_descriptors_inventory[index];
        }
        return null;
    }
    /// <summary>
    /// Same lookup and null result as InventoryAdapter_GetInventorySlotDescriptor.
    /// </summary>
    public InventorySlotDescriptor InventoryAdapter_GetDescriptor(uint index) {
        if (InventoryPanel_descriptors_inventory.ContainsKey(index)) {
            return InventoryPanel_descriptors_inventory[index];
        }
        return null;
    }
}
