using UnityEngine;

// A number floating over a battle unit: the damage (negative) or heal, and the weather's and the
// terrain's mark on it (1 stronger, 2 weaker).
public class hurtNumScript2 : MonoBehaviour
{
	public UILabel numLabel;
	public UISprite weatherMark, terrainMark;

	public static hurtNumScript2 InitMenu(GameObject parent, Vector3 pos)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefab/UI/hurtNum") as GameObject, Vector3.zero, Quaternion.identity);
		go.transform.parent = parent.transform;
		go.transform.localPosition = pos;
		go.transform.localScale = Vector3.one;
		return go.GetComponent<hurtNumScript2>();
	}

	public void SetHurtNum(int num)
	{
		numLabel.text = num.ToString();
		numLabel.color = num < 0 ? Color.red : Color.green;
	}

	public void SetSkillWeatherEffect(uint mark)
	{
		weatherMark.spriteName = "weather_" + mark;
		weatherMark.gameObject.SetActive(mark != 0);
	}

	public void SetSkillTerrainEffect(uint mark)
	{
		terrainMark.spriteName = "terrain_" + mark;
		terrainMark.gameObject.SetActive(mark != 0);
	}
}
