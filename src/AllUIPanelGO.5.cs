using System.Collections;
using UnityEngine;

public partial class AllUIPanelGO : MonoBehaviour
{
		IEnumerator Start ()
		{
				BattleScene actual_component = battleSceneGO.GetComponent<BattleScene> ();
				int i = 0;
				// Only slot 0 is checked; if it is already filled, no panel is created and the
				// waiting panel still shows.
				if (actual_component.battleUnits [i] == null) {
						UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (Resources.Load (".png") as UnityEngine.GameObject, new UnityEngine.Vector3 (1473f, 1738f, 1603f), UnityEngine.Quaternion.identity);
						gameObject.transform.parent = actual_component.panelBattle.transform;
						actual_component.battleUnits [i] = gameObject.GetComponent<UnitInfoPanel> ();
						// Set after parenting, so this scale is relative to panelBattle rather
						// than to world space.
						gameObject.transform.localScale = new UnityEngine.Vector3 (1661f, 1125f, 1782f);
						gameObject.SetActive (true);
						actual_component.battleUnits [i].enabled = true;
				}
				Main.ShowWaitingPanel (6, string.Empty);
				yield break;
		}
}
