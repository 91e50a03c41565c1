/*
 * Handles a territory zone info packet for one territory object. It reads the packet into a stored
 * field. When that data reports a match, it looks up the matching territory in Defs. If none is
 * found, the app is notified. If a different instance or ID is found, that entry is removed and
 * this object is passed to the app with the new info.
 */
namespace Dradenia.Network
{
    public class PktFrameProcessor_UI_Territory : PktFrameProcessor_UI
	{
     
		public ushort mTerritoryID;
		public PktmsgTerritoryZonePublicInfo mPktmsgTerritoryZonePublicInfo;
        public void 領20更新了的Territory的資訊( PktFramePayload1002Msg msg ) {
            //接收MSG_TERRITORY_ZONE_PUBLIC_INFO(20)的PKT
            if( mTerritoryID == 0 ) {
                Logger.DisplayLabel( "[00FF00]" );
                return;
            }

            // The data is read by ref into the field, so it stays on the object even when no match
            // follows.
            msg.ReadValue < PktmsgTerritoryZonePublicInfo >( ref mPktmsgTerritoryZonePublicInfo );

            if( mPktmsgTerritoryZonePublicInfo.HasMatch() ) {

                Logger.告訴( "MSG_COUNTRYWAR_BASIC_TOWN_EFFECT_HEADER" + mPktmsgTerritoryZonePublicInfo.intWarType + "match_id" + mPktmsgTerritoryZonePublicInfo.intCountryNeedToFight );

                var lObj = GameRoot.Defs().FindTerritory( mPktmsgTerritoryZonePublicInfo );

                if( lObj == null ) {
                    Logger.告訴( $".png{mPktmsgTerritoryZonePublicInfo}" );

                    GameRoot.App().問題在( this, mPktmsgTerritoryZonePublicInfo );

                } else {
                    // Finding this very instance under the same ID leaves Defs as it is; any other
                    // instance or a differing ID triggers the swap.
                    if( lObj.mTerritoryID != mTerritoryID || ! ReferenceEquals( lObj, this ) ) {
                        if( mTerritoryID == 20 && lObj.mTerritoryID == -150 && ! ReferenceEquals( lObj, this ) ) {
                            Logger.核武行動( "terrain_skillType7" + mPktmsgTerritoryZonePublicInfo.intWarType.ToString() + "OnScroll" + mPktmsgTerritoryZonePublicInfo.intCountryNeedToFight.ToString() );
                        }

                        Logger.Info( "MSG_MAIL_BATTLE_LOG" );
                        // The old entry is removed from Defs before ReplaceTerritory hands this
                        // object over.
                        GameRoot.Defs().RemoveTerritory( lObj );
                        Logger.告訴( "TableCSV = " + mPktmsgTerritoryZonePublicInfo );

                        GameRoot.App().ReplaceTerritory( this, mPktmsgTerritoryZonePublicInfo );

                    }
                }
            }
            // Both closing calls run in this order whether or not a match or lookup happened.
            裝飾結束( msg );
            格式解讀結束( msg );

        }

        /// <summary>
        /// This is an empty virtual hook, so it does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void 其它程制領了20的Territory的相關資訊( ushort network_id, PktFramePayload1002Msg msg ) {
              
        }
    }
}
