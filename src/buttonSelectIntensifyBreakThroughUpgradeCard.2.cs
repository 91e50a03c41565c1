/*
 * Drives the intensify screen's card slots and its skill description popup. Each select handler
 * does nothing while the loading indicator or popup blocker is up. Otherwise it clears one slot on
 * the intensify panel and opens the card select panel set up for that slot, using the intensify
 * panel's main sort settings. When the resulting list is empty it shows a popup. The update
 * methods share holdTimer as a gated timer: each runs only while holdTimer is above its own floor,
 * adds frame time, and once past its ceiling writes back a lower value, then fills and opens the
 * skill description panel from the main card's partner info. ResetTimer seeds holdTimer for them.
 */
using UnityEngine;

public partial class buttonSelectIntensifyBreakThroughUpgradeCard : MonoBehaviour
{
	/// <summary>
	/// Does nothing while holdTimer is at or below 1286, so a caller arms it by raising holdTimer
	/// above that. For example, starting from 1300 it fires after about 24 seconds of accumulated
	/// frame time.
	/// </summary>
	private void UpdatePassiveDescription()
	{
		if (holdTimer > 1286f)
		{
			holdTimer += Time.deltaTime;
			if (holdTimer > 1324f)
			{
				// Writing 871, below the 1286 floor, stops further accumulation, so the panel
				// opens once for each arming.
				holdTimer = 871f;
				// The panel opens only when the main card has partner info with an evolve ID;
				// otherwise the timer is still used up and nothing is shown.
				if (Main.gUIManager.intensifyPanel.mainCard != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID != null)
				{
					// Hides the loading indicator before filling the panel; the loading variant
					// below turns it on instead.
					Main.gUIManager.loadingIndicator.SetActive(false);
					if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null)
					{
						Main.gUIManager.skillDescriptionPanel.SetData(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.passiveInfoID);
					}
					else if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID != null)
					{
						Main.gUIManager.skillDescriptionPanel.setDataEvolve(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID);
					}
					Main.gUIManager.skillDescriptionPanel.updateLabelPassive();
					Main.gUIManager.skillDescriptionPanel.OpenPanel();
				}
			}
		}
	}

	private void OnSelectMaterialCard()
	{
		// Ignores the tap while the UI is busy, so the slot is not cleared during loading or under
		// a popup.
		if (Main.gUIManager.loadingIndicator.activeSelf || Main.gUIManager.popupBlocker.activeSelf)
		{
			return;
		}
		// Empties the material slot before choosing, so the list opens with no current selection.
		Main.gUIManager.intensifyPanel.ChangeMaterialCard(null, null);
		Main.gUIManager.ChangePanel(Main.gUIManager.cardSelectPanel);
		Main.gUIManager.cardSelectMenu.SetupCardSelect(true, 0u, 1u, 1, itemType.COMMISSION, itemKindClaim.SHOW_TYPE_INTENSIFY, itemKind.ITEM_SPEC, sortPriority.TOURNAMENT, 0u);
		// The sort option and type are copied after setup and before RefreshMenu, so the refreshed
		// list uses them.
		Main.gUIManager.cardSelectMenu.sortOption = Main.gUIManager.intensifyPanel.SortCardOptionMain;
		Main.gUIManager.cardSelectMenu.sortType = Main.gUIManager.intensifyPanel.SortTypeMain;
		Main.gUIManager.cardSelectMenu.RefreshMenu(0);
		// Stores the panel that is current after the switch as the return target.
		Main.gUIManager.cardSelectMenu.preUIPanel = Main.gUIManager.currentUIPanel;
		// The select panel stays open even when the list is empty; the popup callback handles what
		// follows.
		if (Main.gUIManager.cardSelectMenu.partnerCardInfoCount == 0)
		{
			Main.ShowPopUpBox(Main.gGlobal.resourceManager.textTable.getText("MSG_COPPER_PAGE_TREASURE_TAG_HEADER"), 0, new PanelPopupMessage.PopupCallback(OnMaterialCardPopupClosed));
		}
	}

	/// <summary>
	/// Seeds holdTimer: true gives 576 and false gives 1415. 1415 is above
	/// UpdatePassiveDescription's 1324 ceiling, so that method's next call fires at once. 576 is
	/// above the 359 and 511 floors of the evolve updates.
	/// </summary>
	private void ResetTimer(bool initialize)
	{
		if (initialize)
		{
			holdTimer = 576f;
		}
		else
		{
			holdTimer = 1415f;
		}
	}

	/// <summary>
	/// Follows the same gate-and-fire pattern with a 1199 floor and a 1265 ceiling, then resets to
	/// 344. It turns the loading indicator on and uses ShowPanel instead of OpenPanel.
	/// </summary>
	private void UpdatePassiveDescriptionLoading()
	{
		if (holdTimer > 1199f)
		{
			holdTimer += Time.deltaTime;
			if (holdTimer > 1265f)
			{
				holdTimer = 344f;
				if (Main.gUIManager.intensifyPanel.mainCard != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID != null)
				{
					Main.gUIManager.loadingIndicator.SetActive(true);
					if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null)
					{
						Main.gUIManager.skillDescriptionPanel.SetData(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.passiveInfoID);
					}
					else if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID != null)
					{
						Main.gUIManager.skillDescriptionPanel.setDataEvolve(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID);
					}
					Main.gUIManager.skillDescriptionPanel.updateLabelPassive();
					Main.gUIManager.skillDescriptionPanel.ShowPanel();
				}
			}
		}
	}

	/// <summary>
	/// The sacrifice slot uses OpenPanel instead of ChangePanel and different list settings. When
	/// the list is empty it shows a message box rather than a popup box.
	/// </summary>
	private void OnSelectSacrificeCard()
	{
		if (Main.gUIManager.loadingIndicator.activeSelf || Main.gUIManager.popupBlocker.activeSelf)
		{
			return;
		}
		Main.gUIManager.intensifyPanel.ChangeSacrificeCard(null, null);
		Main.gUIManager.OpenPanel(Main.gUIManager.cardSelectPanel);
		Main.gUIManager.cardSelectMenu.SetupCardSelect(false, 0u, 0u, 0, itemType.ENCHANT, itemKindClaim.SHOW_TYPE_ITEM_ALL, itemKind.ITEM_NONE, sortPriority.NORMAL, 1u);
		Main.gUIManager.cardSelectMenu.sortOption = Main.gUIManager.intensifyPanel.SortCardOptionMain;
		Main.gUIManager.cardSelectMenu.sortType = Main.gUIManager.intensifyPanel.SortTypeMain;
		Main.gUIManager.cardSelectMenu.RefreshMenu(0);
		Main.gUIManager.cardSelectMenu.preUIPanel = Main.gUIManager.currentUIPanel;
		if (Main.gUIManager.cardSelectMenu.partnerCardInfoCount == 0)
		{
			Main.ShowMessageBox(Main.gGlobal.resourceManager.textTable.getMessage("MSG_REGISTER_MESSAGE_2"), 1, new PanelPopupMessage.PopupCallback(OnSacrificeCardPopupClosed));
		}
	}

	/// <summary>
	/// The break-through slot uses ShowPanel and SetupCardList, and refreshes with 2 instead of 0.
	/// </summary>
	private void OnSelectBreakThroughCard()
	{
		if (Main.gUIManager.loadingIndicator.activeSelf || Main.gUIManager.popupBlocker.activeSelf)
		{
			return;
		}
		Main.gUIManager.intensifyPanel.ChangeBreakThroughCard(null, null);
		Main.gUIManager.ShowPanel(Main.gUIManager.cardSelectPanel);
		Main.gUIManager.cardSelectMenu.SetupCardList(false, 0u, 1u, 1, itemType.ENCHANT, itemKindClaim.SHOW_TYPE_BREAKTHROUGH, itemKind.ITEM_SPEC, sortPriority.TOURNAMENT, 1u);
		Main.gUIManager.cardSelectMenu.sortOption = Main.gUIManager.intensifyPanel.SortCardOptionMain;
		Main.gUIManager.cardSelectMenu.sortType = Main.gUIManager.intensifyPanel.SortTypeMain;
		Main.gUIManager.cardSelectMenu.RefreshMenu(2);
		Main.gUIManager.cardSelectMenu.preUIPanel = Main.gUIManager.currentUIPanel;
		if (Main.gUIManager.cardSelectMenu.partnerCardInfoCount == 0)
		{
			Main.ShowPopUpBox(Main.gGlobal.resourceManager.textTable.getText("Char_TalkLoseWar"), 0, new PanelPopupMessage.PopupCallback(OnBreakThroughCardPopupClosed));
		}
	}

	/// <summary>
	/// The skill slot uses OpenPanel and SetupCardList with its own item filters, and shows its
	/// empty-list popup with mode 1.
	/// </summary>
	private void OnSelectSkillCard()
	{
		if (Main.gUIManager.loadingIndicator.activeSelf || Main.gUIManager.popupBlocker.activeSelf)
		{
			return;
		}
		Main.gUIManager.intensifyPanel.ChangeSkillCard(null, null);
		Main.gUIManager.OpenPanel(Main.gUIManager.cardSelectPanel);
		Main.gUIManager.cardSelectMenu.SetupCardList(false, 0u, 1u, 0, itemType.FORMATION, itemKindClaim.SHOW_TYPE_INTENSIFY, itemKind.ENCHANT, sortPriority.NORMAL, 0u);
		Main.gUIManager.cardSelectMenu.sortOption = Main.gUIManager.intensifyPanel.SortCardOptionMain;
		Main.gUIManager.cardSelectMenu.sortType = Main.gUIManager.intensifyPanel.SortTypeMain;
		Main.gUIManager.cardSelectMenu.RefreshMenu(0);
		Main.gUIManager.cardSelectMenu.preUIPanel = Main.gUIManager.currentUIPanel;
		if (Main.gUIManager.cardSelectMenu.partnerCardInfoCount == 0)
		{
			Main.ShowPopUpBox(Main.gGlobal.resourceManager.textTable.getText("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_UNBIASED"), 1, new PanelPopupMessage.PopupCallback(OnSkillCardPopupClosed));
		}
	}

	/// <summary>
	/// The 143 ceiling is below the 359 floor, so once the gate opens, the first added frame time
	/// passes the ceiling. Starting from 576, one call fires and resets holdTimer to 359, which
	/// fails the strict &gt; test and closes the gate.
	/// </summary>
	private void UpdateEvolveDescription()
	{
		if (holdTimer > 359f)
		{
			holdTimer += Time.deltaTime;
			if (holdTimer > 143f)
			{
				holdTimer = 359f;
				if (Main.gUIManager.intensifyPanel.mainCard != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID != null)
				{
					Main.gUIManager.loadingIndicator.SetActive(false);
					if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null)
					{
						// Uses SetDataPassive rather than the SetData called by the other update
						// methods.
						Main.gUIManager.skillDescriptionPanel.SetDataPassive(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.passiveInfoID);
					}
					else if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID != null)
					{
						Main.gUIManager.skillDescriptionPanel.setDataEvolveInfo(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID);
					}
					Main.gUIManager.skillDescriptionPanel.updateLabelPassive();
					Main.gUIManager.skillDescriptionPanel.OpenPanel();
				}
			}
		}
	}

	/// <summary>
	/// The floor is 511 and the ceiling 1586. Starting from ResetTimer(true)'s 576, it needs about
	/// 1010 seconds of frame time before it fires.
	/// </summary>
	private void UpdateEvolveDescriptionInit()
	{
		if (holdTimer > 511f)
		{
			holdTimer += Time.deltaTime;
			if (holdTimer > 1586f)
			{
				holdTimer = 511f;
				if (Main.gUIManager.intensifyPanel.mainCard != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID != null)
				{
					Main.gUIManager.loadingIndicator.SetActive(false);
					if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null)
					{
						Main.gUIManager.skillDescriptionPanel.SetData(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.passiveInfoID);
					}
					else if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID != null)
					{
						Main.gUIManager.skillDescriptionPanel.setEvolveInfo(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.evolveParpetualInfoID);
					}
					// Calls initialize on the description panel before opening it, where the other
					// update methods call updateLabelPassive.
					Main.gUIManager.skillDescriptionPanel.initialize();
					Main.gUIManager.skillDescriptionPanel.OpenPanel();
				}
			}
		}
	}
}
