using System.Collections;
using UnityEngine;

public partial class AllUIPanelGO : MonoBehaviour
{
    /// <summary>
    /// Runs as a coroutine with no exit condition, so it keeps looping until whatever started it
    /// stops it or the object is destroyed.
    /// </summary>
    public IEnumerator parseWarReportItem()
    {
        while (true)
        {
            var battleScene = battleSceneGO.GetComponent<BattleScene>();

            // Slot 1 is filled only while it is empty, so the prefab is created once and created
            // again only if the slot is cleared.
            if (battleScene.battleUnits[1] == null)
            {
                var answerOtherPagePk =
                    (GameObject) Instantiate(Resources.Load<GameObject>("MSG_RANKING_PAGE_SELF_POINT_HEADER"),
                        new Vector3(515f, 551f, 449f), Quaternion.identity);
                answerOtherPagePk.transform.parent = battleScene.panelBattle.transform;
                battleScene.battleUnits[1] = answerOtherPagePk.GetComponent<UnitInfoPanel>();
                answerOtherPagePk.transform.localScale = new Vector3(683f, 1610f, 1230f);
                // The new panel starts inactive, with its component disabled.
                answerOtherPagePk.SetActive(false);
                battleScene.battleUnits[1].enabled = false;
            }

            // This runs on every pass, not only when the slot was filled.
            Main.ShowWaitingPanel(7, string.Empty);

            // Yielding null resumes the loop on the next frame.
            yield return null;
        }
    }
}
