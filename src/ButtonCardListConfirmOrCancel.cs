/*
 * Handles the confirm and cancel buttons of the card list (Main.gUIManager.uICardList). On
 * confirm, it hands the list's current or ticked selection back to whichever panel opened the list
 * (preUIPanel). It also copies the list's sortOption and sortType into that panel, so that panel's
 * own list keeps the same order, and then reopens it through a panel-specific open call. The
 * list's displayType decides which sort slot or which setter receives the data, and showCheck
 * selects batch (ticked) mode. Cancel only reopens the previous panel.
 */
using UnityEngine;

public partial class ButtonCardListConfirmOrCancel : MonoBehaviour 
{
	/// <summary>
	/// Chooses the path taken in OnClick: true hands the selection back, false reopens the previous
	/// panel with nothing changed; as a public field it is set per button instance.
	/// </summary>
	public	bool isConfirm;
	
	/// <summary>
	/// The target panel is found by comparing preUIPanel against panel references on gUIManager; if
	/// it matches none of them, confirm changes nothing and no panel is reopened.
	/// </summary>
	private void OnClick()
	{
		
		if (isConfirm)
		{
			// With no previous panel recorded, confirm does nothing and the list stays open.
			if (Main.gUIManager.uICardList.preUIPanel != null)
			{
				/// <summary>
				/// 返回的界面是卡牌合成界面
				/// </summary>
				if (Main.gUIManager.uICardList.preUIPanel == Main.gUIManager.cardCompose)
				{
					Transform tempItem = Main.gUIManager.uICardList.GetCurrentSelected();
					// Returning here skips the reopen call, so the user stays on the list when
					// nothing is selected.
					if(tempItem == null)return;
					SingleCard singleBag = tempItem.GetComponent<SingleCard>();

					Main.gUIManager.uICardCompose.CardSelectedAdd(singleBag);

					// Example: displayType 4 or 8 writes the Char sort pair on the compose drag
					// list, and 0 or 1 writes the Item pair; any other value copies no sort state.
					if (Main.gUIManager.uICardList.displayType == 4 || Main.gUIManager.uICardList.displayType == 8)
					{

						Main.gUIManager.uICardCompose.drag.SortCardOptionChar = Main.gUIManager.uICardList.sortOption;
						Main.gUIManager.uICardCompose.drag.SortTypeChar = Main.gUIManager.uICardList.sortType;
					}
					else if (Main.gUIManager.uICardList.displayType == 0 || Main.gUIManager.uICardList.displayType == 1)
					{
						Main.gUIManager.uICardCompose.drag.SortCardOptionItem = Main.gUIManager.uICardList.sortOption;
						Main.gUIManager.uICardCompose.drag.SortTypeItem = Main.gUIManager.uICardList.sortType;
					}
					// The compose panel is reopened with NGUITools_OpenPanel, while the other
					// branches use their own open methods.
					Main.gUIManager.NGUITools_OpenPanel(Main.gUIManager.uICardList.preUIPanel);
				}

				/// <summary>
				/// 返回的界面是主角卡牌装配界面
				/// </summary>
				else if (Main.gUIManager.uICardList.preUIPanel == Main.gUIManager.cardEquip)
				{

					/// <summary>
					/// 批量操作
					/// </summary>
					if( Main.gUIManager.uICardList.showCheck )
					{
						// In batch mode, displayType 8 or 2 passes the ticked partners as
						// ChangePartner's first argument with null as the second; the equipment
						// path passes null first and the ticked equipment second to SetMainEquip.
						if (Main.gUIManager.uICardList.displayType == 8 || Main.gUIManager.uICardList.displayType == 2)
						{
							Main.gUIManager.uICardEquip.ChangePartner(Main.gUIManager.uICardList.GetCurrentSelectedTickedPartner(), null);
						}
						else if (Main.gUIManager.uICardList.displayType == 1 || Main.gUIManager.uICardList.displayType == 1)
						{
							Main.gUIManager.uICardEquip.SetMainEquip(null, Main.gUIManager.uICardList.GetCurrentSelectedTickedEquip());
						}

						// The stage guide is notified only when gWorld.isNewStart is false.
						if (!Main.gWorld.isNewStart)
							Main.gUIManager.uIStageGuide.OnEquipPartnerChecked();
					}
					else
					{
                        Transform selected = Main.gUIManager.uICardList.GetCurrentSelected();
                        // Returning here skips OpenEquipPanel, so the list stays open when nothing
                        // is selected.
                        if (selected == null) return;
                        SingleCard singleBag = selected.GetComponent<SingleCard>();
						// A selected item without a SingleCard component applies no card, but
						// OpenEquipPanel below still reopens the equip panel.
						if (singleBag != null)
						{

                            Main.gUIManager.uICardEquip.CardSelectedMain(singleBag);
							Main.gUIManager.uICardEquip.SortCardOptionMain = Main.gUIManager.uICardList.sortOption;
							Main.gUIManager.uICardEquip.SortTypeMain = Main.gUIManager.uICardList.sortType;

							if (!Main.gWorld.isNewStart)
								Main.gUIManager.uIStageGuide.OnEquipMainChecked();
						}
					}
					// Runs after both the batch and the single-selection paths.
					Main.gUIManager.OpenEquipPanel(Main.gUIManager.uICardList.preUIPanel);
				}

				/// <summary>
				/// 返回的界面是副将替换卡牌装配界面
				/// </summary>
				else if (Main.gUIManager.uICardList.preUIPanel == Main.gUIManager.partnerReplace)
				{
					/// <summary>
					/// 批量操作
					/// </summary>
					if(Main.gUIManager.uICardList.showCheck )
					{
						// Example: displayType 7 or 2 sends the ticked cards as sacrifices; 1 or 5
						// sends the ticked equipment through SetSacrificeEquip with a null first
						// argument.
						if (Main.gUIManager.uICardList.displayType == 7 || Main.gUIManager.uICardList.displayType == 2)
						{
							Main.gUIManager.uIPartnerReplace.ChangeSacrificeCard(Main.gUIManager.uICardList.GetCurrentSelectedTicked(), null);
						}
						else if (Main.gUIManager.uICardList.displayType == 1 || Main.gUIManager.uICardList.displayType == 5)
						{
							Main.gUIManager.uIPartnerReplace.SetSacrificeEquip(null, Main.gUIManager.uICardList.GetCurrentSelectedTickedEquip());
						}

						if (!Main.gWorld.isNewStart)
							Main.gUIManager.uIStageGuide.OnReplaceSacrificeChecked();
					}
					else
					{
                        Transform selected = Main.gUIManager.uICardList.GetCurrentSelected();
                        if (selected == null) return;
                        SingleCard singleBag = selected.GetComponent<SingleCard>();
						if (singleBag != null)
						{

							Main.gUIManager.uIPartnerReplace.CardSelectedMain(singleBag);
							Main.gUIManager.uIPartnerReplace.SortCardOptionMain = Main.gUIManager.uICardList.sortOption;
							Main.gUIManager.uIPartnerReplace.SortTypeMain = Main.gUIManager.uICardList.sortType;

							if (!Main.gWorld.isNewStart)
								Main.gUIManager.uIStageGuide.OnReplaceMainChecked();
						}
					}
					Main.gUIManager.OpenReplacePanel(Main.gUIManager.uICardList.preUIPanel);
				}
				/// <summary>
				/// 返回的界面是卡牌强化界面
				/// </summary>
				else if (Main.gUIManager.uICardList.preUIPanel == Main.gUIManager.cardUpgrade)
				{
					// The selection is handed back and the panel reopened only when more than one
					// item is ticked; with zero or one ticked, confirm leaves the list open and
					// changes nothing.
					if (Main.gUIManager.uICardList.GetTickedItems().Count > 1)
					{
						Main.gUIManager.uICardUpgrade.CardMainSelectedSet(Main.gUIManager.uICardList.GetCurrentSelectedTicked());
						Main.gUIManager.uICardUpgrade.SortCardOption = Main.gUIManager.uICardList.sortOption;
						Main.gUIManager.uICardUpgrade.SortType = Main.gUIManager.uICardList.sortType;
						Main.gUIManager.NormalOpenPanel(Main.gUIManager.uICardList.preUIPanel);
					}
				}
				/// <summary>
				/// 返回的界面是卡牌进化界面
				/// </summary>
				else if (Main.gUIManager.uICardList.preUIPanel == Main.gUIManager.cardEvolve)
				{
					Transform tempItem = Main.gUIManager.uICardList.GetCurrentSelected();
					if(tempItem == null)return;
					SingleCard singleBag = tempItem.GetComponent<SingleCard>();
					// The sort state is copied only when a card was applied, yet BackOpenPanel
					// reopens the evolve panel either way.
					if (singleBag != null)
					{

						Main.gUIManager.uICardEvolve.CardSelected(singleBag);
						Main.gUIManager.uICardEvolve.SortCardOption = Main.gUIManager.uICardList.sortOption;
						Main.gUIManager.uICardEvolve.SortType = Main.gUIManager.uICardList.sortType;
					}
					Main.gUIManager.BackOpenPanel(Main.gUIManager.uICardList.preUIPanel);
				}
				/// <summary>
				/// 返回的界面是宠物喂食界面
				/// </summary>
				else if (Main.gUIManager.uICardList.preUIPanel == Main.gUIManager.pet)
				{
					Transform tempItem = Main.gUIManager.uICardList.GetCurrentSelected();
					if(tempItem == null)return;
					// When petFeedReplace is null, the pet panel is reopened with no partner
					// change.
					if (Main.gUIManager.petFeedReplace != null)
					{
						SingleCard singleBag = tempItem.GetComponent<SingleCard>();
						if (singleBag != null)
						{
							// The replace target is identified by the partner's uniqueId together
							// with its templateId, both read from partnerInfo.
							Main.gUIManager.petFeedReplace.SetPartner(singleBag.partnerInfo.uniqueId, singleBag.partnerInfo.templateId);
							Main.gUIManager.petFeedReplace.SortCardOption = Main.gUIManager.uICardList.sortOption;
							Main.gUIManager.petFeedReplace.SortType = Main.gUIManager.uICardList.sortType;
						}
					}
					Main.gUIManager.BackOpenPanel(Main.gUIManager.uICardList.preUIPanel);
				}
				
				// This check stands apart from the chain above and runs after it. Here the sort
				// state goes to uIPartnerFateList.drag, not to uIPartnerFate: displayType 3 or 5
				// fills the Char pair, and 1 or 8 fills the Item pair.
				if (Main.gUIManager.uICardList.preUIPanel == Main.gUIManager.partnerFate)
				{
					Transform tempItem = Main.gUIManager.uICardList.GetCurrentSelected();
					if(tempItem == null)return;
					SingleCard singleBag = tempItem.GetComponent<SingleCard>();
					Main.gUIManager.uIPartnerFate.CardSelected(singleBag);
					if (Main.gUIManager.uICardList.displayType == 3 || Main.gUIManager.uICardList.displayType == 5)
					{

						Main.gUIManager.uIPartnerFateList.drag.SortCardOptionChar = Main.gUIManager.uICardList.sortOption;
						Main.gUIManager.uIPartnerFateList.drag.SortTypeChar = Main.gUIManager.uICardList.sortType;
					}
					else if (Main.gUIManager.uICardList.displayType == 1 || Main.gUIManager.uICardList.displayType == 8)
					{
						Main.gUIManager.uIPartnerFateList.drag.SortCardOptionItem = Main.gUIManager.uICardList.sortOption;
						Main.gUIManager.uIPartnerFateList.drag.SortTypeItem = Main.gUIManager.uICardList.sortType;
					}
					Main.gUIManager.OpenFatePanel(Main.gUIManager.uICardList.preUIPanel);
				}
				
				else if (Main.gUIManager.uICardList.preUIPanel == Main.gUIManager.partnerFormationNew)
				{
					Transform tempItem = Main.gUIManager.uICardList.GetCurrentSelected();
					if(tempItem == null)return;
					SingleCard singleBag = tempItem.GetComponent<SingleCard>();
					Main.gUIManager.uIPartnerFormationNew.CardSelected(singleBag);
					// Example: displayType 7 or 0 writes the Char sort pair on the formation drag
					// list, and 1 writes the Item pair; other values leave its sort unchanged.
					if (Main.gUIManager.uICardList.displayType == 7 || Main.gUIManager.uICardList.displayType == 0)
					{

						Main.gUIManager.uIPartnerFormationNew.drag.SortCardOptionChar = Main.gUIManager.uICardList.sortOption;
						Main.gUIManager.uIPartnerFormationNew.drag.SortTypeChar = Main.gUIManager.uICardList.sortType;
					}
					else if (Main.gUIManager.uICardList.displayType == 1 || Main.gUIManager.uICardList.displayType == 1)
					{
						Main.gUIManager.uIPartnerFormationNew.drag.SortCardOptionItem = Main.gUIManager.uICardList.sortOption;
						Main.gUIManager.uIPartnerFormationNew.drag.SortTypeItem = Main.gUIManager.uICardList.sortType;
					}
					Main.gUIManager.OpenFormationPanel(Main.gUIManager.uICardList.preUIPanel);
				}

			}
		}
		else
		{
			// Cancel passes no selection or sort state back; with no previous panel recorded, it
			// does nothing.
			if (Main.gUIManager.uICardList.preUIPanel != null)
			{
				Main.gUIManager.CancelOpenPanel(Main.gUIManager.uICardList.preUIPanel);
			}
		}
	}
}
