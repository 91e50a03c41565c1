using UnityEngine;

// The panel that UIManager wires as panelItemDetail; its scene object holds its widgets. It shows
// the item of a card tile, or an item's table record.
public class PanelItemDetail : MonoBehaviour
{
	public SingleCard card;
	public ItemCSVData itemCSV;

	public void SetData(SingleCard data) { card = data; }
	public void SetData(ItemCSVData data) { itemCSV = data; }
	public void ʋʋʋʌʍʌʋʍʍʊʋʍʋʋʌʊʌʊʋʋʊʍʍ(SingleCard data) { SetData(data); }
	public void ʋʊʋʌʌʍʊʌʌʍʊʋʌʌʊʊʍʋʍʋʌʍʋ(ItemCSVData data) { SetData(data); }
	public void initialize() { }
	public void ʌʍʌʋʍʌʍʊʋʌʌʋʍʋʌʍʋʋʊʌʋʌʊ() { initialize(); }
	public void ShowPanel() { gameObject.SetActive(true); }
	public void ʊʌʍʋʋʊʍʌʊʋʍʊʍʊʋʌʌʊʍʋʍʊʍ() { ShowPanel(); }
	public void ʍʋʊʌʌʍʍʌʍʋʍʌʋʌʊʍʍʋʊʌʋʍʍ() { ShowPanel(); }
}
