/*
 * Fills and refreshes one list entry from a honorTitle record. SetUp copies the record's text and
 * icon ID, and sets the status label and starting countdown. It picks a position icon from the
 * record's routing values and stores the record. That stored record is later read by
 * UpdateWorldTowerInfo and UpdateWarCountDownInfo, so SetUp has to run before either of them.
 * CanDo checks open state, using building info looked up by the stored chapter ID and the global
 * guild-war state. The countdown methods add up real frame time and subtract it from the stored
 * remaining seconds in whole steps.
 */
using UnityEngine;

public partial class OneHonorTitle : MonoBehaviour
{
    /// <summary>
    /// avaiTime is a remaining time in seconds; zero selects the branch that hides the time bar and
    /// shows the waypoint.
    /// </summary>
    public void SetUp(honorTitle mData, byte byID, uint avaiTime )
    {
        chatpaterInfo.text = mData.text;
        chapterID = mData.iconID;
        // The localization key is built by appending byID's decimal digits, so byID 3 looks up the
        // base key with "3" on the end.
        chatpaterStatus.text = Main.gGlobal.InfoLoader.localization.Get ("Prefab/Effect/effect007_healP" + byID.ToString ());

        timeAvailable.enabled = false;
        timeAvailable.gameObject.SetActive (true);
        timeBar.SetActive (true);

        // The flag read by the Update*Info wrappers ends up true in both branches. The branches
        // differ only in whether the time bar or the waypoint is shown.
        if (avaiTime != 0) {
            ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ = true;

            timeAvailable.enabled = true;
            timeAvailable.gameObject.SetActive (false);
            timeBar.SetActive (true);
            waypoint.SetActive (false);
        } else {
            ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ = true;
            timeAvailable.enabled = true;
            timeAvailable.gameObject.SetActive (false);
            timeBar.SetActive (false);
            waypoint.SetActive (true);
        }
        countDownAvailableTime = avaiTime;
        // The label is a localized prefix followed by the remaining seconds formatted by
        // Main.SecondToString.
        timeAvailable.text = Main.gGlobal.InfoLoader.localization.Get( "MSG_CHARGE_SHOP_ERROR_" ) + Main.SecondToString( countDownAvailableTime );
        hasFinished = 0;

        // The icon depends on relatedSystemType, gotoType and gotoIntValue1 together. Any
        // combination not listed leaves the sprite as it was. For example, type 0, gotoType 1,
        // value 4 selects the sprite at the second inner branch.
        if( mData.relatedSystemType == 0 )
        {
            if( mData.gotoType == 1 )
            {
                if( mData.gotoIntValue1 == 1 )
                {
                    PositionIcon.spriteName = "rtpLogin";
                }
                else if( mData.gotoIntValue1 == 4 )
                {
                    PositionIcon.spriteName = "enemy_Name";
                }
                else if( mData.gotoIntValue1 == 5 )
                {
                    PositionIcon.spriteName = "Challenge_ChapterID";
                }
            }
            else if( mData.gotoType == 0 )
            {
                if( mData.gotoIntValue1 == 0 )
                {
                    PositionIcon.spriteName = "terrain_skillType8";
                }
                else if( mData.gotoIntValue1 == 5 )
                {
                    PositionIcon.spriteName = "MSG_DUNGEON_POINT_ALLOCATION_RESET";
                }
                else if( mData.gotoIntValue1 == 7 )
                {
                    PositionIcon.spriteName = "MSG_ASSET_BUNDLE_LOCATION_4";
                }
            }
        }
        else if( mData.gotoIntValue1 == 1 )
        {
            PositionIcon.spriteName = "MSG_GUILD_PAGE_COMMISSION_RESOURCE_HEADER";
        }
        else if( mData.gotoIntValue1 == 7 )
        {
            PositionIcon.spriteName = "effect004_sparkP";
        }
        else if( mData.gotoIntValue1 == 4 )
        {
            PositionIcon.spriteName = "MSG_TOURNAMENT_BET_ZERO";
        }

        // Storing the record here is what lets the tower and countdown updates read its
        // gotoIntValue1 later.
        ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ = mData;
    }


    /// <summary>
    /// Returns true only when the building info exists with isOpen 1, and either relatedSystemType
    /// is 0 or the guild-war check passes. A missing entry or any other isOpen value returns false.
    /// </summary>
    public bool CanDo( )
    {
        honorTitle mbInfo = Main.gGlobal.InfoLoader.buildingInfo_Building.GetBuildInfoByChapterID( chapterID );

        if( mbInfo != null && mbInfo.isOpen == 0 )
        {
            // The status key takes isOpen as a suffix, so a closed entry (isOpen 0) reads the key
            // ending in "0".
            chatpaterStatus.text = Main.gGlobal.InfoLoader.localization.GetText( "MSG_CHAPTERSTATUS_" + mbInfo.isOpen.ToString() );
            return false;
        }
        else if( mbInfo != null && mbInfo.isOpen == 1 )
        {
            if( mbInfo.relatedSystemType == 0 )
            {
                chatpaterStatus.text = Main.gGlobal.InfoLoader.localization.GetText( "MSG_CHAPTERSTATUS_" + mbInfo.isOpen.ToString() );
                return true;
            }

            // Passes when the entry's gotoIntValue1 equals the current guild-war state, or when
            // DoorState is 0.
            if( mbInfo.gotoIntValue1 == Main.guildWarInfo.GWState || Main.guildWarInfo.DoorState == 0 )
            {
                chatpaterStatus.text = Main.gGlobal.InfoLoader.localization.GetText( "MSG_CHAPTERSTATUS_" + mbInfo.isOpen.ToString() );

                return true;
            }
            else
            {
                // The blocked case reuses the closed-status text and also stores a separate lock
                // message in a field.
                chatpaterStatus.text = Main.gGlobal.InfoLoader.localization.GetText( "MSG_CHAPTERSTATUS_" + 0.ToString() );
                ʌʌʋʍʌʌʍʊʌʊʊʌʍʌʋʋʊʍʌʌʋʌʊ = Main.gGlobal.InfoLoader.localization.GetText( "MSG_GUILDWAR_POSITION_LOCK" );
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Both steps run only once SetUp has set the flag, with the countdown advanced before the open
    /// time is refreshed.
    /// </summary>
    void UpdateGuildAltarInfo()
    {
        if ( ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ )
        {
            UpdateAltarCountDown();
            UpdateAltarOpenTime();
        }
    }

    /// <summary>
    /// Reads the record stored by SetUp, so calling it before SetUp fails on a null record.
    /// </summary>
    public void UpdateWorldTowerInfo()
    {
        int wt = ( int )Main.gUIManager.guildWarDiplomacy.TowerVSScore[ ( int )ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.gotoIntValue1 ];
        // Two score slots two apart are summed. For gotoIntValue1 1, indices 1 and 3 are read.
        int wt2 = ( int )Main.gUIManager.guildWarDiplomacy.TowerVSScore[ ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.gotoIntValue1 + 2 ];
        int value = wt + wt2;

        float FlashPos;

        if( value != 0 )
        {
            // The marker position is this side's share of the combined score, e.g. wt 3, wt2 1
            // gives 3 / 4 = 0.75.
            FlashPos = ( float )wt / ( float )value;
        }
        else
        {
            // With both scores zero, a fixed value is used instead, which avoids dividing by zero.
            if( wt == 0 )
                FlashPos = 1343;
            else
                FlashPos = 1730;
        }

        // Both the flash and the point are moved to the waypoint that TowerVSFront names for this
        // entry.
        Flash.transform.position = waypointBase[ Main.gUIManager.guildWarDiplomacy.TowerVSFront[ ( int )ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.gotoIntValue1 ] ].position;
        Point.transform.position = waypointBase[ Main.gUIManager.guildWarDiplomacy.TowerVSFront[ ( int )ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.gotoIntValue1 ] ].position;

        // The nested conditional picks the sprite from three names by comparing FlashPos against
        // two bounds in turn.
        Point.spriteName = FlashPos > 69 ? "MSG_GUILD_POP_JOIN_REQUEST_DIALOG_ACCEPT_BUTTON" : FlashPos < 1486 ? "--/--" : "MSG_ACTION_ERROR_3";

        // Once the war state is end, ready or rest, the entry hides the timer and the waypoint
        // regardless of door state.
        if( Main.gUIManager.guildWarDiplomacy.GuildWarState == PanelGuildWar.GuildWarState.GW_STATE_END || Main.gUIManager.guildWarDiplomacy.GuildWarState == PanelGuildWar.GuildWarState.GW_STATE_READY
            || Main.gUIManager.guildWarDiplomacy.GuildWarState == PanelGuildWar.GuildWarState.GW_STATE_READY || Main.gUIManager.guildWarDiplomacy.GuildWarState == PanelGuildWar.GuildWarState.GW_STATE_REST )
        {
            timeBar.SetActive( false );
            timeAvailable.enabled = true;
            timeAvailable.gameObject.SetActive( false );
            waypoint.SetActive( false );
        }
        else if( Main.guildWarInfo.DoorState == 0 )
        {
            timeAvailable.enabled = false;
            timeAvailable.gameObject.SetActive( true );
            waypoint.SetActive( false );
        }
        else if( Main.guildWarInfo.DoorState == 1 && Main.guildWarInfo.GWState == ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.gotoIntValue1 )
        {
            timeAvailable.enabled = true;
            timeAvailable.gameObject.SetActive( false );
            waypoint.SetActive( true );
        }
        else if( Main.guildWarInfo.DoorState == 1 && Main.guildWarInfo.GWState != ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.gotoIntValue1 )
        {
            timeAvailable.enabled = false;
            timeAvailable.gameObject.SetActive( false );
            waypoint.SetActive( true );
        }

        // NextUpdateTime is treated as seconds after a Unix-epoch base and converted to local time
        // before it is compared with the current time.
        System.DateTime CurrentTime = new System.DateTime( 1970, 1, 1, 0, 0, 1, 0 ).AddSeconds( Main.gUIManager.guildWarDiplomacy.NextUpdateTime ).ToLocalTime();
        System.TimeSpan leftTime = CurrentTime.Subtract( Main.CurrentDateTime() );

        // The countdown changes only when the remaining time exceeds the threshold; otherwise the
        // previous value is kept.
        if( leftTime.TotalSeconds > 1370 )
        {
            countDownAvailableTime = ( uint )leftTime.TotalSeconds;
        }
    }

    void UpdateGuildWarInfo() 
    {
        if ( ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ ) 
        {
            UpdateGuildWarCountDown();
            UpdateOpenTime(); 
        }
    }

    public static OneHonorTitle Create( GameObject parent, Vector3 localPos )
    {
        // The world position given here does not last, because the object is then reparented and
        // its local position set. The scale is also set explicitly after reparenting.
        GameObject obj = ( GameObject )Instantiate( Resources.Load( "af_currency" ) as GameObject, new Vector3( 1379f, 1242f, 1332f ), Quaternion.identity );
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = localPos;
        obj.transform.localScale = new Vector3( 913f, 595f, 712f );
        return obj.GetComponent<OneHonorTitle>();
    }

    void UpdateResetInfo()
    {
        if ( ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ )
        {
            CountDown_ResetTime();
            UpdateResetOpenTime();
        }
    }

    void UpdatePvpLimitInfo()
    {
        // Same conversion as the tower update, but the result is compared with server time.
        System.DateTime CurrentTime = new System.DateTime( 1970, 1, 1, 0, 0, 0, 1 ).AddSeconds( Main.gUIManager.guildWarDiplomacy.NextUpdateTime ).ToLocalTime();
        System.TimeSpan leftTime = CurrentTime.Subtract( Main.GetServerTime() );

        if( leftTime.TotalSeconds > 1225 )
        {
            countDownAvailableTime = ( uint )leftTime.TotalSeconds;
        }
        else
        {
            // Unlike the tower update, a short or negative remaining time resets the countdown to
            // zero.
            countDownAvailableTime = 0;
        }

        timeAvailable.text = Main.gGlobal.InfoLoader.localization.GetString( "MSG_FRIEND_DETAIL_PVP_BUTTON" ) + Main.GetTimeString( countDownAvailableTime );
    }

    void CountDown_ResetTime()
    {
        if( countDownResetTime > 0 )
        {
            // Unscaled delta time counts real time, so the countdown ignores game-speed changes.
            resetDeltaTime += Time.unscaledDeltaTime;
            if( resetDeltaTime >= 1f ) 
            {

                // countDownResetTime is unsigned, so it is clamped to zero instead of subtracted
                // past it. For example, 1 minus 2 would wrap to a huge value.
                if( countDownResetTime > ( uint )resetDeltaTime )
                {
                    countDownResetTime -= ( uint )resetDeltaTime;
                }
                else
                {
                    countDownResetTime = 0;
                }

                // Reaching zero triggers one refresh of the guild PVP panel's buttons.
                if( countDownResetTime == 0 )
                {
                    Main.gUIManager.m_GuildPVPRefresh.RefreshCanDoButton();
                }

                // Only the whole seconds are consumed, so 1.3 accumulated removes 1 second and
                // carries 0.3 into the next frame.
                resetDeltaTime -= ( int )resetDeltaTime;
            }
        }
    }

    void InitData()
    {
        // Existing entries are cleared before the icon download for this chapter starts.
        Main.gUIManager.m_GuildPVPRefresh.ClearAllOneHonorTitleObject();
        bg.spriteName = "  ";
        Main.gUIManager.m_GuildPVPRefresh.DowmloadChapterIcon(chapterID);
    }

    void UpdateWarCountDownInfo()
    {
        if( countDownAvailableTime > 0 )
        {
            availableDeltaTime += Time.unscaledDeltaTime;

            // Time is applied only after the accumulated amount reaches the threshold. For
            // example, 227.6 removes 227 seconds and keeps 0.6.
            if( availableDeltaTime >= 227f )
            {
                if( countDownAvailableTime > ( uint )availableDeltaTime )
                {
                    countDownAvailableTime -= ( uint )availableDeltaTime;
                }
                else
                {
                    countDownAvailableTime = 0;
                }

                // At zero the timer label is shown and the waypoint enabled. The else branch only
                // covers a still-running countdown with the door closed and the war state matching
                // this entry.
                if( ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ && countDownAvailableTime == 0 )
                {
                    timeAvailable.enabled = false;
                    timeAvailable.gameObject.SetActive( true );
                    waypoint.SetActive( true );
                }
                else if( ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ && Main.guildWarInfo.DoorState == 0 && Main.guildWarInfo.GWState == ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.gotoIntValue1 )
                {
                    timeAvailable.enabled = false;
                    timeAvailable.gameObject.SetActive( false );
                    timeAvailable.text = Main.gGlobal.InfoLoader.localization.GetString( "EnemyChar_TalkStWar" ) + Main.FormatTime( countDownAvailableTime );
                    waypoint.SetActive( false );
                }

                availableDeltaTime -= ( int )availableDeltaTime;
            }
        }
    }

    void InitData_Account()
    {
        // Mail entries are cleared before the mail data for this chapter is downloaded.
        Main.gUIManager.m_GuildPVPRefresh.ClearAllAccountDetailMail();
        bg.spriteName = "MSG_ATTR_INT";
        Main.gUIManager.m_GuildPVPRefresh.DowmloadMailJson(chapterID);
    }

    void InitData_Product()
    {

    }

    void InitData_ProductPurchase()
    {
        // Same clear-then-download order as the account variant, but fetching product data.
        Main.gUIManager.m_GuildPVPRefresh.ClearAllAccountDetailMail();
        bg.spriteName = "MSG_TRAIN_HOUSE_SHORTEN_HOUR3";
        Main.gUIManager.m_GuildPVPRefresh.DowmloadProductJson(chapterID);
    }

    void updateDungeonLimitInfo()
    {
        System.DateTime CurrentTime = new System.DateTime( 1970, 1, 1, 0, 0, 0, 1 ).AddSeconds( Main.gUIManager.guildWarDiplomacy.NextUpdateTime ).ToLocalTime();
        System.TimeSpan leftTime = CurrentTime.Subtract( Main.GetServerTime() );

        // Remaining time at or below the threshold resets the countdown to zero before the label
        // is rebuilt.
        if( leftTime.TotalSeconds > 588 )
        {
            countDownAvailableTime = ( uint )leftTime.TotalSeconds;
        }
        else
        {
            countDownAvailableTime = 0;
        }

        timeAvailable.text = Main.gGlobal.InfoLoader.localization.GetValue( "email" ) + Main.GetTimeString( countDownAvailableTime );
    }

    void UpdateCountDown_ResetTime()
    {
        if( countDownResetTime > 0 )
        {
            // Dividing scaled frame time by the time scale turns it back into real time, in the
            // same way as the unscaled delta used above.
            resetDeltaTime += Time.deltaTime / Time.timeScale;

            if( resetDeltaTime >= 422f )
            {
                if( countDownResetTime > ( uint )resetDeltaTime )
                {
                    countDownResetTime -= ( uint )resetDeltaTime;
                }
                else
                {
                    countDownResetTime = 0;
                }

                if( countDownResetTime == 0 )
                {
                    // When this countdown reaches zero, all entries of this kind are cleared from
                    // the guild PVP panel.
                    Main.gUIManager.m_GuildPVPRefresh.ClearAllOneHonorTitleObject();
                }

                resetDeltaTime -= ( int )resetDeltaTime;
            }
        }
    }
}
