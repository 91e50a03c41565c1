using UnityEngine;

// A unit of a battle as it plays: its record and attributes, its HP (now, at most and at the
// start), its place, its info panel (which is its view on the field), its nine shadow and weapon
// models, its skill gauge and its status effect.
public class BattleArmy
{
	public enum BattleAnimation
	{
		Idle,
		Attack,
		Walk
	}

	public UnitInfo unitInfo;
	public ArmyAttribute attr = new ArmyAttribute();
	public int leftHP, maxHP, startHP, x, y, baseX, baseY, skillCounter;
	public UnitInfoPanel panel;
	public BattleModelManager[] shadowModels = new BattleModelManager[9], weaponModels = new BattleModelManager[9];
	public GameObject stateGO;
	// How long the unit still shakes, and the animation it plays.
	public float shakeTime;
	public BattleAnimation animation;

	public int nowHP { get { return leftHP; } set { leftHP = value; } }
	public UnitInfoPanel armyView { get { return panel; } }

	// The unit's weapon models play the animation (at once when asked).
	public void PerformAction(BattleAnimation action, bool immediately)
	{
		animation = action;
		foreach (BattleModelManager model in weaponModels)
		{
			if (model != null)
			{
				model.Play((BattleModelManager.ActionState)action);
			}
		}
	}

	// After each action the unit's panel shows its HP, and the unit stands idle again.
	public void EachActionOver()
	{
		panel.SetHP(nowHP, maxHP);
		animation = BattleAnimation.Idle;
	}

	public void Shake(float time)
	{
		shakeTime = time;
	}

	// The models stand at the place given, facing the other side (the opponent's face left).
	public void SetModelPosition(int posX, int posY)
	{
		foreach (BattleModelManager model in shadowModels)
		{
			model.modelGameObject.transform.localPosition = new Vector3(posX, posY, 0f);
		}
		foreach (BattleModelManager model in weaponModels)
		{
			model.modelGameObject.transform.localPosition = new Vector3(posX, posY, 0f);
		}
	}

	public void SetModelRotation()
	{
		foreach (BattleModelManager model in weaponModels)
		{
			model.modelGameObject.transform.localScale = new Vector3(unitInfo.UnitId >= 9 ? -1f : 1f, 1f, 1f);
		}
	}
}
