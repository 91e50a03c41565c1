using UnityEngine;

// The info panel of one battle unit, which is also its view on the field: its name, picture, HP,
// equipment slots, frame, its nine shadow and weapon models and the object that holds its effects.
public class UnitInfoPanel : MonoBehaviour
{
	public GameObject ownPanelGO, battleEffect;
	public UILabel nameLabel, hpLabel;
	public UITexture rolePic;
	public UISlider hpSlider;
	public UISprite Avatar_base;
	public UISprite[] Item_Enchant = new UISprite[3], Item_Base = new UISprite[3];
	public GameObject[] shadowModelGO = new GameObject[9], armsModelGO = new GameObject[9];
	public UISprite[] shadowModel = new UISprite[9], armsModel = new UISprite[9];

	public void ShowAppear()
	{
		gameObject.SetActive(true);
	}

	public void SetHP(int hp, int maxHP)
	{
		hpLabel.text = hp + "/" + maxHP;
		hpSlider.sliderValue = maxHP == 0 ? 0f : (float)hp / maxHP;
	}
}
