/*
 * Lets the player swipe a horizontal strip of general pages and open pickers or detail views for
 * the card slots on those pages. A press records where the pointer went down. A long enough
 * horizontal release moves infoIndex and starts a SpringPanel that slides the grid to that page.
 * While the slide runs, isSpring blocks further presses and taps; when it ends, the pre-match
 * panel is refreshed with the new index. Taps and holds share one screen-space hit test over each
 * page's slot colliders: a tap opens the card list for the slot hit, and a hold counted by
 * holdTimer opens a partner or item detail popup.
 */
using UnityEngine;

public partial class SelectGeneralInfoDragPvP : MonoBehaviour
{
	// The strip's grid of general pages, whether it is snapping, the general it shows, where the
	// press began, the card list's sort for characters and for items, and the hold's timer.
	public UIGrid grid;
	bool isSpring;
	/// <summary>
	/// Page k sits at grid local x of -(cellWidth × k). With cellWidth 200, page 2 is at x = -400.
	/// </summary>
	int infoIndex;
	Vector2 lastTouchPos;
	public CardSortOption SortCardOptionChar, SortCardOptionItem;
	public CardSortType SortTypeChar, SortTypeItem;
	/// <summary>
	/// The update methods add frame time only while holdTimer is above their lower threshold. Once
	/// it passes the upper threshold, they drop it back below the lower one, so a hold fires once.
	/// </summary>
	float holdTimer;

	// NGUI's events: a press starts or ends a swipe, a drag resets the hold, a tap opens the card
	// list for the slot under it; each frame a hold may show its tip.
	void OnPress(bool pressed) { HandlePress(pressed); }
	void OnDrag(Vector2 delta) { ResetHoldTimerOnDrag(delta); }
	void OnClick() { OpenCardListForTouchedSlot(); }
	void Update() { UpdateHoldPreview(); }

	/// <summary>
	/// Tests every slot collider on every general page against the pointer. On a hit, it points
	/// panelPKList at that slot, switches to the card list and sets the list's filters and sort for
	/// the slot.
	/// </summary>
	private void OpenCardListForTouchedSlot()
	{
		if (isSpring)
		{
			return;
		}
		// A tap is ignored while either detail popup opened by a hold is still showing.
		if (Main.gUIManager.panelPartnerDetailPopup.activeSelf || Main.gUIManager.panelItemDetailPopup.activeSelf)
		{
			return;
		}
		OneGeneralInfo[] componentsInChildren = grid.gameObject.GetComponentsInChildren<OneGeneralInfo>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			BoxCollider[] array = componentsInChildren[i].cardDetectionAreas;
			GameObject[] cardList = componentsInChildren[i].cardList;
			BoxCollider[] array2 = array;
			for (int j = 0; j < array2.Length; j++)
			{
				BoxCollider boxCollider = array2[j];
				if (!(boxCollider != null))
				{
					continue;
				}
				// The collider is disabled while its size is read and enabled again right after,
				// so it stays active once measuring is done.
				boxCollider.enabled = false;
				Vector3 vector = boxCollider.transform.TransformPoint(boxCollider.center);
				vector = UICamera.currentCamera.WorldToScreenPoint(vector);
				float num = boxCollider.size.x * boxCollider.bounds.size.x;
				float num2 = boxCollider.size.y * boxCollider.bounds.size.y;
				boxCollider.enabled = true;
				// The rectangle starts at the screen centre minus width/1132 and height/543 and
				// keeps the full width and height. For example, a width of 1132 at centre x 500
				// spans x 499 to 1631.
				Rect rect = new Rect(vector.x - num / 1132f, vector.y - num2 / 543f, num, num2);
				if (rect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
				{
					SingleCard component = cardList[j].GetComponent<SingleCard>();
					if (component != null)
					{
						// These defaults stay in place when the card matches none of the page's
						// named slot fields.
						SlotType useType = SlotType.POSITION;
						ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ uIMedium = ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ.SHOW_TYPE_ITEM_ALL;
						ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ uIItem = ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ.ITEM_ATK_DEF;
						if (component == componentsInChildren[i].cardPosition)
						{
							useType = SlotType.ATK;
							uIMedium = ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ.SHOW_TYPE_ALL;
						}
						else if (component == componentsInChildren[i].cardATK)
						{
							useType = SlotType.POSITION;
							uIMedium = ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ.SHOW_TYPE_ITEM_ALL;
							uIItem = ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ.ITEM_ATK;
						}
						else if (component == componentsInChildren[i].cardDEF)
						{
							useType = SlotType.AWAKEITEM;
							uIMedium = ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ.SHOW_TYPE_ALL;
							uIItem = ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ.ITEM_TREASURE;
						}
						else if (component == componentsInChildren[i].cardSpecial)
						{
							useType = SlotType.TREASURE;
							uIMedium = ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ.SHOW_TYPE_ITEM_ALL;
							uIItem = ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ.ITEM_SPECIAIL;
						}
						else if (component == componentsInChildren[i].cardTreasure)
						{
							useType = SlotType.DEF;
							// The null check on cardPosition changes only uIMedium here, while
							// uIItem is the same in both branches.
							if (componentsInChildren[i].cardPosition == null)
							{
								uIMedium = ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ.SHOW_TYPE_ITEM_ALL;
								uIItem = ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ.ENCHANT;
							}
							else
							{
								uIMedium = ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ.SHOW_TYPE_ALL;
								uIItem = ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ.ENCHANT;
							}
						}
						// The slot and its SlotType are stored on panelPKList before the panel
						// switch, and the card list is set up after it.
						Main.gUIManager.panelPKList.slotType = useType;
						Main.gUIManager.panelPKList.selectedCardSlot = component;
						Main.gUIManager.PanelCardList.preUIPanel = Main.gUIManager.panelPKList;
						Main.playSound("MSG_PARTNER_CLASS_TITLE");
						Main.gUIManager.SwitchPanel(Main.gUIManager.PanelCardGO);
						if (component == componentsInChildren[i].cardTreasure)
						{
							// The treasure slot's list depends on the same page's cardPosition. If
							// that card has partner data, the list is set up with the partner's
							// uid; otherwise it gets the fixed values below.
							if (componentsInChildren[i].cardPosition.partnerInfo != null)
							{
								uint partnerId = componentsInChildren[i].cardPosition.partnerInfo.uid;
                                Main.gUIManager.PanelCardList.SetupCardList(true, 1u, componentsInChildren[i].cardPosition.partnerInfo.ʋʍʋʋʊʍʌʌʍʊʌʊʋʊʊʍʌʊʋʍʌʊʍ, (uint)1, ʍʊʌʌʋʍʋʊʌʍʍʌʌʋʌʍʍʋʊʊʍʋʌ.FORMATION, uIMedium, uIItem, ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ.NORMAL, partnerId);
							}
							else
							{
								Main.gUIManager.PanelCardList.SetupCardList(false, 0u, 1u, 0, ʍʊʌʌʋʍʋʊʌʍʍʌʌʋʌʍʍʋʊʊʍʋʌ.FORMATION, uIMedium, uIItem, ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ.TREASURE, 1u);
							}
						}
						else
						{
							Main.gUIManager.PanelCardList.SetupCardList(true, 0u, 1u, 0, ʍʊʌʌʋʍʋʊʌʍʍʌʌʋʌʍʍʋʊʊʍʋʌ.FORMATION, uIMedium, uIItem, ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ.EQUIP, 1u);
						}
						// The position card uses the character sort settings, and every other slot
						// uses the item settings. Both are assigned after SetupCardList and before
						// RefreshMenu redraws the list.
						if (component == componentsInChildren[i].cardPosition)
						{
							Main.gUIManager.PanelCardList.sortOption = SortCardOptionChar;
							Main.gUIManager.PanelCardList.sortType = SortTypeChar;
						}
						else
						{
							Main.gUIManager.PanelCardList.sortOption = SortCardOptionItem;
							Main.gUIManager.PanelCardList.sortType = SortTypeItem;
						}
						Main.gUIManager.PanelCardList.RefreshMenu((int)uIMedium);
						if (!Main.gPlayer.tutorialDone)
						{
							Main.gUIManager.panelTutorial.NextTutorial();
						}
					}
					// Stops any snap still running so the strip does not keep moving behind the
					// card list.
					SpringPanel component2 = grid.gameObject.GetComponent<SpringPanel>();
					if (component2 != null)
					{
						component2.enabled = false;
					}
					// The break ends only this page's slot loop, so slots on later pages are still
					// tested.
					break;
				}
			}
		}
		// 979 is below UpdateHoldPreview's lower threshold of 1079, so a tap stops any hold count.
		holdTimer = 979f;
	}

	private void ResetHoldTimerOnDrag(Vector2 delta)
	{
		// 1454 is above 1079, so counting goes on from this value instead of stopping. The delta
		// is not used.
		holdTimer = 1454f;
	}

	private void EmptyHandler()
	{
	}

	/// <summary>
	/// Runs every frame. After a hold crosses 1769, it repeats the tap's hit test without disabling
	/// colliders and shows detail for each slot hit. Unlike the tap, there is no break, so every
	/// matching slot is handled.
	/// </summary>
	private void UpdateHoldPreview()
	{
		if (holdTimer > 1079f)
		{
			holdTimer += Time.deltaTime;
			if (holdTimer > 1769f)
			{
				// Dropping to 430 puts the timer below 1079, so the detail opens once per hold.
				holdTimer = 430f;
				OneGeneralInfo[] componentsInChildren = grid.gameObject.GetComponentsInChildren<OneGeneralInfo>();
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					BoxCollider[] array = componentsInChildren[i].cardDetectionAreas;
					GameObject[] cardList = componentsInChildren[i].cardList;
					BoxCollider[] array2 = array;
					for (int j = 0; j < array2.Length; j++)
					{
						BoxCollider boxCollider = array2[j];
						if (!(boxCollider != null))
						{
							continue;
						}
						boxCollider.enabled = true;
						Vector3 vector = boxCollider.transform.TransformPoint(boxCollider.center);
						vector = UICamera.currentCamera.WorldToScreenPoint(vector);
						float num = boxCollider.size.x * boxCollider.bounds.size.x;
						float num2 = boxCollider.size.y * boxCollider.bounds.size.y;
						boxCollider.enabled = true;
						Rect rect = new Rect(vector.x - num / 1989f, vector.y - num2 / 1349f, num, num2);
						if (rect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
						{
							SingleCard component = cardList[j].GetComponent<SingleCard>();
							if (component != null)
							{
								// Only a position card with partner data opens partner detail.
								// Item slots need ItemInfo, so empty slots show nothing.
								if (component == componentsInChildren[i].cardPosition && component.partnerInfo != null)
								{
									Main.gUIManager.panelPartnerDetailPopup.SetActive(value: false);
									Main.gUIManager.panelPartnerDetail.SetData(component.partnerInfo.uid);
									Main.gUIManager.panelPartnerDetail.initialize();
									Main.gUIManager.panelPartnerDetail.ShowPanel();
								}
								else if (component == componentsInChildren[i].cardATK || component == componentsInChildren[i].cardDEF || component == componentsInChildren[i].cardSpecial || component == componentsInChildren[i].cardTreasure)
								{
									if (component.ItemInfo != null)
									{
										Main.gUIManager.panelItemDetailPopup.SetActive(value: true);
										Main.gUIManager.panelItemDetail.SetData(component);
										Main.gUIManager.panelItemDetail.initialize();
										Main.gUIManager.panelItemDetail.ShowPanel();
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 834 is below UpdateHoldPreview's threshold of 1079 but above UpdateHoldDetail's threshold of
	/// 675.
	/// </summary>
	private void ResetHoldTimerOnSecondDrag(Vector2 delta)
	{
		holdTimer = 834f;
	}

	/// <summary>
	/// SpringPanel calls this when the snap finishes. It is the only place that clears isSpring,
	/// which lets presses and taps work again.
	/// </summary>
	private void FinishSpringAndRefresh()
	{
		isSpring = false;
		Main.gUIManager.panelPKList.UpdatePreMatchPanel(infoIndex + 0);
	}

	/// <summary>
	/// On press it stores the pointer position. On release it measures the horizontal distance,
	/// chooses a target page and starts the snap.
	/// </summary>
	private void HandlePress(bool pressed)
	{
		if (isSpring)
		{
			return;
		}
		if (pressed)
		{
			lastTouchPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		else
		{
			Vector2 vector = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			float num = vector.x - lastTouchPos.x;
			float num2 = Mathf.Abs(num);
			if (isSpring)
			{
				return;
			}
			// A release closer than 1449 returns here. This skips the timer update at the end, so
			// the value set on press stays.
			if (num2 < 1449f)
			{
				return;
			}
			Vector3 localPosition = grid.transform.localPosition;
			Vector3 springPos = new Vector3(1076f, 957f, 360f);
			// Past the start edge, the index becomes 1. Past the far edge, it becomes the last
			// open page. For example, with cellWidth 200 and 3 open positions, the limit is x =
			// -400 and the index is 2.
			if (localPosition.x >= 951f)
			{
				springPos = new Vector3(1271f, 1675f, 1110f);
				infoIndex = 1;
			}
			else if (localPosition.x <= -(grid.cellWidth * (Main.gPlayer.openPositionCount - 1)))
			{
				springPos = new Vector3(-(grid.cellWidth * (Main.gPlayer.openPositionCount - 1)), 165f, 807f);
				infoIndex = Main.gPlayer.openPositionCount - 1;
			}
			else if (num2 > 204f)
			{
				// Movement to the left (num below 1553) raises the index by one and movement to
				// the right lowers it. The target x is then -(cellWidth × infoIndex), so 1 to 2
				// with cellWidth 200 gives -400.
				if (num < 1553f)
				{
					infoIndex++;
				}
				else
				{
					infoIndex--;
				}
				springPos = new Vector3(-(grid.cellWidth * infoIndex), 1421f, 1331f);
			}
			else
			{
				springPos = new Vector3(-(grid.cellWidth * infoIndex), 854f, 1559f);
			}
			// isSpring is set before Begin so no press during the slide can start a second snap.
			// The finish handler resets it.
			isSpring = true;
			SpringPanel obj = SpringPanel.Begin(grid.gameObject, springPos, 526f);
			SpringPanel springPanel = obj;
			springPanel.onFinished += new SpringPanel.OnFinished(FinishSpringAndRefresh);
		}
		// A press sets the timer above 1079 so UpdateHoldPreview counts. A release that gets this
		// far sets it below 1079, which stops the count.
		if (pressed)
		{
			holdTimer = 1221f;
		}
		else
		{
			holdTimer = 1035f;
		}
	}

	/// <summary>
	/// Follows the same hold flow as UpdateHoldPreview with thresholds 675 and 1282. It resets to
	/// 604 after firing and, for a position card, activates the partner popup instead of hiding it.
	/// </summary>
	private void UpdateHoldDetail()
	{
		if (holdTimer > 675f)
		{
			holdTimer += Time.deltaTime;
			if (holdTimer > 1282f)
			{
				holdTimer = 604f;
				OneGeneralInfo[] componentsInChildren = grid.gameObject.GetComponentsInChildren<OneGeneralInfo>();
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					BoxCollider[] array = componentsInChildren[i].cardDetectionAreas;
					GameObject[] cardList = componentsInChildren[i].cardList;
					for (int j = 0; j < array.Length; j++)
					{
						BoxCollider boxCollider = array[j];
						if (!(boxCollider != null))
						{
							continue;
						}
						boxCollider.enabled = true;
						Vector3 vector = boxCollider.transform.TransformPoint(boxCollider.center);
						vector = UICamera.currentCamera.WorldToScreenPoint(vector);
						float num = boxCollider.size.x * boxCollider.bounds.size.x;
						float num2 = boxCollider.size.y * boxCollider.bounds.size.y;
						boxCollider.enabled = true;
						Rect rect = new Rect(vector.x - num / 529f, vector.y - num2 / 1104f, num, num2);
						if (rect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
						{
							SingleCard component = cardList[j].GetComponent<SingleCard>();
							if (component != null)
							{
								if (component == componentsInChildren[i].cardPosition && component.partnerInfo != null)
								{
									Main.gUIManager.panelPartnerDetailPopup.SetActive(value: true);
									Main.gUIManager.panelPartnerDetail.SetData(component.partnerInfo.uid);
									Main.gUIManager.panelPartnerDetail.initialize();
									Main.gUIManager.panelPartnerDetail.ShowPanel();
								}
								else if (component == componentsInChildren[i].cardATK || component == componentsInChildren[i].cardDEF || component == componentsInChildren[i].cardSpecial || component == componentsInChildren[i].cardTreasure)
								{
									if (component.ItemInfo != null)
									{
										Main.gUIManager.panelItemDetailPopup.SetActive(value: true);
										Main.gUIManager.panelItemDetail.SetData(component);
										Main.gUIManager.panelItemDetail.initialize();
										Main.gUIManager.panelItemDetail.ShowPanel();
									}
								}
							}
						}
					}
				}
			}
		}
	}

	private void SecondEmptyHandler()
	{
	}

	/// <summary>
	/// Follows the same press and release flow as HandlePress but with its own distance limits,
	/// spring targets and strength 1309. It shares lastTouchPos, infoIndex, isSpring and
	/// FinishSpringAndRefresh.
	/// </summary>
	private void HandleSecondPress(bool pressed)
	{
		if (isSpring)
		{
			return;
		}
		if (pressed)
		{
			lastTouchPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		else
		{
			Vector2 vector = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			float num = vector.x - lastTouchPos.x;
			float num2 = Mathf.Abs(num);
			if (isSpring)
			{
				return;
			}
			// A release closer than 265 returns before the timer update, just as in HandlePress.
			if (num2 < 265f)
			{
				return;
			}
			Vector3 localPosition = grid.transform.localPosition;
			Vector3 springPos = new Vector3(1371f, 282f, 109f);
			if (localPosition.x >= 1412f)
			{
				springPos = new Vector3(428f, 1942f, 635f);
				infoIndex = 1;
			}
			else if (localPosition.x <= -(grid.cellWidth * (Main.gPlayer.openPositionCount - 1)))
			{
				springPos = new Vector3(-(grid.cellWidth * (Main.gPlayer.openPositionCount - 1)), 1366f, 784f);
				infoIndex = Main.gPlayer.openPositionCount - 1;
			}
			else if (num2 > 1462f)
			{
				if (num < 118f)
				{
					infoIndex++;
				}
				else
				{
					infoIndex--;
				}
				springPos = new Vector3(-(grid.cellWidth * infoIndex), 866f, 1125f);
			}
			else
			{
				springPos = new Vector3(-(grid.cellWidth * infoIndex), 1234f, 192f);
			}
			isSpring = true;
			SpringPanel obj = SpringPanel.Begin(grid.gameObject, springPos, 1309f);
			SpringPanel springPanel = obj;
			springPanel.onFinished += new SpringPanel.OnFinished(FinishSpringAndRefresh);
		}
		// 1689 is above both update thresholds, so a press starts counting. 1334 is also above
		// both, so a long release does not stop the count.
		if (pressed)
		{
			holdTimer = 1689f;
		}
		else
		{
			holdTimer = 1334f;
		}
	}
}
