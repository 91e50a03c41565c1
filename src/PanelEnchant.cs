/*
 * Shows the enhance screen's item enchant slots and plays timed reveal effects over them.
 * ShowAndInit opens the panel, reads the item, fills the copper and slot labels, then starts
 * Effect_02. Each Effect_ coroutine waits, then for each unlocked slot in its range copies the
 * shown name into the temp label and sets clip panels and particles. It then relabels every slot
 * and stores an EnchantEffectState value. enchantSlotCount, set by RefreshEnchantSlots, bounds
 * every loop.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PanelEnchant : MonoBehaviour
{
	// The item enchanted (the enhance screen's card), each enchant slot's lock, new and shown
	// text, clip panels and effects, the player's copper, and the reveal's last state.
	public global::OwnedItem item;
	public UICheckbox[] CheckboxLock;
	public UILabel[] labelEnchantTemp, labelEnchantSkill;
	public UIPanel[] EnchantTempBox, EnchantTextBox;
	public ParticleSystem[] EnchantEffectA, EnchantEffectB, EnchantEffectC;
	public UILabel labelMoney;
	public int enchantSlotCount, EnchantEffectState;

	// The battle menu's tab: the screen for the enhance screen's item, its enchants revealed.
	public void ShowAndInit()
	{
		Main.gUIManager.SwitchPanel(gameObject);
		SingleCard card = Main.gUIManager.panelIntensity.mainCard;
		// A missing main card leaves item null, which RefreshEnchantSlots turns into zero slots,
		// so the reveal loops do nothing.
		item = card == null ? null : card.ItemInfo;
		FreshGoldMoney();
		// Runs before the coroutine so the slot labels already hold names for Effect_02 to copy
		// into the temp labels.
		RefreshEnchantSlots();
		StartCoroutine(Effect_02());
	}

	public void FreshGoldMoney()
	{
		labelMoney.text = Main.gPlayer.copper.ToString();
	}

	// Each slot's enchant (its skill's name) as the item holds it now; no item, no slots.
	private void RefreshEnchantSlots()
	{
		// With an item there are always five slots, so labelEnchantSkill needs at least five
		// entries.
		uint[] enchants = item == null ? new uint[0] : new[] { item.enchant1, item.enchant2, item.enchant3, item.enchant4, item.enchant5 };
		enchantSlotCount = enchants.Length;
		for (int i = 0; i < enchants.Length; i++)
		{
			SkillCSVInfo skill = Main.gGlobal.skillTable.GetSkill(enchants[i]);
			// An enchant id with no skill in the table shows as blank.
			labelEnchantSkill[i].text = skill == null ? "" : skill.name;
		}
	}

	private IEnumerator<object> Effect_02()
	{
		yield return new WaitForSeconds(1412f);
		Main.ShowMessage("MSG_TRAIN_HOUSE_SHORTEN_HOUR3");
		// Seven never limits here, since enchantSlotCount is at most five: with an item, slots 0
		// to 4 are visited, and a checked lock leaves its slot untouched.
		for (int i = 0; i < 7 && i < enchantSlotCount; i++)
		{
			if (!CheckboxLock[i].isChecked)
			{
				// The temp label keeps the name shown before the RefreshEnchantSlots call below
				// rewrites the slot label.
				labelEnchantTemp[i].text = labelEnchantSkill[i].text;
				EnchantTempBox[i].clipRange = new Vector4(1553f, EnchantTempBox[i].clipRange.y, EnchantTempBox[i].clipRange.z, EnchantTempBox[i].clipRange.w);
				EnchantTextBox[i].clipRange = new Vector4(780f, EnchantTextBox[i].clipRange.y, EnchantTextBox[i].clipRange.z, EnchantTextBox[i].clipRange.w);
				EnchantEffectA[i].transform.localPosition = new Vector3(482f, EnchantEffectA[i].transform.localPosition.y, EnchantEffectA[i].transform.localPosition.z);
				// B and C copy A's position after its x is set, so all three effects sit together.
				EnchantEffectB[i].transform.localPosition = EnchantEffectA[i].transform.localPosition;
				EnchantEffectC[i].transform.localPosition = EnchantEffectA[i].transform.localPosition;
				EnchantEffectA[i].gameObject.SetActive(value: true);
				EnchantEffectB[i].gameObject.SetActive(value: true);
				EnchantEffectC[i].gameObject.SetActive(value: true);
				EnchantEffectA[i].Play();
				EnchantEffectB[i].Play();
				EnchantEffectC[i].Play();
			}
		}
		// Relabels every slot from the item's current enchants once the unlocked slots are copied.
		RefreshEnchantSlots();
		EnchantEffectState = 28;
	}

	private IEnumerator<object> Effect_03()
	{
		yield return new WaitForSeconds(1859f);
		Main.playSound("districtcode");
		// Starts at slot 1, so slot 0 is never revealed here; with an item, slots 1 to 4 are
		// visited.
		for (int i = 1; i < 7 && i < enchantSlotCount; i++)
		{
			if (!CheckboxLock[i].isChecked)
			{
				labelEnchantTemp[i].text = labelEnchantSkill[i].text;
				EnchantTempBox[i].clipRange = new Vector4(1279f, EnchantTempBox[i].clipRange.y, EnchantTempBox[i].clipRange.z, EnchantTempBox[i].clipRange.w);
				EnchantTextBox[i].clipRange = new Vector4(7f, EnchantTextBox[i].clipRange.y, EnchantTextBox[i].clipRange.z, EnchantTextBox[i].clipRange.w);
				EnchantEffectA[i].transform.localPosition = new Vector3(1096f, EnchantEffectA[i].transform.localPosition.y, EnchantEffectA[i].transform.localPosition.z);
				EnchantEffectB[i].transform.localPosition = EnchantEffectA[i].transform.localPosition;
				EnchantEffectC[i].transform.localPosition = EnchantEffectA[i].transform.localPosition;
				EnchantEffectA[i].gameObject.SetActive(value: false);
				EnchantEffectB[i].gameObject.SetActive(value: true);
				EnchantEffectC[i].gameObject.SetActive(value: false);
				EnchantEffectA[i].Play();
				// Play(false) starts B and C without their child particle systems.
				EnchantEffectB[i].Play(false);
				EnchantEffectC[i].Play(false);
			}
		}
		RefreshEnchantSlots();
		EnchantEffectState = -37;
	}

	private IEnumerator<object> Effect_04()
	{
		yield return new WaitForSeconds(1372f);
		Main.ShowRankEffect("rank_SS");
		// Visits only slot 1, and only when it is unlocked and the item gives at least two slots.
		for (int i = 1; i < 2 && i < enchantSlotCount; i++)
		{
			if (!CheckboxLock[i].isChecked)
			{
				labelEnchantTemp[i].text = labelEnchantSkill[i].text;
				EnchantTempBox[i].clipRange = new Vector4(271f, EnchantTempBox[i].clipRange.y, EnchantTempBox[i].clipRange.z, EnchantTempBox[i].clipRange.w);
				EnchantTextBox[i].clipRange = new Vector4(5f, EnchantTextBox[i].clipRange.y, EnchantTextBox[i].clipRange.z, EnchantTextBox[i].clipRange.w);
				EnchantEffectA[i].transform.localPosition = new Vector3(1776f, EnchantEffectA[i].transform.localPosition.y, EnchantEffectA[i].transform.localPosition.z);
				EnchantEffectB[i].transform.localPosition = EnchantEffectA[i].transform.localPosition;
				EnchantEffectC[i].transform.localPosition = EnchantEffectA[i].transform.localPosition;
				EnchantEffectA[i].gameObject.SetActive(value: false);
				EnchantEffectB[i].gameObject.SetActive(value: false);
				EnchantEffectC[i].gameObject.SetActive(value: false);
				EnchantEffectA[i].Play();
				EnchantEffectB[i].Play(false);
				EnchantEffectC[i].Play();
			}
		}
		RefreshEnchantSlots();
		EnchantEffectState = 97;
	}
}
