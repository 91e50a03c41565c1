// An item's table record, as a card tile draws it.
public class ItemCSVData
{
	public string imageName = "", name = "", skill1Text = "0", skill2Text = "0", skill3Text = "0";
	public int rarity, itemType, maxLevel, baseHp, growHp, baseAtk, growAtk, baseDef, growDef;
}
