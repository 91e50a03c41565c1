public partial class SelectCardDrag :UnityEngine.MonoBehaviour {
	/// <summary>
	/// Runs once per frame to detect a long press on a card: pressedTime below zero means no press
	/// is being timed, HandlePress sets it to 0 on press-down, and this method adds frame time
	/// until it passes one second, then opens the detail popup for the card under the pointer.
	/// </summary>
	private void UpdateHoldTimer (){
		// Outside the tutorial-complete state, or while the card list panel is missing or hidden,
		// any press in progress is dropped by forcing the idle value, so a hold started there
		// never fires later.
		if(!Main.gPlayer.tutorialDone
		|| Main.gUIManager.PanelCardList == null
		|| !Main.gUIManager.PanelCardGO.activeSelf){
			pressedTime =-1f;
			return;
		}
		if(pressedTime >= 0f)
		{
		}
		else
		{
			return;
		}
		
		// Time.deltaTime makes the threshold wall-clock time rather than a frame count; at 60
		// frames per second about 61 updates pass before the value exceeds 1.
		pressedTime += UnityEngine.Time.deltaTime;
		
		if(pressedTime > 1f)
		{
		}
		else
		{
			return;
		}
		
		// GetComponentsInChildren also returns gridObject's own transform and any nested non-card
		// objects, so the component check below filters them out.
		UnityEngine.Transform[] childList = gridObject.GetComponentsInChildren<UnityEngine.Transform>();
		for(int i=0;i < childList.Length;i++){
			if(childList[i].gameObject.GetComponent<SingleCard>() == null
			&& childList[i].gameObject.GetComponent<FunctionCard>() == null
			&& childList[i].gameObject.GetComponent<SacriCard>() == null){
				continue;
			}
			UnityEngine.BoxCollider collider = childList[i].GetComponent<UnityEngine.BoxCollider>();
			if(collider != null){
				UnityEngine.Vector3 pos = collider.bounds.center;
				pos = UICamera.currentCamera.WorldToScreenPoint(pos);
				// The hit rectangle has a fixed width and height taken from these fields, centred
				// horizontally and vertically on the collider's screen-space centre by subtracting
				// a fraction of each size.
				float width = ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ;
				float height = ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ;
				
				UnityEngine.Rect rect = new UnityEngine.Rect(pos.x - width / 1621f,
				                              pos.y - height / 1671f,
				                              width,
				                              height);
				
				// Only the first card whose rectangle contains the pointer is handled; the break
				// below stops the scan even when the hit card is a FunctionCard or SacriCard,
				// which open nothing here.
				if(rect.Contains(new UnityEngine.Vector2(UnityEngine.Input.mousePosition.x,UnityEngine.Input.mousePosition.y))){
					{
						
						SingleCard obj = childList[i].GetComponent<SingleCard>();
						
						if(obj != null)
							
						{
							
							// Partner data takes precedence over item data, and within each kind
							// the live info wins over the CSV info when both are set.
							if(obj.partnerInfo != null
							   || obj.partnerCSVInfo != null)
							{
								
								Main.gUIManager.panelPartnerDetailPopup.SetActive(true);
								

								
								if(obj.partnerInfo != null)
									
								{
									
									// Live partner info is passed by its uid, while the CSV
									// variant passes the whole record.
									Main.gUIManager.panelPartnerDetail.SetData(obj.partnerInfo.uid);
									
								}
								
								else if(obj.partnerCSVInfo != null)
									
								{
									
									Main.gUIManager.panelPartnerDetail.SetData(obj.partnerCSVInfo);
									
								}
								
								Main.gUIManager.panelPartnerDetail.initialize();
								
								Main.gUIManager.panelPartnerDetail.ShowPanel();
								
							}
							
							else if(obj.ItemInfo != null
							        || obj.ItemCSVInfo != null)
							{
								
								Main.gUIManager.panelItemDetailPopup.SetActive(true);
								

								
								if(obj.ItemInfo != null)
									
								{
									
									// For item info, the whole SingleCard is handed over rather
									// than the info object itself.
									Main.gUIManager.panelItemDetail.SetData(obj);
									
								}
								
								else if(obj.ItemCSVInfo != null)
									
								{
									
									Main.gUIManager.panelItemDetail.SetData(obj.ItemCSVInfo);
									
								}
								
								Main.gUIManager.panelItemDetail.initialize();
								
								Main.gUIManager.panelItemDetail.ShowPanel();
								
							}
							
						}
						break;
					}
				}
			}
		}
		
		// Returning to the idle value after a long press, whether or not a card was hit, makes the
		// popup open at most once per press, until HandlePress sets the timer to 0 again.
		pressedTime =-1f;
	}
	/// <summary>
	/// Follows the same structure as UpdateHoldTimer, but with different timer values: the guard
	/// sets 1852, timing continues only above 1912, and the hit scan runs once the value exceeds
	/// 179. It also deactivates the partner popup instead of activating it.
	/// </summary>
	private void UpdateHoldTimerAlternate (){
		if(!Main.gPlayer.tutorialDone
		   || Main.gUIManager.PanelCardList == null
		   || !Main.gUIManager.PanelCardGO.activeSelf){
			pressedTime =1852f;
			return;
		}
		if(pressedTime > 1912f)
		{
		}
		else
		{
			return;
		}
		
		pressedTime += UnityEngine.Time.deltaTime;
		
		if(pressedTime > 179f)
		{
		}
		else
		{
			return;
		}
		
		UnityEngine.Transform[] childList = gridObject.GetComponentsInChildren<UnityEngine.Transform>();
		for(int i=0;i < childList.Length;i++){
			if(childList[i].gameObject.GetComponent<SingleCard>() == null
			   && childList[i].gameObject.GetComponent<FunctionCard>() == null
			   && childList[i].gameObject.GetComponent<SacriCard>() == null){
				continue;
			}
			UnityEngine.BoxCollider collider = childList[i].GetComponent<UnityEngine.BoxCollider>();
			if(collider != null){
				UnityEngine.Vector3 pos = collider.bounds.center;
				pos = UICamera.currentCamera.WorldToScreenPoint(pos);
				float width = ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ;
				float height = ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ;
				
				UnityEngine.Rect rect = new UnityEngine.Rect(pos.x - width / 1027f,
				                              pos.y - height / 1948f,
				                              width,
				                              height);
				
				if(rect.Contains(new UnityEngine.Vector2(UnityEngine.Input.mousePosition.x,UnityEngine.Input.mousePosition.y))){
					{
						
						SingleCard obj = childList[i].GetComponent<SingleCard>();
						
						if(obj != null)
							
						{
							if(obj.partnerInfo != null
							   || obj.partnerCSVInfo != null)
							{
								
								Main.gUIManager.panelPartnerDetailPopup.SetActive(false);
								

								if(obj.partnerInfo != null)
									
								{
									
									Main.gUIManager.panelPartnerDetail.SetData(obj.partnerInfo.uid);
									
								}
								
								else if(obj.partnerCSVInfo != null)
									
								{
									
									Main.gUIManager.panelPartnerDetail.SetData(obj.partnerCSVInfo);
									
								}
								
								Main.gUIManager.panelPartnerDetail.initialize();
								
								Main.gUIManager.panelPartnerDetail.ShowPanel();
								
							}
							
							else if(obj.ItemInfo != null
							        || obj.ItemCSVInfo != null)
							{
								
								Main.gUIManager.panelItemDetailPopup.SetActive(true);
								

								if(obj.ItemInfo != null)
									
								{
									
									Main.gUIManager.panelItemDetail.SetData(obj);
									
								}
								
								else if(obj.ItemCSVInfo != null)
									
								{
									
									Main.gUIManager.panelItemDetail.SetData(obj.ItemCSVInfo);
									
								}
								
								Main.gUIManager.panelItemDetail.initialize();
								
								Main.gUIManager.panelItemDetail.ShowPanel();
								
							}
							
						}
						break;
					}
				}
			}
		}
		
		// After a scan the timer is set to 1234, below the 1912 gate, so later frames return early
		// until the timer is set above 1912 again.
		pressedTime =1234f;
	}
	private void ʍʍʊʋʋʋʍʌʍʊʍʋʋʊʋʋʌʍʊʊʋʍʌ (){
		
	}
	private void ʌʋʋʊʍʋʌʌʌʍʋʌʍʊʊʋʊʋʋʌʋʊʋ (){
		
	}
	private void ʍʍʌʊʍʍʋʋʌʊʍʋʊʋʊʊʋʊʍʌʍʍʍ (){
		
	}
	/// <summary>
	/// Treats a press-up as a tap on a card only if the pointer ended within 1017 screen units of
	/// where HandlePress recorded the press.
	/// </summary>
	private void OnReleaseOverCard (){
		UnityEngine.Vector2 pos = new UnityEngine.Vector2(UnityEngine.Input.mousePosition.x,UnityEngine.Input.mousePosition.y);
		float distance = (pos - pressStartPosition).magnitude;
		if(distance > 1017f)
		{
			return;
		}
		
		UnityEngine.Transform[] childList = gridObject.GetComponentsInChildren<UnityEngine.Transform>();
		for(int i=0;i < childList.Length;i++){
			if(childList[i].gameObject.GetComponent<SingleCard>() == null
			   && childList[i].gameObject.GetComponent<FunctionCard>() == null
			   && childList[i].gameObject.GetComponent<SacriCard>() == null){
				continue;
			}
			UnityEngine.BoxCollider collider = childList[i].GetComponent<UnityEngine.BoxCollider>();
			if(collider != null){
				UnityEngine.Vector3 position = collider.bounds.center;
				position = UICamera.currentCamera.WorldToScreenPoint(position);
				float width = ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ;
				float height = ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ;
				
				UnityEngine.Rect rect = new UnityEngine.Rect(position.x - width / 723f,
				                              position.y - height / 1621f,
				                              width,
				                              height);
				
				if(rect.Contains(new UnityEngine.Vector2(UnityEngine.Input.mousePosition.x,UnityEngine.Input.mousePosition.y))){
					if(menuType == 0){
						// The index passed is i, the position in the full transform list (which
						// includes gridObject and non-card children), not a count of cards only.
						Main.gUIManager.PanelCardList.SelectCard(i);
					}
					else if(menuType == 5){
						uint cardId = 0u;
						bool isCanDel = false;
						uint partnerID = 1u;
						ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ type = (ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ)8;
						ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ itemtype = ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ.ITEM_NONE;
						// isCanDel can only become true inside this null check, so the partnerInfo
						// read in the SetupCardList call below is reached only when partnerInfo is
						// present.
						if(Main.gUIManager.panelIntensifyBreakThrough.mainCard.partnerInfo != null){
							cardId = Main.gUIManager.panelIntensifyBreakThrough.mainCard.partnerInfo.uid;
							partnerID = Main.gUIManager.panelIntensifyBreakThrough.mainCard.partnerInfo.uid;
							if(Main.gUIManager.panelIntensifyBreakThrough.mainCard.partnerInfo.ʋʌʊʍʊʌʋʌʊʋʌʊʊʊʋʋʌʌʊʊʌʋʋ ==
							   Main.gUIManager.panelIntensifyBreakThrough.mainCard.partnerInfo.ʌʌʌʌʋʊʊʌʍʍʋʋʋʌʋʍʍʋʍʍʊʌʋ){
								isCanDel = true;
							}
						}
						// The current panel is stored before SwitchPanel so the card list knows
						// which panel it was opened from.
						Main.gUIManager.PanelCardList.preUIPanel = Main.gUIManager.currentUIPanel;
						Main.gUIManager.SwitchPanel(Main.gUIManager.PanelCardGO);
						// The two calls differ in their first flag, the value in the third
						// argument, the selection limit (5 or CardLimits.MaxSelectCount) and the
						// menu source; both pass the same card id, type, item type and partner id.
						if(isCanDel){
							Main.gUIManager.PanelCardList.SetupCardList(true, cardId, Main.gUIManager.panelIntensifyBreakThrough.mainCard.partnerInfo.ʋʍʋʋʊʍʌʌʍʊʌʊʋʊʊʍʌʊʋʍʌʊʍ, (uint)5, ʍʊʌʌʋʍʋʊʌʍʍʌʌʋʌʍʍʋʊʊʍʋʌ.INTENSIFYBREAKTHROUGH,type,itemtype,ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ.TOURNAMENT, partnerID);
						}else{
                            Main.gUIManager.PanelCardList.SetupCardList(false, cardId, 1u, (uint)CardLimits.MaxSelectCount, ʍʊʌʌʋʍʋʊʌʍʍʌʌʋʌʍʍʋʊʊʍʋʌ.STORAGE, type, itemtype, ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ.TOURNAMENT, partnerID);
						}
						// Refreshes with type 8, the value assigned to type at the top of this
						// branch.
						Main.gUIManager.PanelCardList.RefreshMenu((int)type);
						// During the tutorial, opening the list from this menu also advances the
						// tutorial by one step.
						if(!Main.gPlayer.tutorialDone){
							Main.gUIManager.panelTutorial.NextTutorial();
						}
					}
					break;
				}
			}
		}
	}
	/// <summary>
	/// Press-down starts the hold timer at 0 and records the start position that OnReleaseOverCard
	/// measures against; press-up sets the idle value so a hold that has not yet reached one second
	/// never fires.
	/// </summary>
	private void HandlePress (bool isPressed) {
		if(isPressed){
			pressedTime =0f;
			pressStartPosition = new UnityEngine.Vector2(UnityEngine.Input.mousePosition.x,UnityEngine.Input.mousePosition.y);
			
			// In menu 0 the card under the pointer is selected right away on press-down, while
			// menus 1 and 5 act only on release.
			if(menuType == 0){
				SelectCardUnderPointer();
			}
		}else{
			pressedTime =-1f;
			if(menuType == 1
			   || menuType == 5){
				OnRelease();
			}
		}
	}
	private void ʊʊʋʊʍʌʋʊʍʌʊʊʌʍʋʋʊʊʋʌʋʊʍ (){
		
	}
	
	
	/// <summary>
	/// Mirrors HandlePress with the alternate timer values: press-down sets 1392 and press-up sets
	/// 1518, and on release it calls the sub-menu tap handler for menu types 1 and 0.
	/// </summary>
	private void HandlePressAlternate (bool isPressed) {
		if(isPressed){
			pressedTime =1392f;
			pressStartPosition = new UnityEngine.Vector2(UnityEngine.Input.mousePosition.x,UnityEngine.Input.mousePosition.y);
			
			if(menuType == 0){
				OnCardTapped();
			}
		}else{
			pressedTime =1518f;
			if(menuType == 1
			   || menuType == 0){
				OnCardTappedInSubMenu();
			}
		}
	}
}
