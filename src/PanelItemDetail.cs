using UnityEngine;

// The panel that UIManager wires as panelItemDetail; its scene object holds its widgets. It shows
// the item of a card tile, or an item's table record.
public class PanelItemDetail : MonoBehaviour
{
	public SingleCard card;
	public ItemCSVData itemCSV;

	public void SetData(SingleCard data) { card = data; }
	public void SetData(ItemCSVData data) { itemCSV = data; }
	public void initialize() { }
	public void ShowPanel() { gameObject.SetActive(true); }
	public void OpenPanel() { ShowPanel(); }
	// A guild war town item that the detail shows: the item, and its rank and stats.
	public ItemUse CopperShop;
	public uint itemId, rank, attack, defense, hp;
	public string skillInfo;

	public void InitPopupData(uint itemId, uint rank, uint attack, uint defense, uint hp, string skillInfo)
	{
		this.itemId = itemId;
		this.rank = rank;
		this.attack = attack;
		this.defense = defense;
		this.hp = hp;
		this.skillInfo = skillInfo;
	}
}
