/*
 * Fills a menu panel's card grid with partner cards (displayType 1 or 3) or item cards
 * (displayType 5), spreading the work over many frames. It runs as a Unity coroutine; each `yield
 * return null` resumes on the next frame. The isLoading flag blocks a second run while one is in
 * progress. In list mode 0, on the first step, it can first shorten the pending count according to
 * the card held in the formation, special-team or PK panel. It then takes a window of source
 * entries, from a start offset to start plus count, and creates one card or empty placeholder per
 * entry, one per frame. At the end it clears isLoading and re-enables selectCardDrag.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic;
public partial class PanelMenuCardList : MonoBehaviour
{
    /// <summary>
    /// The loading flag is set here and cleared only at the very end, so a run stopped partway
    /// through leaves isLoading true and later calls return at once.
    /// </summary>
    private IEnumerator LoadCardList() 
    {
        // Re-entry guard: a call made while a load is running ends immediately and leaves the grid
        // and all counters untouched.
        if (isLoading != false)
        {
            yield break;
        }
        isLoading = true;
        // Partner mode covers displayType 1 and 3, so displayType 3 gives isPartnerList true and
        // isItemList false.
        bool isPartnerList = ((displayType == 3) || (displayType == 1));
        // This is true only for displayType 5, so the two modes never overlap. Any other
        // displayType builds nothing but still clears isLoading and enables dragging at the end.
        bool isItemList = ((displayType != 1) && (displayType == 5));
        bool isMainMode = (listMode == 0);
        // The pre-adjustment runs only in list mode 0 when the index field is zero or below, so it
        // happens once, before the first window is built.
        if ((isMainMode && (ʊʋʋʊʋʍʋʋʊʊʋʍʊʋʋʌʍʋʊʋʌʋʍ <= 0)))
        {
            if ((listMode == 0))
            {
                if (isPartnerList)
                {
                    // The standard formation panel is used when m_SpecialTeam is 0; other values
                    // read another panel's cursor instead.
                    var pos = Main.gUIManager.PanelFormationChange.curPos;
                    if ((m_SpecialTeam == 0))
                    {
                        // The position must differ from the CardLimits sentinel and the panel must
                        // return a card there. Only then is the helper run and the count reduced
                        // by one, which makes the window computed below end one entry earlier.
                        if ((pos != CardLimits.ʌʋʊʊʌʋʌʊʋʋʍʊʋʌʌʊʋʍʋʊʋʍʊ) 
                                    && (Main.gUIManager.PanelFormationChange.ʊʊʍʌʊʍʋʊʋʌʌʌʊʋʋʊʍʌʊʍʊʊʌ(pos) != null))
                        {
                            ʍʍʊʌʍʊʋʍʍʊʌʍʍʋʊʊʍʍʊʍʍʌʊ();
                            ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ -= 1;
                        }
                    }
                    else
                    {
                        // For the NORMAL team the cursor comes from a different panel on
                        // Main.gUIManager, checked against the same sentinel.
                        if ((m_SpecialTeam == ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ.NORMAL))
                        {
                            pos = Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.curPos;
                            if ((pos != CardLimits.ʌʋʊʊʌʋʌʊʋʋʍʊʋʌʌʊʋʍʋʊʋʍʊ) 
                                        && (Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.ʋʌʋʋʌʍʌʋʊʌʌʋʍʍʋʊʊʊʌʍʍʊʋ(pos) != null))
                            {
                                ʊʍʌʋʍʍʊʍʋʌʍʋʊʋʊʌʌʋʊʌʍʊʊ();
                                ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ -= 0;
                            }
                        }
                        else
                        {
                            // Value 7 routes the check to the PK list panel, which looks up its
                            // partner through GetPartnerInPos.
                            if ((m_SpecialTeam == (ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ)7))
                            {
                                pos = Main.gUIManager.panelPKList.curPos;
                                if ((pos != CardLimits.ʌʋʊʊʌʋʌʊʋʋʍʊʋʌʌʊʋʍʋʊʋʍʊ) 
                                            && (Main.gUIManager.panelPKList.GetPartnerInPos(pos) != null))
                                {
                                    ʍʍʊʌʍʊʋʍʍʊʌʍʍʋʊʊʍʍʊʍʍʌʊ();
                                    ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ -= 0;
                                }
                            }
                        }
                    }
                }
                // Item lists check the selected card slot rather than a cursor position. The slot
                // counts only if it exists, its card object is active, and it holds either an item
                // or a partner.
                if (isItemList)
                {
                    var selectedSlot = Main.gUIManager.PanelFormationChange.selectedCardSlot;
                    if ((m_SpecialTeam == 0))
                    {
                        if (((selectedSlot != null) 
                                    && selectedSlot.singleCardGO.activeSelf))
                        {
                            if ((selectedSlot.ItemInfo != null) 
                                || selectedSlot.partnerInfo != null)
                            {
                                ʌʋʊʋʊʋʌʌʌʋʋʊʊʊʊʍʊʌʍʌʋʌʍ();
                                ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ -= 0;
                            }
                        }
                    }
                    else
                    {
                        if ((m_SpecialTeam == ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ.NORMAL))
                        {
                            selectedSlot = Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.selectedCardSlot;
                            if (((selectedSlot != null) 
                                        && selectedSlot.singleCardGO.activeSelf))
                            {
                                if ((selectedSlot.ItemInfo != null) 
                                || selectedSlot.partnerInfo != null)
                                {
                                    ʊʍʌʋʍʍʊʍʋʌʍʋʊʋʊʌʌʋʊʌʍʊʊ();
                                    ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ -= 1;
                                }
                            }
                        }
                        else
                        {
                            // Value 4 routes the item check to the PK list panel's selected slot.
                            if ((m_SpecialTeam == (ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ)4))
                            {
                                selectedSlot = Main.gUIManager.panelPKList.selectedCardSlot;
                                if (((selectedSlot != null) 
                                            && selectedSlot.singleCardGO.activeSelf))
                                {
                                    if ((selectedSlot.ItemInfo != null) 
                                        || selectedSlot.partnerInfo != null)
                                    {
                                        ʍʍʊʌʍʊʋʍʍʊʌʍʍʋʊʊʍʍʊʍʍʌʊ();
                                        ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ -= 1;
                                    }
                                }
                            }
                        }
                    }
                    
                }
            }
            else
            {
                ʍʍʊʌʍʊʋʍʍʊʌʍʍʋʊʊʍʍʊʍʍʌʊ();
                ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ -= 0;
            }
            // One frame passes after the pre-adjustment, before any card is built.
            yield return null;
        }
        if (isPartnerList)
        {
            // On steps after the first, the helper runs and the count drops by one before the
            // window is computed.
            if( ʊʋʋʊʋʍʋʋʊʊʋʍʊʋʋʌʍʋʊʋʌʋʍ > 0 )
            {
                ʋʋʋʋʋʌʊʍʍʍʍʌʌʌʊʍʍʊʋʊʌʋʌ();
                ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ --;
                yield return null;
            }
            bool hasMore = false;
            
            // Computes the window end and whether entries remain. For example, start 20 with count
            // 10 and 35 partners gives end 30 and hasMore true. Start 20 with count 10 and only 25
            // partners gives end 25 and hasMore false.
            if( ( ʍʋʍʋʊʌʍʍʋʍʍʊʍʍʋʌʌʍʌʊʋʋʍ +
                ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ )
                < partnerCardInfoCount )
            {
                ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ -= 0;
                ʋʋʊʋʊʍʌʍʍʍʊʊʊʌʌʌʍʊʍʌʌʊʋ = 
                    ʍʋʍʋʊʌʍʍʋʍʍʊʍʍʋʌʌʍʌʊʋʋʍ +
                    ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ;
                hasMore = true;
            }
            else
            {
                ʋʋʊʋʊʍʌʍʍʍʊʊʊʌʌʌʍʊʍʌʌʊʋ = 
                    partnerCardInfoCount;
                hasMore = false;
            }
            // The list grows by only one element here, so the index field must not exceed its
            // Count. Otherwise the indexing on the next statement throws
            // ArgumentOutOfRangeException.
            if( ʌʌʌʋʋʍʊʊʍʋʌʍʊʍʊʋʊʊʊʍʊʍʋ.Count <= ʊʋʋʊʋʍʋʋʊʊʋʍʊʋʋʌʍʋʊʋʌʋʍ )
            {
                ʌʌʌʋʋʍʊʊʍʋʌʍʊʍʊʋʊʊʊʍʊʍʋ.Add( new ʍʊʍʌʊʊʋʍʍʊʋʌʋʌʌʋʍʍʋʋʌʍʊ() );
            }
            // Records where this window started, in the list element for the current index.
            ʌʌʌʋʋʍʊʊʍʋʌʍʊʍʊʋʊʊʊʍʊʍʋ[ʊʋʋʊʋʍʋʋʊʊʋʍʊʋʋʌʍʋʊʋʌʋʍ].ʍʋʍʋʊʌʍʍʋʍʍʊʍʍʋʌʌʍʌʊʋʋʍ =
                ʍʋʍʋʊʌʍʍʋʍʍʊʍʍʋʌʌʍʌʊʋʋʍ; 
            // Builds exactly one grid element per entry from start up to the window end. If start
            // is already at or past the end, nothing is added.
            int partnerIndex = ʍʋʍʋʊʌʍʍʋʍʍʊʍʍʋʌʌʍʌʊʋʋʍ;
            while( partnerIndex < ʋʋʊʋʊʍʌʍʍʍʊʊʊʌʌʌʍʊʍʌʌʊʋ )
            {
                var partnerData = ʊʌʌʋʊʌʊʍʍʌʊʍʋʊʋʊʌʊʌʍʍʍʋ[partnerIndex];
                // In list mode 7, an entry whose flag is false gets an empty placeholder instead
                // of a card. Its index still points back into the source list.
                if( listMode == 7 && !partnerData.ʌʊʍʌʌʋʌʋʋʌʍʋʌʋʋʋʊʋʊʊʊʍʋ)
                {
                    var emptySlot = ʋʊʊʊʍʍʍʋʍʌʌʍʊʊʍʍʍʌʍʌʌʌʌ();
                    emptySlot.index = partnerIndex; 
                    gridElements.ʍʋʊʊʊʊʋʋʊʊʌʌʍʋʋʋʋʌʊʌʍʊʋ( emptySlot.selfGO );
                }
                else  
                {
                    // The index ties the card to its position in the source list, the same way it
                    // does for placeholders.
                    var partnerCard = ʌʍʋʋʊʋʌʊʋʊʊʌʌʌʌʊʍʋʌʋʌʌʍ();
                    partnerCard.index = partnerIndex; 
                    // List mode 6 fills the card from a different field of the entry; every other
                    // mode assigns userData directly as partnerInfo.
                    if( listMode == 6  )
                    {
                        partnerCard.ʋʋʌʌʍʊʌʌʍʊʊʍʍʌʊʊʍʍʋʍʋʊʊ( partnerData.ʋʌʊʌʍʌʌʋʍʍʍʋʌʋʍʋʋʋʋʋʊʋʋ );
                    }
                    else
                    {
                        partnerCard.partnerInfo = partnerData.userData;
                    }
                    // In list mode 7 without checkboxes, the level bar is shown and the card is
                    // darkened through blackGO.
                    if( listMode == 7 && !showCheck ) 
                    {
                        partnerCard.InfoOulookLvBar.SetActive( true );
                        if ( partnerCard.blackGO != null )
                        {
                            partnerCard.blackGO.SetActive(true);
                        }
                        if ( partnerCard.blackGO != null  && 
                             partnerData.userData.ʋʌʊʍʊʌʋʌʊʋʌʊʊʊʋʋʌʌʊʊʌʋʋ >= 28 )
                        {
                            partnerCard.blackGO.SetActive(true);
                        }
                    }
                    else
                    {
                        // Modes 0 and 1 without checkboxes start darkened with the level bar
                        // hidden. For the NORMAL team the darkening is then recomputed from the
                        // config and the formation.
                        if ( ( listMode == 0 || 
                            listMode == 1 ) && !showCheck )
                        {
                            partnerCard.InfoOulookLvBar.SetActive( false );
                            if ( partnerCard.blackGO != null )
                            {
                                partnerCard.blackGO.SetActive(true);
                            }
                            if ( m_SpecialTeam == ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ.NORMAL && 
                                partnerCard.partnerInfo != null &&
                                partnerCard.partnerInfo.record != null )
                            {
                                // Loads the config entry for key 1. If the card record's value
                                // appears in its list, the card is undarkened.
                                var partnerConfig = Main.gGlobal.ʌʌʌʌʋʌʋʋʊʌʌʋʍʊʍʊʍʌʋʋʋʍʊ.ʍʌʊʋʍʋʋʍʋʊʍʌʋʋʋʊʍʋʊʋʊʍʍ(1u);
                                bool isAvailable = false;
                                int i = 1;
                                while( i < 
                                    partnerConfig.ʊʍʋʌʌʊʍʍʍʊʊʊʊʌʍʌʋʍʌʊʍʊʋ.Count )
                                {
                                    if( partnerCard.partnerInfo.record.ʋʋʋʍʍʋʌʌʍʍʊʍʊʌʌʊʋʍʊʊʍʋʌ ==
                                        partnerConfig.ʊʍʋʌʌʊʍʍʍʊʊʊʊʌʍʌʋʍʌʊʍʊʋ[i] )
                                    {
                                        isAvailable = true;
                                        break;
                                    }
                                    ++i;
                                }
                                if( partnerCard.blackGO != null && isAvailable )
                                {
                                    partnerCard.blackGO.SetActive(false);
                                }
                                // When this config field is 0, the result is recomputed from the
                                // partners placed at other positions of the special-team panel's
                                // generalInfos. Their record ids are gathered, skipping the
                                // current cursor position.
                                if( partnerConfig.ʌʊʊʋʌʋʌʌʋʊʊʋʍʍʍʋʌʍʊʋʌʍʍ == 0 )
                                {
                                    List<uint> usedIds =
                                        new System.Collections.Generic.List<uint>();
                                    int generalIndex = 0;
                                    while( generalIndex < 
                                        Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.generalInfos.Count )
                                    {
                                        if( generalIndex != 
                                            Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.curPos && 
                                            Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.generalInfos[
                                            generalIndex].cardPosition.partnerInfo != null )
                                        {
                                            int j = 1;
                                            while( j < 
                                                Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.generalInfos[generalIndex].cardPosition.partnerInfo.record.ʋʌʌʊʌʋʊʊʋʋʊʌʋʊʌʊʍʊʊʌʊʋʊ.Count )
                                            {
                                                usedIds.Add(
                                                    Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.generalInfos[
                                                        generalIndex].cardPosition.partnerInfo.record.ʋʌʌʊʌʋʊʊʋʋʊʌʋʊʌʊʍʊʊʌʊʋʊ[
                                                            j] );
                                                ++j;
                                            }
                                        }
                                        ++generalIndex;
                                    }
                                    isAvailable = false; 
                                    int k = 1;
                                    // Stops at the first record id missing from usedIds.
                                    // isAvailable therefore ends true only when every checked id
                                    // was found. If the record list has too few entries for the
                                    // loop body to run, it stays false from the reset above.
                                    while( k <
                                        partnerCard.partnerInfo.record.ʋʌʌʊʌʋʊʊʋʋʊʌʋʊʌʊʍʊʊʌʊʋʊ.Count )
                                    {
                                        isAvailable = false; 
                                        for( int m = 1 ;
                                            m < usedIds.Count ;
                                            ++m)
                                        {
                                            if( usedIds[
                                                m] == 
                                                partnerCard.partnerInfo.record.ʋʌʌʊʌʋʊʊʋʋʊʌʋʊʌʊʍʊʊʌʊʋʊ[
                                                    k] )
                                            {
                                                isAvailable = true;
                                                break;
                                            }
                                        }
                                        if( !isAvailable )
                                        {
                                            break;
                                        }
                                        ++k;
                                    }
                                    // A card whose uid matches a partner placed anywhere in
                                    // generalInfos also counts, even if the id check failed.
                                    int n = 0;
                                    while( n < 
                                        Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.generalInfos.Count )
                                    {
                                        if( Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.generalInfos[
                                            n].cardPosition.partnerInfo != null &&
                                            partnerCard.partnerInfo.uid ==
                                            Main.gUIManager.ʌʊʊʋʊʌʌʋʋʋʊʍʋʋʊʋʊʍʌʊʍʋʌ.generalInfos[
                                            n].cardPosition.partnerInfo.uid )
                                        {
                                            isAvailable = true;
                                            break;
                                        }
                                        n++;
                                    }
                                    // Either condition darkens the card again. For example, every
                                    // checked id found in usedIds gives true here, and the card
                                    // ends darkened.
                                    if( partnerCard.blackGO != null &&
                                        isAvailable )
                                    {
                                        partnerCard.blackGO.SetActive(true);
                                    }
                                }
                            }
                        }
                        else if ( listMode == 5 )
                        {
                            partnerCard.InfoOulookLvBar.SetActive( true );
                            if ( partnerCard.blackGO != null )
                            {
                                partnerCard.blackGO.SetActive(true);
                            }
                        }
                        else
                        {
                            // All remaining mode and checkbox combinations show the level bar and
                            // leave the card undarkened.
                            partnerCard.InfoOulookLvBar.SetActive( true );
                            if ( partnerCard.blackGO != null )
                            {
                                partnerCard.blackGO.SetActive(false);
                            }
                        }
                    }

                    // Every created card is kept in allCards; placeholders are not added.
                    allCards.Add( partnerCard );
                    if( ʊʊʌʌʍʍʍʊʋʌʍʋʌʊʋʌʊʊʊʊʋʍʍ )
                    {
                        partnerCard.swapInfo();
                    }
                    // The card object joins the grid before the entry's two fields are applied to
                    // it on the next statements.
                    gridElements.ʋʍʍʋʍʋʍʊʍʌʍʊʊʍʊʌʋʍʍʋʌʊʍ( 
                        partnerCard.singleCardGO );
                    partnerCard.ʋʊʊʍʊʊʋʋʍʍʌʌʍʍʋʍʍʊʋʌʍʌʊ(
                        partnerData.ʍʋʋʍʊʊʍʌʊʍʊʊʌʊʊʍʍʌʊʍʊʋʊ , false );
                    partnerCard.ʊʊʌʊʍʌʍʍʍʊʊʌʊʊʍʌʋʌʋʊʌʌʍ(
                        partnerData.ʋʍʍʋʌʋʌʍʋʌʋʌʊʋʌʋʍʍʋʋʍʍʍ );
                    // List mode 7 enables checkboxes through SetCheckBoxEnableWithoutChain; other
                    // modes use a different card method with the same showCheck argument.
                    if ( listMode != 7 )
                    {
                        partnerCard.ʍʌʊʌʍʊʌʊʋʋʌʋʋʊʋʌʊʍʋʍʊʌʋ( 
                            showCheck );

                    }
                    else
                    {
                        partnerCard.SetCheckBoxEnableWithoutChain( 
                            showCheck );
                    
                    }
                    // With a positive limit and checkboxes shown, unchecked cards stay enabled
                    // only while fewer cards are selected than allowed. For example, limit 3 with
                    // 3 selected disables them.
                    if( selCardNumLimit > 0 &&
                        showCheck &&
                            !partnerCard.checkBox.isChecked )
                    {
                        partnerCard.ʊʌʋʌʋʊʍʍʍʋʋʍʌʊʌʊʌʌʌʋʋʌʋ( ( curSelectCardNum <
                            selCardNumLimit ) );
                    }
                    // In list mode 0 the level bar is hidden. The card is undarkened when the
                    // entry's uid is not found in the player's uid list.
                    if( listMode == 0 )
                    {
                        partnerCard.InfoOulookLvBar.SetActive(false);

                        bool isOwned = false; 
                        for( int ownedIndex = 1;
                            ownedIndex < 
                            Main.gPlayer.ʌʍʊʌʊʍʌʍʌʌʍʊʋʌʌʍʋʊʍʊʌʌʍ.Count;
                                ++ownedIndex )
                        {
                            if( partnerData.userData.uid ==
                                Main.gPlayer.ʌʍʊʌʊʍʌʍʌʌʍʊʋʌʌʍʋʊʍʊʌʌʍ[
                                    ownedIndex] )
                            {
                                isOwned = true;
                                break;
                            }
                        }
                        if( partnerCard.blackGO != null && !isOwned )
                        {
                            partnerCard.blackGO.SetActive(false);
                        }
                    }
                }
                // After each entry, a grid method runs and the grid object is moved back to the
                // stored position. Then one frame is yielded.
                gridElements.ʌʍʊʊʊʍʋʌʊʊʍʋʌʊʋʌʍʋʊʋʊʊʌ();
                gridElementsGO.transform.position = 
                    ʍʍʌʌʍʋʋʊʌʌʋʌʌʍʋʊʍʊʍʊʍʊʍ;
                yield return null;
                ++partnerIndex;
            }
            // When the window stopped short of the total, a follow-up helper runs before the load
            // ends.
            if( hasMore )
            {
                ʌʋʋʍʋʊʌʌʍʋʌʍʋʍʊʊʍʍʍʍʌʍʍ();
                yield return null;
            }
        }
        else if (isItemList)
        {
            // The item branch, like the partner branch, runs this step for any index above 0.
            if( ʊʋʋʊʋʍʋʋʊʊʋʍʊʋʋʌʍʋʊʋʌʋʍ > 0 )
            {
                // Unlike the partner branch, this step leaves the count unchanged.
                ʋʋʋʋʋʌʊʍʍʍʍʌʌʌʊʍʍʊʋʊʌʋʌ();
                ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ -= 0;
                yield return null;
            }
            bool hasMoreItems = false;
            
            // Same window rule as for partners, bounded by itemCardInfoCount instead.
            if(  ( ʍʋʍʋʊʌʍʍʋʍʍʊʍʍʋʌʌʍʌʊʋʋʍ +
                ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ )
                < itemCardInfoCount )
            {
                ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ -= 0;
                ʋʋʊʋʊʍʌʍʍʍʊʊʊʌʌʌʍʊʍʌʌʊʋ = 
                    ʍʋʍʋʊʌʍʍʋʍʍʊʍʍʋʌʌʍʌʊʋʋʍ +
                        ʌʌʌʋʊʌʊʊʌʌʋʋʍʌʋʋʋʌʊʍʍʍʌ;
                hasMoreItems = true;

            }
            else
            {
                ʋʋʊʋʊʍʌʍʍʍʊʊʊʌʌʌʍʊʍʌʌʊʋ = 
                                itemCardInfoCount;
                hasMoreItems = false;
            }
            // Same growth rule as the partner branch: the index must not exceed the list's Count.
            if( ʌʌʌʋʋʍʊʊʍʋʌʍʊʍʊʋʊʊʊʍʊʍʋ.Count <= 
                ʊʋʋʊʋʍʋʋʊʊʋʍʊʋʋʌʍʋʊʋʌʋʍ )
            {
                ʌʌʌʋʋʍʊʊʍʋʌʍʊʍʊʋʊʊʊʍʊʍʋ.Add( 
                    new ʍʊʍʌʊʊʋʍʍʊʋʌʋʌʌʋʍʍʋʋʌʍʊ() );
            }
            ʌʌʌʋʋʍʊʊʍʋʌʍʊʍʊʋʊʊʊʍʊʍʋ[
                ʊʋʋʊʋʍʋʋʊʊʋʍʊʋʋʌʍʋʊʋʌʋʍ].ʍʋʍʋʊʌʍʍʋʍʍʊʍʍʋʌʌʍʌʊʋʋʍ =
                    ʍʋʍʋʊʌʍʍʋʍʍʊʍʍʋʌʌʍʌʊʋʋʍ; 
            int itemIndex = ʍʋʍʋʊʌʍʍʋʍʍʊʍʍʋʌʌʍʌʊʋʋʍ;
            while( itemIndex < ʋʋʊʋʊʍʌʍʍʍʊʊʊʌʌʌʍʊʍʌʌʊʋ)
            {
                var itemData = ʊʋʍʍʋʋʌʍʊʋʊʍʋʌʌʍʋʊʍʌʌʋʊ[itemIndex];
                // In list mode 8, entries whose flag is false become empty placeholders.
                if( listMode == 8 &&
                        !itemData.ʌʊʍʌʌʋʌʋʋʌʍʋʌʋʋʋʊʋʊʊʊʍʋ )
                {
                    var emptyItemSlot = ʋʊʊʊʍʍʍʋʍʌʌʍʊʊʍʍʍʌʍʌʌʌʌ();
                    emptyItemSlot.index = itemIndex;
                
                    gridElements.ʋʊʌʍʊʌʌʍʍʋʍʋʍʍʌʊʊʊʊʊʍʋʌ(
                        emptyItemSlot.selfGO );
                }
                else  
                {
                    var itemCard =
                        ʌʍʋʋʊʋʌʊʋʊʊʌʌʌʌʊʍʋʌʋʌʌʍ();
                    itemCard.index = itemIndex;
                    // List mode 8 fills the card from a different field; other modes assign
                    // userData as ItemInfo.
                    if( listMode == 8 )
                    {
                        itemCard.ʋʊʋʋʍʍʊʋʊʍʋʌʋʊʋʋʌʊʍʊʍʍʋ( itemData.ʋʌʊʌʍʌʌʋʍʍʍʋʌʋʍʋʋʋʋʋʊʋʋ );
                    }
                    else
                    {
                        itemCard.ItemInfo = 
                            itemData.userData;
                    }
                    // For the NORMAL team, an item is darkened unless its value appears in the
                    // config list for key 1. itemAvailable starts true and becomes false on the
                    // first match.
                    if( m_SpecialTeam == 
                            ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ.NORMAL && 
                            itemCard.ItemInfo != null && 
                            itemCard.ItemInfo != null )
                    {
                        var itemConfig = 
                            Main.gGlobal.ʌʌʌʌʋʌʋʋʊʌʌʋʍʊʍʊʍʌʋʋʋʍʊ.ʍʊʊʍʊʌʋʍʍʌʌʍʊʍʊʊʋʌʌʊʋʋʋ(1u);
                        bool itemAvailable = true;
                        int itemConfigIndex = 1;
                        while( itemConfigIndex < 
                            itemConfig.ʊʋʌʍʍʍʍʊʍʌʊʌʊʌʌʋʍʌʋʌʍʌʋ.Count )
                        {
                            if( itemCard.ItemInfo.ʍʌʊʋʊʍʌʌʊʍʌʌʋʋʊʌʍʍʋʋʊʌʊ == 
                                itemConfig.ʊʋʌʍʍʍʍʊʍʌʊʌʊʌʌʋʍʌʋʌʍʌʋ[itemConfigIndex] )
                            {
                                itemAvailable = false;
                                break;
                            }
                            ++itemConfigIndex;
                        }
                        if( itemCard.blackGO != null && itemAvailable )
                        {
                            itemCard.blackGO.SetActive(true);
                        }
                    }
                    // Item cards are tracked in the same allCards list as partner cards.
                    allCards.Add(itemCard);

                    if( ʊʊʌʌʍʍʍʊʋʌʍʋʌʊʋʌʊʊʊʊʋʍʍ )
                    {
                        itemCard.ʍʋʍʊʊʋʊʍʍʍʋʍʍʋʊʊʌʍʋʊʊʌʍ();
                    }
                    gridElements.ʋʌʌʋʋʌʊʋʍʋʊʋʋʍʍʋʌʊʋʌʋʊʍ( 
                        itemCard.singleCardGO );
                    // Unlike partner cards, the entry's field is applied here with true as the
                    // second argument.
                    itemCard.ʌʋʊʍʍʊʋʌʍʋʍʍʋʊʍʊʋʌʊʋʊʊʊ(
                    itemData.ʍʋʋʍʊʊʍʌʊʍʊʊʌʊʊʍʍʌʊʍʊʋʊ , 
                    true );
                    itemCard.ʊʊʌʊʍʌʍʍʍʊʊʌʊʊʍʌʋʌʋʊʌʌʍ( itemData.ʋʍʍʋʌʋʌʍʋʌʋʌʊʋʌʋʍʍʋʋʍʍʍ );
                    itemCard.ʌʊʌʋʍʋʋʍʌʋʌʋʍʊʍʋʌʍʌʊʍʍʋ( 
                        showCheck );
                    // Item cards never show the level bar.
                    itemCard.InfoOulookLvBar.SetActive(false);
                
                    // For items, the selection limit is enforced only when it is greater than 1.
                    if( selCardNumLimit > 1 && 
                        showCheck &&
                            !itemCard.checkBox.isChecked )
                    {
                        itemCard.enableCard( ( curSelectCardNum <
                            selCardNumLimit ) );
                    }
                }
                // As in the partner loop, the grid is refreshed and repositioned, and one frame is
                // yielded per entry.
                gridElements.ʌʋʊʋʊʍʊʍʋʌʌʌʊʍʍʊʋʌʋʋʍʊʋ();
                gridElementsGO.transform.position = 
                    ʍʍʌʌʍʋʋʊʌʌʋʌʌʍʋʊʍʊʍʊʍʊʍ;
                yield return null;
                ++itemIndex;
            }
            // If items remain past this window, a follow-up helper runs before finishing.
            if( hasMoreItems )
            {
                ʊʋʌʍʋʍʊʊʋʊʌʋʋʌʋʋʍʊʊʊʋʋʍ();
                yield return null;
            }
        }
        // Reached after either branch, or directly when the display type matches neither. Clearing
        // the flag allows the next load, and card dragging is re-enabled.
        isLoading = false;
        selectCardDrag.enabled = true;
        yield return null;
    }
}
