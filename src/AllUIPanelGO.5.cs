/*
 * Holds scene references to the game's UI panels and, at startup, makes sure the battle scene has
 * a unit panel in its first slot. Unity runs Start once as a coroutine. It fetches the BattleScene
 * component from battleSceneGO. If slot 0 of its battleUnits array is empty, it spawns a prefab
 * from Resources, hangs it under the battle panel and stores the prefab's UnitInfoPanel in that
 * slot. Whether or not a unit was spawned, it then calls Main.ShowWaitingPanel and finishes
 * without waiting a frame.
 */
using System.Collections;
using UnityEngine;

public partial class AllUIPanelGO : MonoBehaviour
{
		// The panel objects of the scene, read once by UIManager.InitPanels.
		public GameObject panelAllMainGO;
		public GameObject panelAllBattleGO;
		public GameObject panelAllPopGO;
		public GameObject panelFunctionGO;
		public GameObject panelBlockerGO;
		public GameObject panelHorseLightGO;
		public GameObject panelMainPartnerGO;
		public GameObject panelUpperInfoGO;
		public GameObject panelMainGO;
		public GameObject panelMissionGO;
		public GameObject panelPKListGO;
		public GameObject panelRankListGO;
		/// <summary>
		/// Start needs this object to carry a BattleScene component; without one GetComponent
		/// returns null and the first access to actual_component throws.
		/// </summary>
		public GameObject battleSceneGO;
		public GameObject PanelChangeNameGO;
		public GameObject panelMailListGO;
		public GameObject panelFriendListGO;
		public GameObject panelFriendDetailGO;
		public GameObject PanelFormationGO;
		public GameObject PanelFormationChangeGO;
		public GameObject PanelCardGO;
		public GameObject panelSortCardGO;
		public GameObject PanelMessageGO;
		public GameObject panelIntensityGO;
		public GameObject panelMarketGO;
		public GameObject panelGuildGO;
		public GameObject panelGuildCreateGO;
		public GameObject panelGuildIntroGO;
		public GameObject panelSystemSettingGO;
		public GameObject panelGuildJoinRequestPopGO;
		public GameObject panelGuildJoinRequestSendGO;
		public GameObject panelGuildModifyAnnoGO;
		public GameObject panelGuildModifyDescGO;
		public GameObject panelGuildListGO;
		public GameObject panelGuildTargetListGO;
		public GameObject panelGuildConfirmWarGO;
		public GameObject panelGuildSelectGuardListGO;
		public GameObject panelGuildBattleReportGO;
		public GameObject panelMarketPopUpGO;
		public GameObject panelCompositeGO;
		public GameObject panelPartnerDetailPopup;
		public GameObject panelItemDetailPopup;
		public GameObject panelNoFoodGO;
		public GameObject panelNoOrderGO;
		public GameObject panelStopWarGO;
		public GameObject panelSpecResetGO;
		public GameObject panelPKPredictGO;
		public GameObject panelPKResultGO;
		public GameObject panelMailContentGO;
		public GameObject panelNewMailGO;
		public GameObject panelDayLoginRewardGO;
		public GameObject panelCardListRewardGO;
		public GameObject panelBossListGO;
		public GameObject panelBossDetailGO;
		public GameObject panelBossHelpGO;
		public GameObject panelInstrustionGO;
		public GameObject panelBreakFormationGO;
		public GameObject panelDungeonGO;
		public GameObject panelDungeonRewardListGO;
		public GameObject panelDungeonPointAllocationGO;
		public GameObject panelCountryWarGO;
		public GameObject panelCountryWarBossDetailGO;
		public GameObject panelTutorialGO;
		public GameObject panelCollectionSortCardGO;
		public GameObject panelCopperShopGO;
		public GameObject panelTrainHouseGO;
		public GameObject panelTournamentGO;
		public GameObject panelTournamentPreMatchGO;
		public GameObject panelTournamentMainMatchGO;
		public GameObject panelTournamentBetGO;
		public GameObject panelTournamentTeamViewFormationGO;
		public GameObject panelDailyMissionGO;
		public GameObject panelDailyMissionButtonGO;
		public GameObject panelIntensifyBreakThroughGO;
		public GameObject panelTrainHouseShortenHourGO;
		public GameObject panelTrainHouseSpecialTrainingGO;
		public GameObject panelPreEnhanceGO;
		public GameObject panelEnchantGO;
		public GameObject panelWebViewGO;
		public GameObject panelPvPRankGO;
		public GameObject panelPvPRankUpGO;
		public GameObject panelPreBattleGO;
		public GameObject panelCommissionGO;
		public GameObject panelCommissionSpeedUpGO;
		public GameObject panelGuildWarGO;
		public GameObject panelGuildWarMainPopupGO;
		public GameObject panelGuildWarTownItemGO;
		public GameObject panelCopperPopUpGO;
		public GameObject panelSurveyGO;

		/// <summary>
		/// Declared as IEnumerator so Unity starts it as a coroutine, but it yields nothing before
		/// yield break, so all its work runs in the same frame as a plain Start would.
		/// </summary>
		IEnumerator Start ()
		{
				BattleScene actual_component = battleSceneGO.GetComponent<BattleScene> ();
				// Only index 0 is checked and filled; battleUnits must hold at least one element
				// or this access throws.
				int i = 0;
				if (actual_component.battleUnits [i] == null) {
						UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (Resources.Load (".png") as UnityEngine.GameObject, new UnityEngine.Vector3 (1473f, 1738f, 1603f), UnityEngine.Quaternion.identity);
						// Assigning parent keeps the world position, so the object stays at its
						// spawn point but now moves with the battle panel as its child.
						gameObject.transform.parent = actual_component.panelBattle.transform;
						actual_component.battleUnits [i] = gameObject.GetComponent<UnitInfoPanel> ();
						// Scale is set after parenting, so these values are relative to
						// panelBattle's transform rather than to the world.
						gameObject.transform.localScale = new UnityEngine.Vector3 (1661f, 1125f, 1782f);
						gameObject.SetActive (true);
						// The slot now holds the spawned component, so this enables the
						// UnitInfoPanel behaviour itself, which is separate from activating its
						// GameObject on the line above.
						actual_component.battleUnits [i].enabled = true;
				}
				// Runs on every Start, whether or not a unit was created above.
				Main.ShowWaitingPanel (6, string.Empty);
				yield break;
		}
}
