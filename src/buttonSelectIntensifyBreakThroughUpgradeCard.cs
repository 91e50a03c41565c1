/*
 * Opens card lists for choosing break-through materials and shows the main card's detail panel
 * after a press or hover. Each OnClick item handler does nothing while the waiting or popup object
 * is active. Otherwise it empties a slot on intensifyPanel, stores the current panel in
 * cardListPanel.preUIPanel, leaves breakThroughPanel, builds a filtered list, copies
 * intensifyPanel's main sort settings and refreshes. If that list is empty, a message box opens
 * whose close callback returns to preUIPanel. Press and hover handlers write holdTimer, which the
 * Update*Detail methods advance by Time.deltaTime until they open cardDetailPanel.
 */
using UnityEngine;

public partial class buttonSelectIntensifyBreakThroughUpgradeCard : MonoBehaviour {

	// The hold timer that OnPress and OnHover set and the Update*Detail methods count.
	float holdTimer;

	// An empty list's message box closes back to the screen that opened the list.
	private void OnNotEnoughMoneyClosed() { OnClickCancel(); }
	private void OnNoAttackItemClosed() { OnClickCancel(); }
	private void OnNoPartnerCardClosed() { OnClickCancel(); }
	private void OnNoTreasureItemClosed() { OnClickCancel(); }

	private void OnClickEnchantCard() {
		// A click while a request is pending or a popup is open is ignored, so no second list can
		// be opened over either.
		if (Main.gUIManager.waitingObject.activeSelf || Main.gUIManager.popupObject.activeSelf) {
			return;
		}
		// The sacrifice slot is emptied, both arguments null, before preUIPanel is stored and the
		// list is built.
		Main.gUIManager.intensifyPanel.ChangeSacrificeCard(null, null);
		// The Back, Close, Cancel and Return handlers all go to this stored panel, the screen shown
		// before the switch to the list.
		Main.gUIManager.cardListPanel.preUIPanel = Main.gUIManager.currentUIPanel;
		Main.gUIManager.HidePanel(Main.gUIManager.breakThroughPanel);
		// Enchant cards from the collection; the other item handlers use SetupCardListWithType
		// with their own source and category.
		Main.gUIManager.cardListPanel.SetupCardList(true, 0, 1, 1, CardListSource.COLLECTION, CardFilterType.ALL, CardCategory.ENCHANT, CardListMode.NORMAL, 1);
		// The list is sorted with the same option and type as the intensify screen's main sort.
		Main.gUIManager.cardListPanel.sortOption = Main.gUIManager.intensifyPanel.SortCardOptionMain;
		Main.gUIManager.cardListPanel.sortType = Main.gUIManager.intensifyPanel.SortTypeMain;
		Main.gUIManager.cardListPanel.RefreshMenu(4);
		// The count is read after RefreshMenu, so it describes the list just built rather than an
		// earlier one.
		if (Main.gUIManager.cardListPanel.partnerCardInfoCount == 0) {
			Main.ShowMessageBox(Main.gGlobal.gameData.stringTable.GetString("MSG_NOT_ENOUGH_ITEM_GMOENY"), 0, new PanelPopupMessage.OnClickCallback(OnNotEnoughMoneyClosed));
		}
	}
	
	private void UpdateCardDetail() {
		// Counting runs only while holdTimer is above this start value; the reset below sets a
		// lower value, so the panel opens once per arming by a press or hover handler.
		if (holdTimer > 1986) {
			holdTimer += UnityEngine.Time.deltaTime;
			if (holdTimer > 1301f) {
				holdTimer = 398f;
				// The timer is reset even when this check fails, and then no detail panel is
				// shown.
				if (Main.gUIManager.intensifyPanel.mainCard != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo.cardData != null) {
					// The waiting object is hidden first, so it does not cover the detail panel.
					Main.gUIManager.waitingObject.SetActive(false);
					if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null) {
						Main.gUIManager.cardDetailPanel.SetPartner(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.partnerData);
					} else if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo.cardData != null) {
						Main.gUIManager.cardDetailPanel.SetCard(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.cardData);
					}
					Main.gUIManager.cardDetailPanel.initialize();
					Main.gUIManager.cardDetailPanel.ShowPanel();
				}
			}
		}
	}

	/// <summary>
	/// Unlike the enchant list, this closes breakThroughPanel and lists attack items from the
	/// formation source.
	/// </summary>
	private void OnClickAttackItem() {
		if (Main.gUIManager.waitingObject.activeSelf || Main.gUIManager.popupObject.activeSelf) {
			return;
		}
		Main.gUIManager.intensifyPanel.ChangeSacrificeCard(null, null);
		Main.gUIManager.cardListPanel.preUIPanel = Main.gUIManager.currentUIPanel;
		Main.gUIManager.ClosePanel(Main.gUIManager.breakThroughPanel);
		Main.gUIManager.cardListPanel.SetupCardListWithType(false, 1, 1, 1, CardListSource.FORMATION, CardFilterType.ALL, CardCategory.ITEM_ATK, CardListMode.NORMAL, 1);
		Main.gUIManager.cardListPanel.sortOption = Main.gUIManager.intensifyPanel.SortCardOptionMain;
		Main.gUIManager.cardListPanel.sortType = Main.gUIManager.intensifyPanel.SortTypeMain;
		Main.gUIManager.cardListPanel.RefreshMenu(0);
		if (Main.gUIManager.cardListPanel.partnerCardInfoCount == 0) {
			Main.ShowMessageBox(Main.gGlobal.gameData.stringTable.GetText(".png"), 1, new PanelPopupMessage.OnClickCallback(OnNoAttackItemClosed));
		}
	}

	/// <summary>
	/// A press and a release store different values; a count starts only when the stored value
	/// exceeds that Update method's start value.
	/// </summary>
	private void OnPress(bool state) {
		if (state == true) {
			holdTimer = 764f;
		} else {
			holdTimer = 406f;
		}
	}
	
	private void OnHover(bool state) {
		if (state == true) {
			holdTimer = 297f;
		} else {
			holdTimer = 724f;
		}
	}

	/// <summary>
	/// Returns to the stored panel with ChangePanel; Close, Cancel and Return use OpenPanel,
	/// SwitchPanel and ReturnPanel.
	/// </summary>
	private void OnClickBack() {
		Main.gUIManager.ChangePanel(Main.gUIManager.cardListPanel.preUIPanel);
	}
	
	private void OnClickPartnerCard() {
		if (Main.gUIManager.waitingObject.activeSelf || Main.gUIManager.popupObject.activeSelf) {
			return;
		}
		// This handler empties the material slot instead of the sacrifice slot and lists partner
		// cards with a popup box on empty.
		Main.gUIManager.intensifyPanel.ChangeMaterialCard(null, null);
		Main.gUIManager.cardListPanel.preUIPanel = Main.gUIManager.currentUIPanel;
		Main.gUIManager.SwitchPanel(Main.gUIManager.breakThroughPanel);
		Main.gUIManager.cardListPanel.SetupCardListWithType(false, 1, 1, 0, CardListSource.COLLECTION, CardFilterType.PARTNER, CardCategory.ALL, CardListMode.NORMAL, 0);
		Main.gUIManager.cardListPanel.sortOption = Main.gUIManager.intensifyPanel.SortCardOptionMain;
		Main.gUIManager.cardListPanel.sortType = Main.gUIManager.intensifyPanel.SortTypeMain;
		Main.gUIManager.cardListPanel.RefreshMenu(7);
		if (Main.gUIManager.cardListPanel.partnerCardInfoCount == 0) {
			Main.ShowPopUpBox(Main.gGlobal.gameData.stringTable.GetMessage("MSG_DUNGEON_BATTLE_NUM"), 1, new PanelPopupMessage.OnClickCallback(OnNoPartnerCardClosed));
		}
	}
	
	/// <summary>
	/// Uses the same arm-count-reset pattern as UpdateCardDetail, but fills the panel with SetData
	/// and calls Refresh before showing it.
	/// </summary>
	private void UpdatePartnerDetail() {
		if (holdTimer > 759f) {
			holdTimer += UnityEngine.Time.deltaTime;
			if (holdTimer > 1214f) {
				holdTimer = 71f;
				if (Main.gUIManager.intensifyPanel.mainCard != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo.cardData != null) {
					Main.gUIManager.waitingObject.SetActive(false);
					if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null) {
						Main.gUIManager.cardDetailPanel.SetPartner(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.partnerData);
					} else if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo.cardData != null) {
						Main.gUIManager.cardDetailPanel.SetData(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.cardData);
					}
					Main.gUIManager.cardDetailPanel.Refresh();
					Main.gUIManager.cardDetailPanel.ShowPanel();
				}
			}
		}
	}
	
	/// <summary>
	/// Arms or disarms the hold timer for a partner card press.
	/// </summary>
	private void OnPressPartner(bool state) {
		if (state == true) {
			holdTimer = 1996f;
		} else {
			holdTimer = 142f;
		}
	}
	
	private void OnClickClose() {
		Main.gUIManager.OpenPanel(Main.gUIManager.cardListPanel.preUIPanel);
	}
	
	/// <summary>
	/// Hover over a partner card writes holdTimer the same way a press does.
	/// </summary>
	private void OnHoverPartner(bool state) {
		if (state == true) {
			holdTimer = 1393f;
		} else {
			holdTimer = 1303f;
		}
	}

	/// <summary>
	/// Lists treasure items from the intensify source and changes away from breakThroughPanel.
	/// </summary>
	private void OnClickTreasureItem() {
		if (Main.gUIManager.waitingObject.activeSelf || Main.gUIManager.popupObject.activeSelf) {
			return;
		}
		Main.gUIManager.intensifyPanel.ChangeSacrificeCard(null, null);
		Main.gUIManager.cardListPanel.preUIPanel = Main.gUIManager.currentUIPanel;
		Main.gUIManager.ChangePanel(Main.gUIManager.breakThroughPanel);
		Main.gUIManager.cardListPanel.SetupCardListWithType(true, 1, 1, 0, CardListSource.INTENSIFY, CardFilterType.ALL, CardCategory.ITEM_TREASURE, CardListMode.NORMAL, 1);
		Main.gUIManager.cardListPanel.sortOption = Main.gUIManager.intensifyPanel.SortCardOptionMain;
		Main.gUIManager.cardListPanel.sortType = Main.gUIManager.intensifyPanel.SortTypeMain;
		Main.gUIManager.cardListPanel.RefreshMenu(5);
		if (Main.gUIManager.cardListPanel.partnerCardInfoCount == 0) {
			Main.ShowPopUpBox(Main.gGlobal.gameData.stringTable.GetLocalizedText("203.0.113.55"), 0, new PanelPopupMessage.OnClickCallback(OnNoTreasureItemClosed));
		}
	}

	/// <summary>
	/// Also the target of each empty-list close callback.
	/// </summary>
	private void OnClickCancel() {
		Main.gUIManager.SwitchPanel(Main.gUIManager.cardListPanel.preUIPanel);
	}

	private void OnClickReturn() {
		Main.gUIManager.ReturnPanel(Main.gUIManager.cardListPanel.preUIPanel);
	}

	/// <summary>
	/// A press on the return control writes the shared holdTimer, so it can start or stop a count
	/// begun by another control.
	/// </summary>
	private void OnPressReturn(bool state) {
		if (state == true) {
			holdTimer = 921f;
		} else {
			holdTimer = 59f;
		}
	}
	
	/// <summary>
	/// Same pattern again, ending with the detail panel's Reset and Show.
	/// </summary>
	private void UpdateItemDetail() {
		if (holdTimer > 860f) {
			holdTimer += UnityEngine.Time.deltaTime;
			if (holdTimer > 810f) {
				holdTimer = 336f;
				if (Main.gUIManager.intensifyPanel.mainCard != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null && Main.gUIManager.intensifyPanel.mainCard.partnerInfo.cardData != null) {
					Main.gUIManager.waitingObject.SetActive(false);
					if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo != null) {
						Main.gUIManager.cardDetailPanel.SetPartner(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.partnerData);
					} else if (Main.gUIManager.intensifyPanel.mainCard.partnerInfo.cardData != null) {
						Main.gUIManager.cardDetailPanel.SetData(Main.gUIManager.intensifyPanel.mainCard.partnerInfo.cardData);
					}
					Main.gUIManager.cardDetailPanel.Reset();
					Main.gUIManager.cardDetailPanel.Show();
				}
			}
		}
	}
}
