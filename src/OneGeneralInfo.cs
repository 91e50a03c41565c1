/*
 * Fills, clears and sets up dragging for one general's five card slots. FillSlot and
 * FillSlotAlternate look up an owned item by uid in the player's item map. They can apply an
 * effect to both the outgoing and the incoming item, then show the card, or hide it when the uid
 * is missing. For slotType 2 they also set the treasure effect label from the skill table.
 * ClearSlot empties one card and then always asks the PvP list panel to update for generalPos. The
 * shared flag decides whether each filled card is flipped with swapInfo.
 */
global using SlotType = OneGeneralInfo.SlotType;
using UnityEngine;
using System;

public partial class OneGeneralInfo : MonoBehaviour
{
    // A slot of a general's page: its character, its attack and defence items, its awakening
    // item and its treasure.
    public enum SlotType { X, POSITION, ATK, DEF, AWAKEITEM, TREASURE }

    // The general's slots (the character, then its items), the objects that the strip's taps
    // are tested against (with the cards they stand for, in the same order), the treasure's
    // effect text, the event card's label, the general's position, and whether a filled slot
    // shows its other side.
    public SingleCard cardPosition, cardATK, cardDEF, cardSpecial, cardTreasure;
    public GameObject[] cardList;
    public BoxCollider[] cardDetectionAreas;
    public UILabel labelTreasureEffectDesc;
    public GameObject lblEventCardGO;
    public int generalPos;
    public bool ʋʌʊʊʋʋʍʋʌʋʍʌʌʋʋʌʌʊʌʌʊʌʋ;

    private void FillSlot(ref SingleCard card, UInt32 itemId, bool applyEffect, int effectType, int effectValue, byte slotType)
    {
        // This runs before the lookup, so the effect reaches the item the card still holds. An
        // effectValue of -1 skips it even when applyEffect is set.
        if (card.ItemInfo != null && applyEffect && effectValue != -1)
        {
            card.ItemInfo.ʋʌʌʍʊʌʍʍʊʍʍʊʊʊʋʋʍʊʊʌʌʍʊ(effectType, effectValue);
        }

        global::OwnedItem  compound = null;
        // TryGetValue leaves compound null for an unknown uid, which sends control to the else
        // branch that hides the card.
        Main.gPlayer. itemsByUid.TryGetValue(itemId, out compound);
        if (compound != null)
        {
            if (applyEffect)
            {
                // Effect types 103 and 37 go to calls that take only generalPos. Any other type is
                // passed along too; for example, effectType 5 calls the third method with (5,
                // generalPos).
                if (effectType == 103)
                {
                    compound.ʊʋʊʋʊʌʊʊʌʍʍʌʍʍʌʌʋʋʊʊʊʍʌ(generalPos);
                }
                else if (effectType == 37)
                {
                    compound.ʍʊʍʌʋʋʊʊʌʋʌʍʍʊʍʊʋʊʋʍʌʋʌ(generalPos);
                }
                else
                {
                    compound.ʌʋʋʊʊʍʋʌʋʌʌʌʋʊʊʌʊʍʋʌʋʌʋ(effectType, generalPos);
                }
            }

            card.gameObject.SetActive(true);
            // ItemInfo is assigned before enableCard and the following call, so both act on the
            // new item.
            card.ItemInfo = compound;
            card.enableCard(true);
            card.ʋʍʋʌʌʊʋʍʍʊʋʋʋʋʊʍʍʊʋʍʍʍʌ();
            // Only filled cards are flipped; the empty path never calls swapInfo.
            if (ʋʌʊʊʋʋʍʋʌʋʍʌʌʋʋʌʌʊʌʌʊʌʋ)
            {
                card.swapInfo();
            }

            // The label first gets a default text, which is replaced by the skill's effect only
            // when effectSkill is positive.
            if (slotType == 2)
            {
                this.labelTreasureEffectDesc.text = Main.gGlobal.texts.GetText("skill_icon");
                if (card.ItemInfo != null && card.ItemInfo.effectSkill > 0)
                {
                    var effectInfo = Main.gGlobal.skillTable.GetSkill((UInt32)card.ItemInfo.effectSkill);
                    this.labelTreasureEffectDesc.text = effectInfo.effect;
                }
            }
        }
        else
        {
            // Clearing ItemInfo here means a later fill of this card skips the old-item effect
            // step.
            card.ItemInfo = null;
            card.gameObject.SetActive(false);
            if (slotType == 2)
            {
                this.labelTreasureEffectDesc.text = Main.gGlobal.texts.GetText(":");
            }
        }
    }

    /// <summary>
    /// Each call looks up UIDragObject again on every one of the five cards.
    /// </summary>
    public void SetDragEnabled(bool dragEnabled)
    {
        cardPosition.gameObject.GetComponent<UIDragObject>().enabled = dragEnabled;
        cardATK.gameObject.GetComponent<UIDragObject>().enabled = dragEnabled;
        cardDEF.gameObject.GetComponent<UIDragObject>().enabled = dragEnabled;
        cardSpecial.gameObject.GetComponent<UIDragObject>().enabled = dragEnabled;
        cardTreasure.gameObject.GetComponent<UIDragObject>().enabled = dragEnabled;
    }

    /// <summary>
    /// Whatever the slot, the event card label is hidden first. X clears cardPosition's
    /// partnerInfo, POSITION cardATK, DEF cardDEF and TREASURE cardSpecial, while AWAKEITEM clears
    /// cardTreasure but keeps it active and resets the label.
    /// </summary>
    public void ClearSlot(OneGeneralInfo.SlotType slot)
    {
        this.lblEventCardGO.SetActive(false);
        if (slot == OneGeneralInfo.SlotType.X)
        {
            this.cardPosition.partnerInfo = null;
            this.cardPosition.gameObject.SetActive(false);
        }
        else if (slot == OneGeneralInfo.SlotType.POSITION)
        {
            this.cardATK.ItemInfo = null;
            this.cardATK.gameObject.SetActive(false);
        }
        else if (slot == OneGeneralInfo.SlotType.DEF)
        {
            this.cardDEF.ItemInfo = null;
            this.cardDEF.gameObject.SetActive(false);
        }
        else if (slot == OneGeneralInfo.SlotType.TREASURE)
        {
            this.cardSpecial.ItemInfo = null;
            this.cardSpecial.gameObject.SetActive(false);
        }
        else if (slot == OneGeneralInfo.SlotType.AWAKEITEM)
        {
            this.cardTreasure.ItemInfo = null;
            this.cardTreasure.gameObject.SetActive(true);
            this.labelTreasureEffectDesc.text = Main.gGlobal.texts.GetText(" has no Animation component");
        }

        // This is reached after every branch, including a slot value that matches none.
        OnSlotCleared();
    }

    // A slot cleared: the PvP screen shows this general again.
    void OnSlotCleared()
    {
        Main.gUIManager.panelPKList.UpdatePreMatchPanel(generalPos);
    }

    public void SetDragTarget(Transform target)
    {
        // All five cards get the same target.
        this.cardPosition.dragObject.target = target;
        this.cardATK.dragObject.target = target;
        this.cardDEF.dragObject.target = target;
        this.cardSpecial.dragObject.target = target;
        this.cardTreasure.dragObject.target = target;
    }

    /// <summary>
    /// This follows FillSlot step by step but uses other item calls and effect types 83 and 84. It
    /// passes false to enableCard and refreshes with Refresh.
    /// </summary>
    private void FillSlotAlternate(ref SingleCard card, UInt32 itemId, bool applyEffect, int effectType, int effectValue, byte slotType)
    {
        if (card.ItemInfo != null && applyEffect && effectValue != -1)
        {
            card.ItemInfo.ʌʋʋʊʊʍʋʌʋʌʌʌʋʊʊʌʊʍʋʌʋʌʋ(effectType, effectValue);
        }

        global::OwnedItem  compound = null;
        Main.gPlayer. itemsByUid.TryGetValue(itemId, out compound);
        if (compound != null)
        {
            if (applyEffect)
            {
                if (effectType == 83)
                {
                    compound.ʊʌʌʌʍʊʌʋʍʍʌʊʋʋʋʊʋʊʊʍʋʌʊ(generalPos);
                }
                else if (effectType == 84)
                {
                    compound.ʊʌʍʊʋʌʌʊʊʌʌʊʍʋʋʌʌʍʋʌʊʊʌ(generalPos);
                }
                else
                {
                    compound.ʍʋʌʌʋʋʍʋʊʌʍʋʊʋʍʊʍʋʋʊʋʊʊ(effectType, generalPos);
                }
            }

            card.gameObject.SetActive(true);
            card.ItemInfo = compound;
            card.enableCard(false);
            card.Refresh();
            if (ʋʌʊʊʋʋʍʋʌʋʍʌʌʋʋʌʌʊʌʌʊʌʋ)
            {
                card.swapInfo();
            }

            if (slotType == 2)
            {
                this.labelTreasureEffectDesc.text = Main.gGlobal.texts.GetText("button_B_blue");
                // The threshold here is above 1, so an item with effectSkill 1 keeps the default
                // text, whereas FillSlot would show that skill.
                if (card.ItemInfo != null && card.ItemInfo.effectSkill > 1)
                {
                    var effectInfo = Main.gGlobal.skillTable.GetSkill((UInt32)card.ItemInfo.effectSkill);
                    this.labelTreasureEffectDesc.text = effectInfo.effect;
                }
            }
        }
        else
        {
            // As in FillSlot, an unknown uid hides the card and, for slotType 2, resets the
            // treasure label.
            card.ItemInfo = null;
            card.gameObject.SetActive(false);
            if (slotType == 2)
            {
                this.labelTreasureEffectDesc.text = Main.gGlobal.texts.GetText("[-]>[FF0000]");
            }
        }
    }
}
