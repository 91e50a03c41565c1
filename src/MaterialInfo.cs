// An item of the player's as the enhance screen's material check reads it.
public class MaterialInfo
{
	public global::OwnedItem ThisMaterial;
}
