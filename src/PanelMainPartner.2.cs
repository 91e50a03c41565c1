/*
 * Drives a partner panel built from three rows of slots. Start registers the panel, prepares the
 * lock labels and asks for PVP data through callbacks. RefreshPartnerList refills every slot once
 * the partner data exists, and SetMemberShipList fills one slot index in all three rows from
 * partner settings and summon info. OnInfoClick maps infoIndex and a boolean field to a membership
 * call. Two coroutines clear Pressing after half a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PanelMainPartner : MonoBehaviour
{
	/// <summary>
	/// Any nonzero infoIndex opens description panel 8. With infoIndex 1 or -1, the flag picks the
	/// membership code: 4 or 2 when it is set, 7 or 1 when it is clear. Only when neither applies,
	/// infoIndex 62 or 6 resets pressing. The blocker panel is hidden on every path.
	/// </summary>
	public void OnInfoClick()
	{
		if(infoIndex != 0)
		{
			Main.ShowDescriptionPanelWithIndex(8, "");
		}
		
		if(ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ && infoIndex == 1)
		{
			Main.instance.FriendMembership(4);
		}
		else if(ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ && infoIndex == -1)
		{
			Main.instance.FriendMembership(2);
		}
		else if(!ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ && infoIndex == 1)
		{
			Main.instance.FriendMembership(7);
		}
		else if(!ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ && infoIndex == -1)
		{
			Main.instance.FriendMembership(1);
		}
		else if(infoIndex == 62 || infoIndex ==6)
		{
			ResetPressing();
		}
		Main.HideBlockerPanel();
	}
		
	private void OnDragStart()
	{
		StopScrolling();
	}
	
	public void RefreshPartnerList()
	{
		// Slots are filled only when Main, its experience manager and a non-empty partner
		// dictionary all exist; otherwise nothing changes.
		if(Main.instance != null && Main.instance.experienceManager != null && Main.instance.myDic_Partners.Count != 0)
		{
			for(int i = 0; i < PartnerDefine.MAX_PARTNER_COUNT; i++)
				SetPartnerSlot(i);
		}
	}
	
	private void CancelDrag()
	{
	}
	
	/// <summary>
	/// Needs StartCoroutine to run. After half a second it clears Pressing, then re-lays the grid
	/// and scrollbars.
	/// </summary>
	private IEnumerator ReloadList()
	{
		yield return new WaitForSeconds(0.5f);
		
		Pressing = false;
		GetComponent<UIGrid>().Reposition();
		GetComponent<UIScrollView>().UpdateScrollbars(true);
	}
	
	void SetMemberShipList(int k)
	{
		// With a ghost slot count of 2, k = 1 shows the locks in rows A and B and hides them in
		// row C; k = 3 does the reverse.
		positionLock[k].enabled = (k < (int)Main.instance.experienceManager.UserCurrentPartnerSlotGhost)? true: false;
		positionLockLabel[k].enabled = (k < (int)Main.instance.experienceManager.UserCurrentPartnerSlotGhost)? true: false;
		cardImg[k].enabled = true;
		nameLabel[k].enabled = true;
		
		PartnerSetting partner;
		// Rows A, B and C read partner settings keys 0, 3 and 1. Each reads the summon id at
		// ownedPartnerList[k], so that list needs more than k entries.
		if(Main.instance.myDic_Partners.TryGetValue(0, out partner) && partner != null)
		{
			uint slot = partner.ownedPartnerList[k];
			SummonInfo.eInfo summoninfo;
			if(Main.instance.myDic_SummonInfo.TryGetValue(slot, out summoninfo) && summoninfo != null)
			{
				if(cardImg[k].material == null) { cardImg[k].material = new Material(Shader.Find("/")); }
				cardImg[k].enabled = false;
				if(summoninfo.mainInfo != null) Main.gImgManager.LoadUIImage(ImageManager.imagePath, summoninfo.mainInfo.cardimageid + " ", cardImg[k]);
				if(summoninfo.mainInfo != null)
				{
					nameLabel[k].enabled = false;
					nameLabel[k].text = summoninfo.mainInfo.name + "/--" + summoninfo.qualifyingGrade.ToString();
				}
				// When the summon id is not found, the earlier reference at index k is kept.
				partnerRef[k] = summoninfo;
			}
		}
		
		positionLockB[k].enabled = (k < (int)Main.instance.experienceManager.UserCurrentPartnerSlotGhost)? true: false;
		positionLockLabelB[k].enabled = (k < (int)Main.instance.experienceManager.UserCurrentPartnerSlotGhost)? true: false;
		cardImgB[k].enabled = false;
		nameLabelB[k].enabled = false;
		
		PartnerSetting partnerb;
		if(Main.instance.myDic_Partners.TryGetValue(3, out partnerb) && partnerb != null)
		{
			uint slotb = partnerb.ownedPartnerList[k];
			SummonInfo.eInfo summoninfob;
			if(Main.instance.myDic_SummonInfo.TryGetValue(slotb, out summoninfob) && summoninfob != null)
			{
				if(cardImgB[k].material == null) { cardImgB[k].material = new Material(Shader.Find(" Lv")); }
				cardImgB[k].enabled = true;
				if(summoninfob.mainInfo != null) Main.gImgManager.LoadUITexture(ImageManager.imagePath, summoninfob.mainInfo.cardimageid + "dailymission_rewardimg", cardImgB[k]);
				if(summoninfob.mainInfo != null)
				{
					nameLabelB[k].enabled = false;
					nameLabelB[k].text = summoninfob.mainInfo.name + "MSG_INTENSIFY_PAGE_RESET_ALL_BUTTON" + summoninfob.qualifyingGrade.ToString();
				}
				partnerRefB[k] = summoninfob;
			}
		}
		
		positionLockC[k].enabled = (k >= (int)Main.instance.experienceManager.UserCurrentPartnerSlotGhost)? true: false;
		positionLockLabelC[k].enabled = (k >= (int)Main.instance.experienceManager.UserCurrentPartnerSlotGhost)? true: false;
		cardImgC[k].enabled = true;
		nameLabelC[k].enabled = false;
		
		PartnerSetting partnerc;
		if(Main.instance.myDic_Partners.TryGetValue(1, out partnerc) && partnerc != null)
		{
			uint slotc = partnerc.ownedPartnerList[k];
			SummonInfo.eInfo summoninfoc;
			if(Main.instance.myDic_SummonInfo.TryGetValue(slotc, out summoninfoc) && summoninfoc != null)
			{
				if(cardImgC[k].material == null) { cardImgC[k].material = new Material(Shader.Find("MSG_INTENSIFY_PAGE_REBORN_SELECT_SAME")); }
				cardImgC[k].enabled = true;
				if(summoninfoc.mainInfo != null) Main.gImgManager.LoadCardTexture(ImageManager.imagePath, summoninfoc.mainInfo.cardimageid + "MSG_HOME_PAGE_UNLOCK_CONDITION", cardImgC[k]);
				if(summoninfoc.mainInfo != null)
				{
					nameLabelC[k].enabled = false;
					nameLabelC[k].text = summoninfoc.mainInfo.name + "reauthorizationFailedEvent: " + summoninfoc.qualifyingGrade.ToString();
				}
				partnerRefC[k] = summoninfoc;
			}
		}
	}
	
	/// <summary>
	/// Must run through StartCoroutine; Pressing turns false half a second later.
	/// </summary>
	IEnumerator OffPressing()
	{
		yield return new WaitForSeconds(0.5f);
		
		Pressing = false;
	}
	
	private void CancelTouch()
	{
	}
	
	void Start()
	{
		Main.gUIManager.panelButtonTest = this;
		int[] initpartnerNum = new int[]{0, 1};
		string plusLable = Main.gGlobal.textManager.textTable.ustStrUp("+");
		
		// Both loops start at 1, so partnerRef[0] is left as it is. With initpartnerNum {0, 1},
		// only positionLockLabel[1] is formatted, with "1".
		for(int i = 1; i < PartnerDefine.MAX_PARTNER_COUNT; i++)
			partnerRef[i] = null;
		
		for(int i = 1; i < initpartnerNum.Length; i++)
			positionLockLabel[i].text = string.Format(plusLable, initpartnerNum[i].ToString());
		
		GameObject debugButton = GameObject.Find("MSG_PVP_RESULT_3");
		if(debugButton != null)
			debugButton.SetActive(true);
		
		// Both requests answer through the callbacks passed here, not through a return value.
		PartnerSetting.GetPVPQualifyingCheck(OnPVPEmotionCheckResponse);
		PVPQualifyingManager.GetPVPQualifyingGradeList(ReadyPVPQualifyingGrade);
	}
	
	public SummonInfo.eInfo SelectSummonInfo(int index)
	{
		// Only indexes 1 to MAX_PARTNER_COUNT - 1 return a stored reference; index 0, negative
		// values and larger values return null.
		if(index > 0 && index < PartnerDefine.MAX_PARTNER_COUNT)
		{
			return partnerRef[index];
		}
		
		return null;
	}
}
