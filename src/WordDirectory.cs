/*
 * Loads records from XML strings into one public dictionary keyed by each record's Key, then
 * answers lookups by key and lists filtered by MapName. Each loader builds a reader from a new
 * XMLNode, starts it, and loops until its end test. On each pass it fills a fresh
 * DictionaryGuildChapter with six Read calls, adds it under its Key, and advances the reader. The
 * constructor runs LoadFromStream, so an instance is populated as soon as it exists, and any other
 * loader called later adds to the same dictionary. A separate atlas slot is shared by the many
 * SetAtlas and GetAtlas methods and plays no part in loading or querying.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// An instance's contents depend on which loaders have run and in what order, because every loader
/// writes into mGuildHash and every query reads from it.
/// </summary>
public class WordDirectory
{
	/// <summary>
	/// This single slot backs every SetAtlas and GetAtlas method, so whichever setter ran last
	/// decides what all getters return. No loader or query reads or writes it.
	/// </summary>
	private UIAtlas mAtlas;

	/// <summary>
	/// Returns the shared slot as it stands. Before any SetAtlas call it holds the field's default
	/// value.
	/// </summary>
	public UIAtlas GetAtlas() {
		return mAtlas;
	}

	/// <summary>
	/// Overwrites the shared slot. Any later SetAtlas call, whatever its number, replaces this
	/// value for every getter.
	/// </summary>
	public void SetAtlas( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public void SetAtlas2( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public UIAtlas GetAtlas2() {
		return mAtlas;
	}

	public void SetAtlas3( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	/// <summary>
	/// This loader has the same loop shape as LoadFromStream but uses CreateReader1, Start1, IsEnd1
	/// and Next1. Its Read1 to Read5 overloads fill Key, Value, MapName, Explain, Character and
	/// Title in that order, using the labels given.
	/// </summary>
	public void LoadFromStream2( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader1( xml );
		xmlStreamReader.Start1();
		while( !xmlStreamReader.IsEnd1() ) {
			// A new object is made on every pass, so stored entries never share an instance and
			// the out arguments below write into this record only.
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read1( "MSG_CARD_SORT_HEADER_", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read2( "0", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read1( "BattleScene/avatar/Avatar3Atlas", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read3( ">", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read4( "MSG_GUILD_PAGE_ALTAR_BUTTON_RESET", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read5( ".png", out dictionaryGuildChapter.Title );
			// Add, not the indexer, is used here. A Key already present, whether from this loop or
			// an earlier loader, throws ArgumentException, and the entries added before it stay in
			// the dictionary.
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			// This advance runs only after the record is stored, so a throwing Add ends the load
			// without advancing.
			xmlStreamReader.Next1();
		}
	}

	public UIAtlas GetAtlas3() {
		return mAtlas;
	}

	/// <summary>
	/// Scans every entry and collects those whose MapName equals chapterId. The result is a new
	/// list, empty and never null when nothing matches, in the dictionary's enumeration order.
	/// Example: three entries with MapName 3, 5 and 3, queried with chapterId 3, give a list of the
	/// two entries holding 3. Cost grows with the total entry count, not with the match count.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	public UIAtlas GetAtlas4() {
		return mAtlas;
	}

	/// <summary>
	/// Checks ContainsKey before using the indexer, so a missing id returns null instead of letting
	/// the indexer throw KeyNotFoundException. Example: with keys 1 and 2 loaded, passing 7 returns
	/// null. The object returned is the stored instance, so editing its fields changes what later
	/// lookups and lists see.
	/// </summary>
	public DictionaryGuildChapter GetInfo( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// This loader pairs CreateReader2 with Start2, IsEnd2 and Next2. It reads Key and MapName
	/// through Read6 and Value and Explain through plain Read, then adds each record under its Key.
	/// </summary>
	public void LoadFromStream3( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader2( xml );
		xmlStreamReader.Start2();
		while( !xmlStreamReader.IsEnd2() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read6( "MSG_CHARGE_SHOP_ITEM_BOX_BUY_BUTTON", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read( "--:--:--", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read6( "dailymission_num", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read( "[-]", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read7( "level_6", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read8( "[00FF00]", out dictionaryGuildChapter.Title );
			// A repeated Key throws here as in every loader, so loading data that overlaps an
			// earlier load fails partway.
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next2();
		}
	}

	public void SetAtlas4( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	/// <summary>
	/// This loader pairs CreateReader3 with Start3, IsEnd3 and Next3. It fills the six fields
	/// through Read1, Read9, Read10, Read, Read11 and Read5 in that order.
	/// </summary>
	public void LoadFromStream4( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader3( xml );
		xmlStreamReader.Start3();
		while( !xmlStreamReader.IsEnd3() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read1( "MSG_TOURNAMENT_GET_PRIZE_ERROR", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read9( "Prefab/UI/PanelDLProgressBar", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read10( "MSG_CHANGE_NAME_NO_BUTTON", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read( "[一-龥]", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read11( "MSG_MAIL_UnLOCK_ERROR_", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read5( "soldier_Name", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next3();
		}
	}

	/// <summary>
	/// This loader builds its reader with CreateReader1 but starts it with Start3, tests IsEnd3 and
	/// advances with Next4. The Read10, Read9, Read3, Read10, Read12 and Read8 calls fill the
	/// fields in the usual order.
	/// </summary>
	public void LoadFromStream5( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader1( xml );
		xmlStreamReader.Start3();
		while( !xmlStreamReader.IsEnd3() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read10( "CommissionChapter_Name", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read9( "MSG_GUILD_PAGE_WAR_ATTACKING_ATTACK_HEADER", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read3( "level_5", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read10( "MSG_CHANGE_NAME_NO_BUTTON", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read12( "RTP_WarCity", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read8( ".png", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next4();
		}
	}

	public void SetAtlas5( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public void SetAtlas6( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public UIAtlas GetAtlas5() {
		return mAtlas;
	}

	/// <summary>
	/// Same null-on-miss lookup as GetInfo, reading the same dictionary, so both return the same
	/// stored object for a given id.
	/// </summary>
	public DictionaryGuildChapter GetInfo2( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// This loader uses CreateReader2, Start4, IsEnd3 and Next3, with Read10, Read, Read13, Read3,
	/// Read7 and Read9 filling Key through Title.
	/// </summary>
	public void LoadFromStream6( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader2( xml );
		xmlStreamReader.Start4();
		while( !xmlStreamReader.IsEnd3() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read10( "MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read( ".png", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read13( "rtpFBLoginAC", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read3( "Prefab/UI/DailyMissionShot", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read7( "MSG_ATTR_INT", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read9( "item_type", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next3();
		}
	}

	public void SetAtlas7( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	/// <summary>
	/// Null when id is absent, otherwise the stored entry itself. There is no copy.
	/// </summary>
	public DictionaryGuildChapter GetInfo3( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// Two hash lookups per call, ContainsKey then the indexer, with the same result as GetInfo.
	/// </summary>
	public DictionaryGuildChapter GetInfo4( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// This loader uses CreateReader4, Start2, IsEnd1 and Next4. The Read14, Read5, Read1, Read,
	/// Read15 and Read5 calls fill the six fields.
	/// </summary>
	public void LoadFromStream7( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader4( xml );
		xmlStreamReader.Start2();
		while( !xmlStreamReader.IsEnd1() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read14( "/CharInfo/Scene", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read5( "Lv MAX", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read1( "[FF0000]", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read( "Prefab/UI/OneGuildMember", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read15( "/", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read5( "name", out dictionaryGuildChapter.Title );
			// Because the key is Key as read by Read14 in this pass, two passes yielding the same
			// Key stop the load with an exception.
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next4();
		}
	}

	public void SetAtlas8( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public void SetAtlas9( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	/// <summary>
	/// This loader uses CreateReader5, Start3, IsEnd1 and Next5. It fills Title through Read16,
	/// after Read3, Read9, Read1, Read10 and Read12 have filled the other fields.
	/// </summary>
	public void LoadFromStream8( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader5( xml );
		xmlStreamReader.Start3();
		while( !xmlStreamReader.IsEnd1() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read3( "MSG_GUILD_PAGE_ONE_APPLICANT_RENOW_HEADER", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read9( "rank_SS", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read1( "MSG_GUILD_PAGE_STORE_CONTRIBUTION_HEADER", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read10( "button_disable", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read12( "buff014_p", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read16( "[B8860B] - [-][FF0000]", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next5();
		}
	}

	/// <summary>
	/// This loader uses CreateReader6, the plain Start, IsEnd3 and Next2. Key comes from Read3 and
	/// the remaining fields from Read16, Read, Read10, Read4 and Read16.
	/// </summary>
	public void LoadFromStream9( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader6( xml );
		xmlStreamReader.Start();
		while( !xmlStreamReader.IsEnd3() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read3( "^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([a-zA-Z0-9\\-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read16( "/", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read( "MSG_DUNGEON_RECOVER_HP_CONFIRM", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read10( "0", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read4( "0", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read16( "btn_b_top", out dictionaryGuildChapter.Title );
			// Entries from earlier loaders stay, so this loop only grows the dictionary. Nothing
			// here clears or replaces an entry.
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next2();
		}
	}

	public UIAtlas GetAtlas6() {
		return mAtlas;
	}

	/// <summary>
	/// Same filter as GetListByChapter over the same dictionary. An entry whose MapName equals
	/// chapterId appears once per call, since each key is stored only once.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter2( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// Builds a fresh list on each call, so callers may change the returned list without affecting
	/// mGuildHash. The elements are still the stored objects.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter3( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// Visits all entries even after finding matches, so a chapter with zero entries costs a full
	/// scan and returns an empty list.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter4( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	public UIAtlas GetAtlas7() {
		return mAtlas;
	}

	public UIAtlas GetAtlas8() {
		return mAtlas;
	}

	public void SetAtlas10( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public UIAtlas GetAtlas9() {
		return mAtlas;
	}

	/// <summary>
	/// This loader uses CreateReader7, Start1, IsEnd2 and Next6, filling the fields with Read6,
	/// Read5, Read13, Read10, Read17 and Read5.
	/// </summary>
	public void LoadFromStream10( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader7( xml );
		xmlStreamReader.Start1();
		while( !xmlStreamReader.IsEnd2() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read6( "WaitOpenCardComplete", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read5( "MSG_RANKING_RANK", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read13( "Quest_Target_id", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read10( "/", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read17( "\nLV ", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read5( "btn_off", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next6();
		}
	}

	/// <summary>
	/// Matches on MapName only. Key and every other field are ignored by this filter.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter5( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	public void SetAtlas11( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	/// <summary>
	/// This loader uses CreateReader8, Start4, IsEnd3 and Next6. Its Read13, Read2, Read3, Read6,
	/// Read4 and Read5 calls fill Key through Title.
	/// </summary>
	public void LoadFromStream11( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader8( xml );
		xmlStreamReader.Start4();
		while( !xmlStreamReader.IsEnd3() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read13( "MSG_ATTRI_TYPE_2", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read2( "MSG_FRIEND_DETAIL_MAIL_BUTTON", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read3( "rank_C", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read6( "rank_SR", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read4( "WP_maxpoint", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read5( "item_F04", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next6();
		}
	}

	/// <summary>
	/// Returns entries in dictionary enumeration order, which is not sorted by Key or MapName.
	/// Callers needing an order must sort the result.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter6( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// Returns null for an absent id, so callers must null-check before reading fields of the
	/// result.
	/// </summary>
	public DictionaryGuildChapter GetInfo5( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	public UIAtlas GetAtlas10() {
		return mAtlas;
	}

	/// <summary>
	/// Lookup against the same shared dictionary. An entry added directly to the public mGuildHash
	/// is found here too.
	/// </summary>
	public DictionaryGuildChapter GetInfo6( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	public UIAtlas GetAtlas11() {
		return mAtlas;
	}

	/// <summary>
	/// Example: an empty dictionary gives an empty list for any chapterId.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter7( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	public UIAtlas GetAtlas12() {
		return mAtlas;
	}

	/// <summary>
	/// Null-on-miss lookup. It never throws for an unknown id, because the indexer runs only after
	/// ContainsKey has returned true.
	/// </summary>
	public DictionaryGuildChapter GetInfo7( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// Same result as GetInfo for any id, since every GetInfo method reads mGuildHash the same way.
	/// </summary>
	public DictionaryGuildChapter GetInfo8( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// This loader uses CreateReader9, the plain Start, IsEnd2 and Next6. The first read is Read18
	/// into Key, followed by Read8, Read10, Read, Read7 and Read into the other fields.
	/// </summary>
	public void LoadFromStream12( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader9( xml );
		xmlStreamReader.Start();
		while( !xmlStreamReader.IsEnd2() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read18( "Char_StSTR", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read8( "Battle_unit_Frame (5)", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read10( "rtpPwd", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read( "MSG_GUILD_PAGE_NO_GUILD_NOTICE", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read7( "WarCity_MTarget_id", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read( "MSG_COPPER_PAGE_BUY_ITEM_CD", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next6();
		}
	}

	/// <summary>
	/// Example: if entry 10 has MapName 2 and entry 11 has MapName 4, chapterId 4 returns a
	/// one-item list with entry 11.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter8( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// Returns the stored record for id, or null if no loader added that key.
	/// </summary>
	public DictionaryGuildChapter GetInfo9( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	public UIAtlas GetAtlas13() {
		return mAtlas;
	}

	/// <summary>
	/// This loader uses CreateReader10, Start3, IsEnd4 and Next7. Read6, Read, Read18, Read14,
	/// Read7 and Read2 fill the six fields.
	/// </summary>
	public void LoadFromStream13( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader10( xml );
		xmlStreamReader.Start3();
		while( !xmlStreamReader.IsEnd4() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read6( "Prefab/UI/MissionDetail", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read( "MSG_ACCEPT_FRIEND_SUCCESS", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read18( ": ", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read14( "MSG_GUILD_MODIFY_DESC_DIALOG_CANCEL_BUTTON", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read7( "RTP_ChallengeChapter", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read2( "MSG_ENCHANT_IDENTIFICATION_MIN", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next7();
		}
	}

	/// <summary>
	/// Linear filter on MapName that returns a new list, possibly empty.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter9( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// Each call rescans the whole dictionary, so repeated calls for the same chapter repeat the
	/// full cost.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter10( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	public UIAtlas GetAtlas14() {
		return mAtlas;
	}

	/// <summary>
	/// This loader uses CreateReader11, the plain Start, IsEnd3 and Next1. Its reads are Read10,
	/// Read16, Read1, Read, Read19 and Read8.
	/// </summary>
	public void LoadFromStream14( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader11( xml );
		xmlStreamReader.Start();
		while( !xmlStreamReader.IsEnd3() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read10( "MSG_FRIEND_INFO_LEVEL", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read16( "\n[FFD700]", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read1( "Char_Arms", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read( "RTP/itemImg/", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read19( ".png", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read8( "MSG_BUTTON_CONFIRM", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next1();
		}
	}

	/// <summary>
	/// Only exact equality with chapterId selects an entry. There is no range or partial match.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter11( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// The result holds references to stored records, not copies.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter12( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	public UIAtlas GetAtlas15() {
		return mAtlas;
	}

	/// <summary>
	/// This loader uses CreateReader12, Start1, the plain IsEnd and Next7. Key is read with plain
	/// Read, then Read5, Read6, Read6, Read7 and Read9 fill the remaining fields.
	/// </summary>
	public void LoadFromStream15( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader12( xml );
		xmlStreamReader.Start1();
		while( !xmlStreamReader.IsEnd() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read( "MSG_POSITION_OPEN", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read5( "MSG_TEAM_FORMATION_TREASURE_NO_EFFECT", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read6( "MSG_SKILL_TYPE_", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read6( "MSG_MAIL_CONTENT_REPLY_BUTTON", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read7( "LISTENER STARTING", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read9( "Asset", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next7();
		}
	}

	public UIAtlas GetAtlas16() {
		return mAtlas;
	}

	public UIAtlas GetAtlas17() {
		return mAtlas;
	}

	public void SetAtlas12( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public UIAtlas GetAtlas18() {
		return mAtlas;
	}

	public void SetAtlas13( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	/// <summary>
	/// This loader uses CreateReader9, the plain Start, IsEnd3 and Next8. Read3, Read8, Read10,
	/// Read3, Read and Read2 fill Key through Title.
	/// </summary>
	public void LoadFromStream16( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader9( xml );
		xmlStreamReader.Start();
		while( !xmlStreamReader.IsEnd3() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read3( "MSG_ARMY_SIZE", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read8( "MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_ADVANTAGE", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read10( "rtpFBLogin", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read3( "Tired_below_30", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read( "MSG_GUILD_ACTION_ERROR_4", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read2( "Prefab/UI/Panel ChapterComplete_anim", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next8();
		}
	}

	public void SetAtlas14( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public void SetAtlas15( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public void SetAtlas16( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	/// <summary>
	/// Filters by MapName over every stored entry, whichever loader added it.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter13( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// This loader uses CreateReader13, Start2, IsEnd4 and Next1. The reads, in field order, are
	/// Read13, Read5, Read6, Read3, Read15 and Read5.
	/// </summary>
	public void LoadFromStream17( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader13( xml );
		xmlStreamReader.Start2();
		while( !xmlStreamReader.IsEnd4() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read13( "MSG_ITEM_TYPE_", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read5( "Challenge_Description", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read6( "MSG_POPUP_CONFIRM_BUTTON", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read3( "item_type", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read15( "LoginButton Main.gPlayerStatus == PlayerStatusEnum.InConnect2:", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read5( "Textures/hurtNumber/interface0001_Num02_", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next1();
		}
	}

	/// <summary>
	/// This loader uses CreateReader14, Start3, the plain IsEnd and Next4. Key and MapName both
	/// come from Read14, Value from Read9, Explain from Read6, Character from Read17 and Title from
	/// plain Read.
	/// </summary>
	public void LoadFromStream18( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader14( xml );
		xmlStreamReader.Start3();
		while( !xmlStreamReader.IsEnd() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read14( "MSG_PVP_PREDICT_ENEMY_RENOW_HEADER", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read9( "Audio/rtp_sfx03", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read14( "RTP_Soldier", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read6( "---\n", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read17( "MSG_TOURNAMENT_BET_EXCEED_OWN", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read( "MSG_ARMY_SIZE", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next4();
		}
	}

	/// <summary>
	/// Returns a new, possibly empty list of the entries whose MapName matches chapterId.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter14( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	public UIAtlas GetAtlas19() {
		return mAtlas;
	}

	/// <summary>
	/// Null when id was never added, otherwise the shared stored object.
	/// </summary>
	public DictionaryGuildChapter GetInfo10( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// Single-key lookup, usually cheaper than scanning with a GetListByChapter method.
	/// </summary>
	public DictionaryGuildChapter GetInfo11( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// This loader uses CreateReader2, the plain Start, IsEnd1 and the plain Next. Read10, Read8,
	/// Read3, Read6, Read7 and Read5 fill the six fields.
	/// </summary>
	public void LoadFromStream19( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader2( xml );
		xmlStreamReader.Start();
		while( !xmlStreamReader.IsEnd1() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read10( "knife02", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read8( "RTP_DailyMission", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read3( "btn_on", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read6( "MSG_LAST_UPDATE_TIME_0", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read7( "MSG_GUILD_MODIFY_ANNO_DIALOG_APPLY_BUTTON", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read5( "Button_x", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next();
		}
	}

	/// <summary>
	/// This loader uses CreateReader3, Start3, IsEnd4 and Next3. The reads are Read3, Read5,
	/// Read10, Read3, Read17 and Read2.
	/// </summary>
	public void LoadFromStream20( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader3( xml );
		xmlStreamReader.Start3();
		while( !xmlStreamReader.IsEnd4() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read3( "MSG_CARD_SORT_BUTTON_", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read5( "\n", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read10( "MSG_DUNGEON_POINT_ALLOCATION_CONFIRM_ALLOCATE", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read3( "/CharInfo/Scene", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read17( "12.1.02", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read2( "MSG_GUILD_PAGE_DISMISS_DISMISS_WARNING", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next3();
		}
	}

	/// <summary>
	/// Returns null on a miss. The ContainsKey guard keeps the indexer from throwing.
	/// </summary>
	public DictionaryGuildChapter GetInfo12( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// Same lookup as every other GetInfo. The result reflects all loads so far and any direct
	/// edits to mGuildHash.
	/// </summary>
	public DictionaryGuildChapter GetInfo13( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// Scan-and-filter on MapName. A chapterId of 0 matches only entries whose MapName equals 0.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter15( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// Public, so outside code can add, remove or replace entries directly, and those changes
	/// appear in every GetInfo and GetListByChapter result. It is initialized at its declaration,
	/// which runs before the constructor body, so the dictionary exists when LoadFromStream first
	/// adds to it.
	/// </summary>
	public Dictionary<uint, DictionaryGuildChapter> mGuildHash = new Dictionary<uint, DictionaryGuildChapter>();

	/// <summary>
	/// Loading happens during construction. If the data holds a repeated Key, Add throws and no
	/// instance is returned.
	/// </summary>
	public WordDirectory( String xml ) {
		LoadFromStream( xml );
	}

	/// <summary>
	/// The loader the constructor uses pairs the plain CreateReader, Start, IsEnd, Read and Next.
	/// The labels Honor_Id, Honor_Name, Honor_ChapterID, Honor_CDTime, Honor_CityExp and
	/// Honor_Description fill Key, Value, MapName, Explain, Character and Title. Calling it again
	/// on the same instance adds to the existing entries and throws on any Key already present.
	/// </summary>
	public void LoadFromStream( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader( xml );
		// Start runs once before the loop, so the first IsEnd test and the first reads see the
		// reader's starting position.
		xmlStreamReader.Start();
		while( !xmlStreamReader.IsEnd() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			// Key is the field used as the dictionary key, and it is the value GetInfo's id is
			// compared against.
			xmlStreamReader.Read( "Honor_Id", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read( "Honor_Name", out dictionaryGuildChapter.Value );
			// MapName is the field every GetListByChapter method compares with chapterId.
			xmlStreamReader.Read( "Honor_ChapterID", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read( "Honor_CDTime", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read( "Honor_CityExp", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read( "Honor_Description", out dictionaryGuildChapter.Title );
			// Stored under the Key read in this pass. A second record with the same Key throws
			// ArgumentException here and ends the load, leaving the earlier records in place.
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			// Runs at the end of each pass, after the record has been stored.
			xmlStreamReader.Next();
		}
	}

	/// <summary>
	/// This loader uses CreateReader12, Start1, IsEnd2 and Next2. Key comes from Read10, with
	/// Read16, Read14, Read10, Read4 and Read9 filling the other fields.
	/// </summary>
	public void LoadFromStream21( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader12( xml );
		xmlStreamReader.Start1();
		while( !xmlStreamReader.IsEnd2() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read10( "MSG_DUNGEON_RESET_CHALLENGE", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read16( "Key Repeat. Key = ", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read14( "{0} / {1}", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read10( "CLReward_CardTarget", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read4( "MSG_WARRIOR_TIME_SOON", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read9( "CompareAppVersion", out dictionaryGuildChapter.Title );
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next2();
		}
	}

	public void SetAtlas17( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	/// <summary>
	/// Returns the stored record for id, or null. It never adds or changes an entry.
	/// </summary>
	public DictionaryGuildChapter GetInfo14( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	public UIAtlas GetAtlas20() {
		return mAtlas;
	}

	public void SetAtlas18( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public UIAtlas GetAtlas21() {
		return mAtlas;
	}

	public UIAtlas GetAtlas22() {
		return mAtlas;
	}

	/// <summary>
	/// Returns a new list that callers own. It is empty when no MapName equals chapterId.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter16( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// Lookup by Key. The ContainsKey guard turns a miss into null.
	/// </summary>
	public DictionaryGuildChapter GetInfo15( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// Same lookup result as GetInfo, read from the shared dictionary.
	/// </summary>
	public DictionaryGuildChapter GetInfo16( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	public UIAtlas GetAtlas23() {
		return mAtlas;
	}

	/// <summary>
	/// Full pass over mGuildHash, keeping entries whose MapName equals chapterId.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter17( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// Null for any id that no loader stored and no outside code added.
	/// </summary>
	public DictionaryGuildChapter GetInfo17( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// The list order follows dictionary enumeration, so do not rely on it matching load order.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter18( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// Returns the stored object, so later changes to its fields are visible to every caller
	/// holding it.
	/// </summary>
	public DictionaryGuildChapter GetInfo18( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}

	/// <summary>
	/// This loader uses CreateReader15, Start4, IsEnd1 and Next7. Key, MapName and Title come from
	/// plain Read, Value from Read16, Explain from Read3 and Character from Read7.
	/// </summary>
	public void LoadFromStream22( String xml ) {
		XMLNode xmlNode = new XMLNode();
		XMLStreamReader xmlStreamReader = xmlNode.CreateReader15( xml );
		xmlStreamReader.Start4();
		while( !xmlStreamReader.IsEnd1() ) {
			DictionaryGuildChapter dictionaryGuildChapter = new DictionaryGuildChapter();
			xmlStreamReader.Read( ".png", out dictionaryGuildChapter.Key );
			xmlStreamReader.Read16( "RTP_ColosseumWeather", out dictionaryGuildChapter.Value );
			xmlStreamReader.Read( "Delete tmpObj", out dictionaryGuildChapter.MapName );
			xmlStreamReader.Read3( "MSG_REVIEW_INDICATING", out dictionaryGuildChapter.Explain );
			xmlStreamReader.Read7( "OnClick", out dictionaryGuildChapter.Character );
			xmlStreamReader.Read( "Char_TalkBSingled", out dictionaryGuildChapter.Title );
			// As in all loaders, a duplicate Key throws here and stops the loop.
			mGuildHash.Add( dictionaryGuildChapter.Key, dictionaryGuildChapter );
			xmlStreamReader.Next7();
		}
	}

	/// <summary>
	/// Filters on MapName only and returns a new list, empty rather than null when nothing matches.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter19( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	/// <summary>
	/// Scans all entries on every call. For frequent queries, the caller can cache the result.
	/// </summary>
	public List<DictionaryGuildChapter> GetListByChapter20( uint chapterId ) {
		List<DictionaryGuildChapter> results = new List<DictionaryGuildChapter>();
		foreach( KeyValuePair<uint, DictionaryGuildChapter> keyValuePair in mGuildHash ) {
			if( keyValuePair.Value.MapName == chapterId ) {
				results.Add( keyValuePair.Value );
			}
		}
		return results;
	}

	public void SetAtlas19( UIAtlas atlas ) {
		mAtlas = atlas;
	}

	public UIAtlas GetAtlas24() {
		return mAtlas;
	}

	public UIAtlas GetAtlas25() {
		return mAtlas;
	}

	/// <summary>
	/// Null-on-miss lookup into mGuildHash, like every GetInfo method.
	/// </summary>
	public DictionaryGuildChapter GetInfo19( uint id ) {
		if( mGuildHash.ContainsKey( id ) ) {
			return mGuildHash[ id ];
		}
		return null;
	}
}
