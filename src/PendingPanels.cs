using UnityEngine;

// The first commit's panels whose files are not in the build yet: declared here so that the start
// compiles and wires them. Each goes from this file when its family's files come into the build.
public partial class BattleScene : MonoBehaviour
{
	public UnitInfoPanel[] battleUnits = new UnitInfoPanel[1];
	public GameObject panelBattle;
}

public partial class PanelChangeName : MonoBehaviour
{
	public void LoadScene() { }
	public void Refresh() { }
	public void Show() { gameObject.SetActive(true); }
}

public partial class PanelCommission : MonoBehaviour
{
	public void StateCheck() { }
	public void CheckComplete(bool showPopup) { }
}

public partial class PanelCommissionSpeedUp : MonoBehaviour
{
}

public partial class PanelCopperPopUp : MonoBehaviour
{
}

public partial class PanelCopperShop : MonoBehaviour
{
}

public partial class PanelEnchant : MonoBehaviour
{
}

public partial class PanelFormationChange : MonoBehaviour
{
}

public partial class PanelFriendDetail : MonoBehaviour
{
}

public partial class PanelGuildWar : MonoBehaviour
{
}

public partial class PanelGuildWarMainPopup : MonoBehaviour
{
}

public partial class PanelGuildWarTownItem : MonoBehaviour
{
}

public partial class PanelIntensifyBreakThrough : MonoBehaviour
{
}

public partial class PanelIntensity : MonoBehaviour
{
}

public partial class PanelMainPartner : MonoBehaviour
{
}

public partial class PanelMarketPopUp : MonoBehaviour
{
}

public partial class PanelMenuCardList : MonoBehaviour
{
}

public partial class PanelPKResult : MonoBehaviour
{
}

public partial class PanelPKpredict : MonoBehaviour
{
}

public partial class PanelPartnerDetail : MonoBehaviour
{
}

public partial class PanelPreBattle : MonoBehaviour
{
}

public partial class PanelRankList : MonoBehaviour
{
}

public partial class PanelSortCard : MonoBehaviour
{
}

public partial class PanelTutorial : MonoBehaviour
{
	public void TutorialBeginning() { }
}
