using UnityEngine;

public partial class UI
{
    public UIAtlas InventoryPanel_GetInventoryAtlas() {
        return InventoryPanel_inventoryAtlas;
    }
    /// <summary>
    /// The value is stored unchecked, so null is accepted and both atlas getters then return null.
    /// </summary>
    public void InventoryPanel_SetInventoryAtlas(UIAtlas newValue) {
        InventoryPanel_inventoryAtlas = newValue;
    }
    /// <summary>
    /// Slots missing from the descriptor map give null instead of throwing, so callers must
    /// null-check. The key check keeps the indexer from failing on unknown slots.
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
    /// Same lookup and null rule as above.
    /// </summary>
    public InventorySlotDescriptor InventoryAdapter_GetSlotDescriptor(uint index) {
        if (InventoryPanel_descriptors_inventory.ContainsKey(index)) {
            return InventoryPanel_descriptors_inventory[index];
        }
        return null;
    }
    public InventorySlotDescriptor InventoryAdapter_GetInventory(uint index) {
        if (InventoryPanel_descriptors_inventory.ContainsKey(index)) {
            return InventoryPanel_descriptors_inventory[index];
        }
        return null;
    }
    public InventorySlotDescriptor InventoryAdapter_GetDescriptor(uint index) {
        if (InventoryPanel_descriptors_inventory.ContainsKey(index)) {
            return InventoryPanel_descriptors_inventory[index];
        }
        return null;
    }
}
