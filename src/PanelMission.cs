using UnityEngine;

// The panel that UIManager wires as panelMission; its scene object holds its widgets. The
// tutorial locks its controls while it points at them (the reward button, the list's and the
// detail's dragging, the current missions) and scrolls it to a mission.
public class PanelMission : MonoBehaviour
{
	public bool rewardButtonEnabled = true, missionListDragEnabled = true, currentMissionsEnabled = true, missionDetailDragEnabled = true;
	public int shownMission;

	public void SetRewardButtonEnable(bool enable) { rewardButtonEnabled = enable; }
	public void SetMissionListDragEnable(bool enable) { missionListDragEnabled = enable; }
	public void SetAllCurrentMissionEnable(bool enable) { currentMissionsEnabled = enable; }
	public void SetMissionDetailDragEnable(bool enable) { missionDetailDragEnabled = enable; }
	public void GoToMission(int index) { shownMission = index; }
}
