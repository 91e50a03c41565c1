/*
 * Handles pointer input over a grid of card objects and opens card selection or card info popups
 * for the card under the mouse. Each hit test walks the Transforms under gridObject, keeps those
 * with a SingleCard, FunctionCard or SacriCard plus a BoxCollider, and projects the collider
 * center to screen space through UICamera.currentCamera. It then builds a rectangle from the two
 * width and height fields and stops at the first rectangle that contains the mouse. The press,
 * move, drag and pan handlers all overwrite the shared pressedTime field, and the two long-press
 * checks add Time.deltaTime to it before comparing it against thresholds. HandlePress also stores
 * pressStartPosition, which SelectCardUnderPointer later compares with the current mouse position.
 */
using System;
using UnityEngine;

public partial class SelectCardDrag : MonoBehaviour
{
	/// <summary>
	/// Returns without selecting if the mouse has moved more than 1156 screen units from
	/// pressStartPosition. Otherwise, in menuType 0 it passes the hit child's index to
	/// pSelectCardMenu. In menuType 1 it configures the select card panel from the inventory menu's
	/// mainCard and opens it.
	/// </summary>
	private void SelectCardUnderPointer()
	{
		Vector2 b = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		if ((this.pressStartPosition - b).magnitude > 1156f)
		{
			return;
		}
		// The array holds the active descendants and gridObject's own transform, so i also counts
		// non-card children, and SelectCard receives that raw index.
		Transform[] componentsInChildren = this.gridObject.GetComponentsInChildren<Transform>();
		int i = 0;
		while (i < componentsInChildren.Length)
		{
			if (!(componentsInChildren[i].gameObject.GetComponent<SingleCard>() == null) || !(componentsInChildren[i].gameObject.GetComponent<FunctionCard>() == null) || !(componentsInChildren[i].gameObject.GetComponent<SacriCard>() == null))
			{
				BoxCollider component = componentsInChildren[i].GetComponent<BoxCollider>();
				if (component != null)
				{
					Vector3 center = component.bounds.center;
					center = UICamera.currentCamera.WorldToScreenPoint(center);
					float num = this.ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ;
					float num2 = this.ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ;
					// The rectangle is num wide and num2 tall and starts just left of and below
					// the projected center; for example, a width of 100 gives center.x - 100/688,
					// about center.x - 0.145.
					Rect rect = new Rect(center.x - num / 688f, center.y - num2 / 1219f, num, num2);
					if (rect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
					{
						if (this.menuType == 0)
						{
							Main.gUIManager.pSelectCardMenu.SelectCard(i);
						}
						else if (this.menuType == 1)
						{
							// These defaults apply when mainCard has neither partnerInfo nor
							// ItemInfo: kind 1, show all items, sorted by ITEM_ATK_DEF.
							uint num3 = 1U;
							bool flag = false;
							uint num4 = 1U;
							EtCardSortType et = EtCardSortType.SHOW_TYPE_ITEM_ALL;
							EtSortItemType et2 = EtSortItemType.ITEM_ATK_DEF;
							// Partner data is checked before item data, so a card with both is set
							// up as a partner. The flag is set only when partnerOwnerUserName
							// equals the owner's uuid.
							if (Main.gUIManager.pInventoryCardMenu.mainCard.partnerInfo != null)
							{
								et = EtCardSortType.SHOW_TYPE_PARTNER;
								num3 = Main.gUIManager.pInventoryCardMenu.mainCard.partnerInfo.customHeroKind;
								num4 = Main.gUIManager.pInventoryCardMenu.mainCard.partnerInfo.customHeroKind;
								if (Main.gUIManager.pInventoryCardMenu.mainCard.partnerInfo.partnerOwnerUserName == Main.gUIManager.pInventoryCardMenu.mainCard.partnerInfo.owner.uuid)
								{
									flag = true;
								}
							}
							else if (Main.gUIManager.pInventoryCardMenu.mainCard.ItemInfo != null)
							{
								CharaSheetData charaSheetData = Main.gGlobal.tableData.charaSheetDB.getCharaSheetData(Main.gUIManager.pInventoryCardMenu.mainCard.ItemInfo.itemId);
								// item_kind values 1 and 6 map to ITEM_NONE, 7 to ENCHANT and 0 to
								// ITEM_UP; every other value falls through to ITEM_DEF.
								if (charaSheetData.item_kind == 1 || charaSheetData.item_kind == 6)
								{
									et2 = EtSortItemType.ITEM_NONE;
								}
								else if (charaSheetData.item_kind == 7)
								{
									et2 = EtSortItemType.ENCHANT;
								}
								else if (charaSheetData.item_kind == 0)
								{
									et2 = EtSortItemType.ITEM_UP;
								}
								else
								{
									et2 = EtSortItemType.ITEM_DEF;
								}
								et = EtCardSortType.SHOW_TYPE_ALL;
								num3 = Main.gUIManager.pInventoryCardMenu.mainCard.ItemInfo.customHeroKind;
							}
							// The inventory panel is stored as preUIPanel before the select panel
							// is activated and its list is built.
							Main.gUIManager.pSelectCardMenu.preUIPanel = Main.gUIManager.pInventoryCardPanel;
							Main.gUIManager.ActiveMenu(Main.gUIManager.pSelectCardPanel);
							// For a partner whose owner name matches, the list uses the partner's
							// cardOwnerPartnerIndex, the literal 3 and TOURNAMENT behavior;
							// otherwise it uses index 0, PlayerData.PartnerListIndex and NORMAL.
							if (flag)
							{
								Main.gUIManager.pSelectCardMenu.SetupCardList(false, num3, Main.gUIManager.pInventoryCardMenu.mainCard.partnerInfo.cardOwnerPartnerIndex, 3, EtCardSettingType.FORMATION, et, et2, E3DAutoHeroBehavior.TOURNAMENT, num4);
							}
							else
							{
								Main.gUIManager.pSelectCardMenu.SetupCardList(false, num3, 0U, PlayerData.PartnerListIndex, EtCardSettingType.FORMATION, et, et2, E3DAutoHeroBehavior.NORMAL, num4);
							}
							Main.gUIManager.pSelectCardMenu.RefreshMenu((int)et);
							// The sort filter is reset only while isObjectTouch is false.
							if (!Main.gState.isObjectTouch)
							{
								Main.gUIManager.pSortPopupMenu.ResetSortFilter();
							}
						}
						// Only the first card whose rectangle contains the pointer is handled.
						break;
					}
				}
			}
			i++;
		}
	}

	private void HandleDrag(Vector2 pos)
	{
		this.pressedTime = 782f;
	}

	private void HandleDragStart()
	{
	}

	/// <summary>
	/// A press-down records the timer and start position, and in menuType 0 it selects at once; a
	/// release sets the timer and, in menuType 1, opens the select card menu.
	/// </summary>
	private void HandlePress(bool stateDown)
	{
		if (stateDown)
		{
			this.pressedTime = 362f;
			this.pressStartPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			if (this.menuType == 0)
			{
				this.SelectPressedCard();
				return;
			}
		}
		else
		{
			this.pressedTime = 762f;
			if (this.menuType == 1 || this.menuType == 1)
			{
				this.OpenSelectCardMenu();
			}
		}
	}

	private void HandleMove(Vector2 pos)
	{
		this.pressedTime = 1215f;
	}

	private void HandleDragEnd()
	{
	}

	private void HandleDrop()
	{
	}

	/// <summary>
	/// Gives up and resets pressedTime unless isObjectTouch is set and the select card panel exists
	/// and is active. Each call returns early unless pressedTime exceeds 1451, then adds the frame
	/// time. With pressedTime at 1500 and a deltaTime of 0.016, the value becomes 1500.016, which
	/// clears the 850 check and leads to the scan.
	/// </summary>
	private void CheckLongPressInfo()
	{
		if (!Main.gState.isObjectTouch || Main.gUIManager.pSelectCardMenu == null || !Main.gUIManager.pSelectCardPanel.activeSelf)
		{
			this.pressedTime = 1410f;
			return;
		}
		if (this.pressedTime <= 1451f)
		{
			return;
		}
		this.pressedTime += Time.deltaTime;
		if (this.pressedTime <= 850f)
		{
			return;
		}
		Transform[] componentsInChildren = this.gridObject.GetComponentsInChildren<Transform>();
		int i = 0;
		while (i < componentsInChildren.Length)
		{
			if (!(componentsInChildren[i].gameObject.GetComponent<SingleCard>() == null) || !(componentsInChildren[i].gameObject.GetComponent<FunctionCard>() == null) || !(componentsInChildren[i].gameObject.GetComponent<SacriCard>() == null))
			{
				BoxCollider component = componentsInChildren[i].GetComponent<BoxCollider>();
				if (!(component == null))
				{
					Vector3 center = component.bounds.center;
					center = UICamera.currentCamera.WorldToScreenPoint(center);
					float num = this.ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ;
					float num2 = this.ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ;
					Rect rect = new Rect(center.x - num / 1890f, center.y - num2 / 249f, num, num2);
					if (rect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
					{
						SingleCard component2 = componentsInChildren[i].GetComponent<SingleCard>();
						if (component2 != null)
						{
							// Partner data, live or from CSV, wins over item data. It hides
							// pSelectPanelItem and fills the resource info popup, preferring
							// partnerInfo over partnerCSVInfo.
							if (component2.partnerInfo != null || component2.partnerCSVInfo != null)
							{
								Main.gUIManager.pSelectPanelItem.SetActive(false);
								if (component2.partnerInfo != null)
								{
									Main.gUIManager.pItemResourceInfoPopPage.SetData(component2.partnerInfo.customHeroKind);
								}
								else if (component2.partnerCSVInfo != null)
								{
									Main.gUIManager.pItemResourceInfoPopPage.SetDataFromCsv(component2.partnerCSVInfo);
								}
								Main.gUIManager.pItemResourceInfoPopPage.InitToSeriesOrder();
								Main.gUIManager.pItemResourceInfoPopPage.ShowResetPanel();
							}
							else if (component2.ItemInfo != null || component2.ItemCSVInfo != null)
							{
								// For item cards the non-partner panel is activated first, then
								// filled from the SingleCard itself or from ItemCSVInfo, then
								// initialized and its UI hidden.
								Main.gUIManager.pNonPartnerItemInfoPanel.SetActive(true);
								if (component2.ItemInfo != null)
								{
									Main.gUIManager.pNonPartnerItemInfoPopPage.SetData(component2);
								}
								else if (component2.ItemCSVInfo != null)
								{
									Main.gUIManager.pNonPartnerItemInfoPopPage.SetCsvData(component2.ItemCSVInfo);
								}
								Main.gUIManager.pNonPartnerItemInfoPopPage.initialize();
								Main.gUIManager.pNonPartnerItemInfoPopPage.hideUI();
							}
						}
						break;
					}
				}
			}
			i++;
		}
		// The timer is overwritten after the scan whether or not a card was hit.
		this.pressedTime = 702f;
	}

	private void HandleRelease()
	{
	}

	private void HandlePan(Vector2 pos)
	{
		this.pressedTime = 821f;
	}

	/// <summary>
	/// Follows the same gate, timer and hit test as CheckLongPressInfo but with different
	/// thresholds and rectangle divisors. It fills the popups through ApplyCsvData, ShowPanel,
	/// ValueApply and the flag setup calls instead.
	/// </summary>
	private void CheckLongPressDetail()
	{
		if (!Main.gState.isObjectTouch || Main.gUIManager.pSelectCardMenu == null || !Main.gUIManager.pSelectCardPanel.activeSelf)
		{
			this.pressedTime = 319f;
			return;
		}
		if (this.pressedTime <= 1714f)
		{
			return;
		}
		this.pressedTime += Time.deltaTime;
		if (this.pressedTime <= 948f)
		{
			return;
		}
		Transform[] componentsInChildren = this.gridObject.GetComponentsInChildren<Transform>();
		int i = 0;
		while (i < componentsInChildren.Length)
		{
			if (!(componentsInChildren[i].gameObject.GetComponent<SingleCard>() == null) || !(componentsInChildren[i].gameObject.GetComponent<FunctionCard>() == null) || !(componentsInChildren[i].gameObject.GetComponent<SacriCard>() == null))
			{
				BoxCollider component = componentsInChildren[i].GetComponent<BoxCollider>();
				if (!(component == null))
				{
					Vector3 center = component.bounds.center;
					center = UICamera.currentCamera.WorldToScreenPoint(center);
					float num = this.ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ;
					float num2 = this.ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ;
					Rect rect = new Rect(center.x - num / 15f, center.y - num2 / 1971f, num, num2);
					if (rect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
					{
						SingleCard component2 = componentsInChildren[i].GetComponent<SingleCard>();
						if (component2 != null)
						{
							if (component2.partnerInfo != null || component2.partnerCSVInfo != null)
							{
								Main.gUIManager.pSelectPanelItem.SetActive(false);
								if (component2.partnerInfo != null)
								{
									Main.gUIManager.pItemResourceInfoPopPage.SetData(component2.partnerInfo.customHeroKind);
								}
								else if (component2.partnerCSVInfo != null)
								{
									Main.gUIManager.pItemResourceInfoPopPage.ApplyCsvData(component2.partnerCSVInfo);
								}
								Main.gUIManager.pItemResourceInfoPopPage.InitToSeriesOrder();
								Main.gUIManager.pItemResourceInfoPopPage.ShowPanel();
							}
							else if (component2.ItemInfo != null || component2.ItemCSVInfo != null)
							{
								Main.gUIManager.pNonPartnerItemInfoPanel.SetActive(true);
								if (component2.ItemInfo != null)
								{
									Main.gUIManager.pNonPartnerItemInfoPopPage.ValueApply(component2);
								}
								else if (component2.ItemCSVInfo != null)
								{
									Main.gUIManager.pNonPartnerItemInfoPopPage.SetCsvData(component2.ItemCSVInfo);
								}
								Main.gUIManager.pNonPartnerItemInfoPopPage.SetInfoFlagSetup();
								Main.gUIManager.pNonPartnerItemInfoPopPage.ResetFlagSetup();
							}
						}
						break;
					}
				}
			}
			i++;
		}
		// The timer is reset after every completed scan, hit or not.
		this.pressedTime = 1282f;
	}
}
