/*
 * Turns a tap on a grid of card objects into either a card pick or the opening of a configured
 * ingredient panel. OnPress stores the pointer position in pressStartPosition, and PressedMainCard
 * and PressedRestCard later compare the current pointer with it, so a press must come first. Those
 * two methods then project each card's BoxCollider to screen space and hit-test the pointer.
 * menuType chooses the action. The list settings come from the main card of either ItemDetailPopup
 * or partnerManagementPanel.
 */
using UnityEngine;

public partial class SelectCardDrag : MonoBehaviour {

	private void PressedMainCard(){

		Vector2 currMousePos =new Vector2(Input.mousePosition.x, Input.mousePosition.y);	
		float sqrLen = (currMousePos - pressStartPosition).magnitude;
		// A tap counts only if the pointer moved at most 121 screen pixels in a straight line
		// since the press. For example, a move of (8, 6) gives 10, which passes.
		if(sqrLen > 121f) return;

		Transform[] childs = gridObject.GetComponentsInChildren<Transform>();
			
		// Starting at 1 skips the first entry of the array. The index i passed on below counts
		// every transform, including the ones skipped.
		for(int i=1;i<childs.Length;i++){
			
			// Only objects carrying one of the three card components are hit-tested.
			if( childs[i].gameObject.GetComponent<SingleCard>() == null &&
			   	childs[i].gameObject.GetComponent<FunctionCard>() == null &&
				childs[i].gameObject.GetComponent<SacriCard>() == null
			)continue;
			
			BoxCollider boxCollider = (BoxCollider)childs[i].GetComponent<BoxCollider>();
			if(boxCollider != null){
				
				Vector3 screenPos = boxCollider.bounds.center;
				// The collider centre is converted from world space to screen pixels, so it can be
				// compared with Input.mousePosition.
				screenPos = UICamera.currentCamera.WorldToScreenPoint(screenPos);
						
				// The two fields fill Rect's width and height slots, and the x and y origins are
				// offset by those fields divided by constants. For example, with centre x 300 and
				// width 100, the left edge is 300 - 100/462 ≈ 299.78.
				Rect collisionRect = new Rect(screenPos.x - ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ / 462f, screenPos.y - ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ / 1447f, ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ, ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ);
				
				if(collisionRect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y))){
					
					if(menuType == 0)
						Main.gUIManager.selectCardPanel.PickCard(i);
					else if(menuType == 1)
					{
						uint seriNum = 0;
						bool isForecastUp = false;
						uint mainCardCamp = 0;
						ItemCard.SHOW_TYPE showType = ItemCard.SHOW_TYPE.SHOW_TYPE_ALL;
						TYPE_ITEM itemType = TYPE_ITEM.ITEM_NONE;
						
						// partnerInfo takes priority over ItemInfo. If both are null, the defaults
						// stay: seriNum 0, SHOW_TYPE_ALL and ITEM_NONE.
						if(Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo != null)
						{
							showType = ItemCard.SHOW_TYPE.SHOW_TYPE_ITEM_NOWAR;
							seriNum = Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo.seriNum;
							mainCardCamp = Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo.seriNum;
							
							if(Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo.iGrade != Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo.cardInfo.maxGrade)
								isForecastUp = true;
						}
						else if(Main.gUIManager.ItemDetailPopup.mainCard.ItemInfo != null)	
						{
							CardInfo infoCardInfo = Main.gGlobal.dataManager.cardDataManager.GetCardInfoData(Main.gUIManager.ItemDetailPopup.mainCard.ItemInfo.iKindCode);
							// Codes 0 and 5 map to ENCHANT, 3 to ITEM_SPEC and 6 to ITEM_ATK. Any
							// other code, such as 4, maps to ITEM_DEF.
							if(infoCardInfo.iItemType == 0
								|| infoCardInfo.iItemType == 5){
								itemType = TYPE_ITEM.ENCHANT;
							}
							else if(infoCardInfo.iItemType == 3)
							{
								itemType = TYPE_ITEM.ITEM_SPEC;
							}
							else if(infoCardInfo.iItemType == 6)
							{
								itemType = TYPE_ITEM.ITEM_ATK;		
							}
							else
							{
								itemType = TYPE_ITEM.ITEM_DEF;		
							}
							
							showType = ItemCard.SHOW_TYPE.SHOW_TYPE_ALL;
							seriNum = Main.gUIManager.ItemDetailPopup.mainCard.ItemInfo.seriNum;
						}
						
						// preUIPanel reads currUIPanel before ChangeUIPanel runs, so it holds the
						// panel that was active when the tap happened.
						Main.gUIManager.selectCardPanel.preUIPanel = Main.gUIManager.currUIPanel;
						Main.gUIManager.ChangeUIPanel(Main.gUIManager.ingredientPanel);
						
						// isForecastUp is only set inside the partnerInfo branch, so partnerInfo
						// is non-null whenever iUpgradeCode is read here.
						if(isForecastUp)
							Main.gUIManager.selectCardPanel.SetupIngredientCardList(true, seriNum, Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo.iUpgradeCode, 4, SELECT_CARD_TYPE.FORMATION,showType,itemType,TYPE_BUTTON.NORMAL,mainCardCamp);
						else
							Main.gUIManager.selectCardPanel.SetupIngredientCardList(false, seriNum, 0, RenewalConstants.CARD_LIST_DEFAULT, SELECT_CARD_TYPE.INTENSIFY ,showType,itemType,TYPE_BUTTON.NORMAL,mainCardCamp);
						Main.gUIManager.selectCardPanel.RefreshMenu((int)showType);
						
						
						// The tutorial moves forward only when IsNotTutorialStart is false.
						if(Main.Setting.IsNotTutorialStart == false)
							Main.gUIManager.tutorialPopUp.NextTutorial();
						
					}
					else if(menuType == 4)
					{
						// Here the main card comes from partnerManagementPanel, and the defaults
						// are 1 rather than 0.
						uint seriNum = 1;
						bool isForecastUp = false;
						uint mainCardCamp = 1;
						ItemCard.SHOW_TYPE showType = ItemCard.SHOW_TYPE.SHOW_TYPE_CHAR_NOWAR;
						TYPE_ITEM itemType = TYPE_ITEM.ITEM_REST;
						
						if(Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo != null)
						{
							seriNum = Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo.seriNum;
							mainCardCamp = Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo.seriNum;
							
							if(Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo.iGrade != Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo.iMaxGrade)
								isForecastUp = true;
						}
					
						// This branch records lastUIPanel, not currUIPanel, as the panel to return
						// to.
						Main.gUIManager.selectCardPanel.preUIPanel = Main.gUIManager.lastUIPanel;
						Main.gUIManager.ChangeUIPanel(Main.gUIManager.ingredientPanel);
						
						// As above, partnerInfo is non-null whenever isForecastUp is true.
						if(isForecastUp)
							Main.gUIManager.selectCardPanel.SetupCardList(true, seriNum, Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo.iUpgradeCode, 3, SELECT_CARD_TYPE.COMMISSION,showType,itemType,TYPE_BUTTON.TOURNAMENT,mainCardCamp);
						else
							Main.gUIManager.selectCardPanel.SetupCardList(true, seriNum, 1, RenewalConstants.CARD_LIST_DEFAULT, SELECT_CARD_TYPE.FORMATION,showType,itemType,TYPE_BUTTON.NORMAL,mainCardCamp); 
						Main.gUIManager.selectCardPanel.RefreshMenu((int)showType);
						
						if(Main.Setting.IsNotTutorialStart == false)
							Main.gUIManager.tutorialPopUp.NextBeginnerTutorial();
						
					}
					// Only the first card in array order whose rect contains the pointer is
					// handled, even if several overlap.
					break;
				}
					
			}
		}
	}

	/// <summary>
	/// A press records the start position that the hit-test methods measure against. A release
	/// calls PressedItemCard, but only for menuType 0 or 8.
	/// </summary>
	void OnPress(bool isPressed) {
		
		if(isPressed){
			// Press, release and drag each write a different constant into pressedTime.
			pressedTime = 683f;
			pressStartPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			if(menuType == 0)
			{
				PressedCharacterCard();
			}	
		}
		else{
			pressedTime = 885f;
			if(menuType == 0 ||
			   menuType == 8)
			{
				PressedItemCard();	
			}
		}
		
	}
	
	/// <summary>
	/// delta is ignored; any drag event just overwrites pressedTime.
	/// </summary>
	private void OnDrag (Vector2 delta) {
		pressedTime = 447f;
	}
	
	/// <summary>
	/// Works like PressedMainCard, but with a 654-pixel movement limit, different rect divisors,
	/// and SelectCard for menuType 0. Its other branches are menuType 1 and 2.
	/// </summary>
	private void PressedRestCard(){
		
		Vector2 currMousePos =new Vector2(Input.mousePosition.x, Input.mousePosition.y);	
		float sqrLen = (currMousePos - pressStartPosition).magnitude;
		if(sqrLen > 654f) return;
		
		Transform[] childs = gridObject.GetComponentsInChildren<Transform>();
		// The loop starts at 0, so the first entry is also tested if it carries a card component.
		for(int i=0;i<childs.Length;i++){
			if( childs[i].gameObject.GetComponent<SingleCard>() == null &&
			    childs[i].gameObject.GetComponent<FunctionCard>() == null &&
				childs[i].gameObject.GetComponent<SacriCard>() == null
			)continue;
			
			BoxCollider boxCollider = (BoxCollider)childs[i].GetComponent<BoxCollider>();
			if(boxCollider != null){
				
				Vector3 screenPos = boxCollider.bounds.center;
				screenPos = UICamera.currentCamera.WorldToScreenPoint(screenPos);
				
				Rect collisionRect = new Rect(screenPos.x - ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ / 575f, screenPos.y - ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ / 118f, ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ, ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ);
				
				if(collisionRect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y))){
					if(menuType == 0) // 카드 선택 창
						Main.gUIManager.selectCardPanel.SelectCard(i);
					else if(menuType == 1)
					{
						uint seriNum = 0;
						bool isForecastUp = false;
						uint mainCardCamp = 0;
						// If neither partnerInfo nor ItemInfo is set, these defaults are used:
						// SHOW_TYPE_ITEM_ALL and ITEM_REST.
						ItemCard.SHOW_TYPE showType = ItemCard.SHOW_TYPE.SHOW_TYPE_ITEM_ALL;
						TYPE_ITEM itemType = TYPE_ITEM.ITEM_REST;
						
						if(Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo != null)
						{
							showType = ItemCard.SHOW_TYPE.SHOW_TYPE_CHAR_MATERIAL;
							seriNum = Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo.seriNum;
							mainCardCamp = Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo.seriNum;
							
							if(Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo.iGrade != Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo.cardInfo.maxGrade)
								isForecastUp = true;
						}
						else if(Main.gUIManager.ItemDetailPopup.mainCard.ItemInfo != null)	
						{
							CardInfo infoCardInfo = Main.gGlobal.dataManager.cardDataManager.GetCardInfo(Main.gUIManager.ItemDetailPopup.mainCard.ItemInfo.iKindCode);
							// Codes 0 and 7 map to ITEM_DEF and 8 to ENCHANT. Any other code, such
							// as 2, maps to ITEM_ATK_DEF.
							if(infoCardInfo.iItemType == 0
								|| infoCardInfo.iItemType == 7){
								itemType = TYPE_ITEM.ITEM_DEF;
							}
							else if(infoCardInfo.iItemType == 8)
							{
								itemType = TYPE_ITEM.ENCHANT;
							}
							else if(infoCardInfo.iItemType == 0)
							{
								itemType = TYPE_ITEM.ITEM_NONE;
							}
							else
							{
								itemType = TYPE_ITEM.ITEM_ATK_DEF;		
							}
							
							showType = ItemCard.SHOW_TYPE.SHOW_TYPE_CHAR_ALL;
							seriNum = Main.gUIManager.ItemDetailPopup.mainCard.ItemInfo.seriNum;
						}
						
						Main.gUIManager.selectCardPanel.preUIPanel = Main.gUIManager.currUIPanel;
						// This branch opens the ingredient panel with OpenUIPanel rather than
						// ChangeUIPanel.
						Main.gUIManager.OpenUIPanel(Main.gUIManager.ingredientPanel);
						
						// isForecastUp implies a non-null partnerInfo, so its iUpgradeCode can be
						// read. The non-forecast path calls SetupCardList rather than
						// SetupIngredientCardList.
						if(isForecastUp)
							Main.gUIManager.selectCardPanel.SetupIngredientCardList(true, seriNum, Main.gUIManager.ItemDetailPopup.mainCard.partnerInfo.iUpgradeCode, 7, SELECT_CARD_TYPE.INTENSIFY,showType,itemType,TYPE_BUTTON.NORMAL,mainCardCamp);
						else
							Main.gUIManager.selectCardPanel.SetupCardList(false, seriNum, 1, RenewalConstants.CARD_LIST_DEFAULT, SELECT_CARD_TYPE.FORMATION, showType,itemType,TYPE_BUTTON.NORMAL,mainCardCamp);
						Main.gUIManager.selectCardPanel.RefreshMenu((int)showType);
						
						if(Main.Setting.IsNotTutorialStart == false)
							Main.gUIManager.tutorialPopUp.NextBeginnerTutorial();
					}
					else if(menuType == 2)
					{
						// For menuType 2 the main card comes from partnerManagementPanel, with
						// defaults of 1.
						uint seriNum = 1;
						bool isForecastUp = false;
						uint mainCardCamp = 1;
						ItemCard.SHOW_TYPE showType = ItemCard.SHOW_TYPE.SHOW_TYPE_CHAR_ALL;
						TYPE_ITEM itemType = TYPE_ITEM.ITEM_SOLDIER;
						if(Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo != null)
						{
							seriNum = Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo.seriNum;
							mainCardCamp = Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo.seriNum;
							
							if(Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo.iGrade != Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo.iMaxGrade)
								isForecastUp = true;
						}
						
						Main.gUIManager.selectCardPanel.preUIPanel = Main.gUIManager.lastUIPanel;
						// This branch records lastUIPanel and shows the ingredient panel with
						// ShowUIPanel.
						Main.gUIManager.ShowUIPanel(Main.gUIManager.ingredientPanel);
						
						// Both calls use INTENSIFYBREAKTHROUGH. Only the forecast call passes the
						// upgrade code and 8; the other passes 0 and the TOURNAMENT button type.
						if(isForecastUp)
							Main.gUIManager.selectCardPanel.SetupCardList(false, seriNum, Main.gUIManager.partnerManagementPanel.mainCard.partnerInfo.iUpgradeCode, 8, SELECT_CARD_TYPE.INTENSIFYBREAKTHROUGH,showType,itemType,TYPE_BUTTON.NORMAL,mainCardCamp);
						else
							Main.gUIManager.selectCardPanel.SetupCardList(false, seriNum, 0, RenewalConstants.CARD_LIST_DEFAULT, SELECT_CARD_TYPE.INTENSIFYBREAKTHROUGH, showType,itemType,TYPE_BUTTON.TOURNAMENT,mainCardCamp);
						Main.gUIManager.selectCardPanel.RefreshMenu((int)showType);
						
						// While the tutorial is active, this branch calls
						// ChangeTutorialNoWayToNext instead of advancing a step.
						if(Main.Setting.IsNotTutorialStart == false)
							Main.gUIManager.tutorialPopUp.ChangeTutorialNoWayToNext();
					}
					// As in PressedMainCard, handling stops at the first card hit.
					break;
				}
			}
		}
	}
	
}
