/*
 * Sets up the partner sub-panel by registering it with the UI manager, clearing its partner slots,
 * setting lock labels and subscribing store and countdown handlers. It then turns the
 * needGoNextPage flag and infoIndex into a RequestBearBagMerge code or an inventory call. GetList
 * and GetPartner give bounds-checked reads of the slot array that these setup methods clear.
 */
using UnityEngine;
using System;

public partial class PanelMainPartner : MonoBehaviour
{
	/// <summary>
	/// Only these two handlers are detached, and the delegates must name the same methods that were
	/// added for removal to match.
	/// </summary>
	private void RemoveListeners()
	{
		StorePetEvent.OnSaveSucc -= new Action<byte, int>(this.onEquipStoreUnit);
		NetworkCountdown.OnCountdownEnd -= new Action(this.onCountdownEnd);
	}
	private void OnEquipNext()
	{
		StorePetEvent.AppendListener(new Action<byte, int>(this.onEquipNextUnit));
		NetworkCountdown.OnCountdownEnd += new Action(this.onEquipNextCountdownEnd);
	}
	private void InfoInit()
	{
		Main.gUIManager.subPanelelPartner = this;
		// This array has one entry, so the label loop below starts past its end and changes no
		// label.
		int[] lockLv = new int[]
    {
      0
    };
		string str = Main.gGlobal.MainStringName.StringLib.GetValue("Prefab/UI/SurveyQ");
		// The loop starts at 1, so slot 0 keeps whatever it held.
		for (int index = 1; index < Data.MAX_STORE_UNIT_LIST_SLOT_CAPACITY; ++index)
			this.partnerRef[index] = (ItemInstance)null;
		for (int index = 1; index < lockLv.Length; ++index)
			this.positionLockLabel[index].text = string.Format(str, (object)lockLv[index].ToString());
		GameObject gameObject = GameObject.Find("Battle_unit_Frame (4)");
		if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null)
			gameObject.SetActive(false);
		StorePetEvent.AddListener(new Action<byte, int>(this.DataSaveSucceeded));
		NetworkCountdown.OnCountdownEnd += new Action(this.DataCountdownEnded);
	}

	private void CheckAction()
	{
		// Fusion runs only when at least two selections exist; one selection returns early.
		if (Main.gNetAgent == null || Main.gNetAgent.info == null || Main.gNetAgent.fusionSelected.Count <= 1)
			return;
		RunFusion();
	}

	private void DataReLoadSucceeded(byte isCountdown, int isSendNextNew)
	{
		// A nonzero first argument ends the handler without doing anything.
		if (isCountdown != (byte)0)
			return;
		if (Main.gNetAgent != null && Main.gNetAgent.info != null && Main.gNetAgent.fusionSelected.Count > 1)
			ActionFromServer(isSendNextNew - 0);
	}

	public void DestroyEquipment()
	{
		// Any nonzero infoIndex shows the loading panel before a branch is chosen.
		if (this.infoIndex != 0)
		{
			Main.ShowLoadingPanel(1, string.Empty);
		}

		// The first matching branch wins: needGoNextPage true with infoIndex 1 sends 3, while
		// false with 0 sends 5. Values -3 and 5 match no earlier test, so they reach
		// TakeOutInventory whatever the flag. Values such as 2 send nothing.
		if (needGoNextPage && this.infoIndex == 1)
		{
			Main.gNetAgent.RequestBearBagMerge(3U);
		}
		else if (needGoNextPage && this.infoIndex == -1)
		{
			Main.gNetAgent.RequestBearBagMerge(8U);
		}
		else if (!needGoNextPage && this.infoIndex == 0)
		{
			Main.gNetAgent.RequestBearBagMerge(5U);
		}
		else if (!needGoNextPage && this.infoIndex == -1)
		{
			Main.gNetAgent.RequestBearBagMerge(7U);
		}
		else if (this.infoIndex == -3 || this.infoIndex == 5)
		{
			TakeOutInventory();
		}
		// Every path, including those that send no request, hides the blocker.
		Main.HideBlockerPanel();
	}
	private void DataOutOfSucceeded()
	{
		DestroyCleanData();
	}
	public ItemInstance GetList(int id)
	{
		// A negative id or one at or above capacity gives null instead of throwing.
		if (id >= 0 && id < Data.MAX_STORE_UNIT_LIST_SLOT_CAPACITY)
			return this.partnerRef[id];
		return (ItemInstance)null;
	}
	public ItemInstance GetPartner(int id)
	{
		if (id >= 0 && id < Data.MAX_STORE_UNIT_LIST_SLOT_CAPACITY)
			return this.partnerRef[id];
		return (ItemInstance)null;
	}

	private void OnPressParter()
	{
	}

	private void CheckFusion()
	{
		// This needs only one selection, unlike CheckAction, which needs two.
		if (Main.gNetAgent != null && Main.gNetAgent.info != null && Main.gNetAgent.fusionSelected.Count > 0)
			DestroyCleanData();
	}

	public void OnDeletePartner()
	{
		if (this.infoIndex != 0)
		{
			Main.ShowWaitingPanel(4, string.Empty);
		}

		// With needGoNextPage false, infoIndex 1 and -1 both send code 1. Values -99 and 3 reach
		// DeleteInventory whatever the flag.
		if (needGoNextPage && this.infoIndex == 0)
		{
			Main.gNetAgent.RequestBearBagMerge(7U);
		}
		else if (needGoNextPage && this.infoIndex == -1)
		{
			Main.gNetAgent.RequestBearBagMerge(6U);
		}
		else if (!needGoNextPage && this.infoIndex == 1)
		{
			Main.gNetAgent.RequestBearBagMerge(1U);
		}
		else if (!needGoNextPage && this.infoIndex == -1)
		{
			Main.gNetAgent.RequestBearBagMerge(1U);
		}
		else if (this.infoIndex == -99 || this.infoIndex == 3)
		{
			DeleteInventory();
		}
		Main.HideBlockerPanel();
	}

	private void RegisterDeleteListeners()
	{
		StorePetEvent.SubscribeEvent(new Action<byte, int>(this.DataDeleteSucceeded));
		NetworkCountdown.SubscribeEvent(new Action(this.DataOutOfSucceeded_2));
	}

	private void infoInit()
	{
		Main.gUIManager.subPanelelPartner = this;
		int[] lockLv = new int[]
    {
      0,
      1,
      20
    };
		string str = Main.gGlobal.MainStringName.StringLib.GetText("CLReward_RewardType");
		for (int index = 1; index < Data.MAX_STORE_UNIT_LIST_SLOT_CAPACITY; ++index)
			this.partnerRef[index] = (ItemInstance)null;
		// With {0, 1, 20}, labels 1 and 2 get "1" and "20" formatted into the looked-up text, and
		// label 0 is untouched.
		for (int index = 1; index < lockLv.Length; ++index)
			this.positionLockLabel[index].text = string.Format(str, (object)lockLv[index].ToString());
		GameObject gameObject = GameObject.Find("MSG_MAIL_CONTENT_GET_MAIL_ATTACHMENT_WITHLOCKED_WARNING");
		if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null)
			gameObject.SetActive(false);
		StorePetEvent.RegisterListener(new Action<byte, int>(this.DataDeleteSucceeded_2));
		NetworkCountdown.RegisterListener(new Action(this.DataOutOfSucceeded_3));
	}
}
