// The description of one inventory slot, as UI looks it up by index.
public class InventorySlotDescriptor
{
}
