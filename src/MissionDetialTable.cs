/*
 * Loads mission detail rows from CSV tables into two shared lookups, and holds one UI atlas for
 * them. Each of the three load methods opens a CSV through CsvLoader and reads its named header.
 * For every row it fills a new MissionDetialDefine with scalar columns and five value-plus-list
 * pairs through the LoadStr helpers, files the define under its TeamID and its DescrictionID, then
 * commits the row. Every load adds to the same dictionaries, so loading several tables merges
 * them. The atlas lives in a separate field that the loaders never touch.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class MissionDetialTable
{
		/// <summary>
		/// Rows grouped by TeamID, then keyed by DescrictionID inside each group. An inner
		/// dictionary is created the first time its team is seen.
		/// </summary>
		Dictionary<uint, Dictionary<uint, MissionDetialDefine>> m_dicMissionDetialDefines = new Dictionary<uint, Dictionary<uint, MissionDetialDefine>>();
		/// <summary>
		/// Flat index of the same define objects by DescrictionID alone. A DescrictionID may
		/// therefore appear only once across every table loaded into this instance, even under
		/// different teams.
		/// </summary>
		Dictionary<uint, MissionDetialDefine> m_dicMissionDetialDefines_ID = new Dictionary<uint, MissionDetialDefine>();
		/// <summary>
		/// Shared by both atlas getters. It stays null until SetTextAtlasDetial is called.
		/// </summary>
		UIAtlas m_atlasDetial;

		/// <summary>
		/// Reads the whole file in one call. The header must be read first so that ReadNamedElement
		/// can find values by column name. A repeated DescrictionID makes Dictionary.Add throw
		/// ArgumentException, and the rows read before it stay stored.
		/// </summary>
		public void LoadMissionDetial (string csvName)
		{
				CsvLoader loader = new CsvLoader ();
				CsvReader csv_reader = loader.Load (csvName);
				csv_reader.ReadStringNamedColmun ();

				while (!csv_reader.IsEnd()) {
					MissionDetialDefine define = new MissionDetialDefine ();

					csv_reader.ReadNamedElement ("Strings", out define.DescrictionID);
					csv_reader.ReadNamedElement ("MSG_COPPER_SHOP_BUY_ERROR_", out define.TeamID);
					csv_reader.ReadNamedElement ("Lv --/--", out define.NameImage_Sub1);
					csv_reader.ReadNamedElement ("MSG_MAIL_CONTENT_REPLY_BUTTON", out define.TypeName);
					csv_reader.ReadNamedElement ("Audio/rtp_sfx25", out define.NameImage_Sub2);
					csv_reader.ReadNamedElement ("card_bg", out define.Point);

					// Each call fills one scalar field and appends to the matching list field of
					// the define. A list field that is null on a new MissionDetialDefine would
					// make s2.Add throw NullReferenceException.
					LoadStr1 (0, ref csv_reader, ref define.PointStr, ref define.PointRandom);
					LoadStr5_1 (6, ref csv_reader, ref define.PointStrType, ref define.PointRandomType);
					LoadStr6 (2, ref csv_reader, ref define.Target_Pos, ref define.Target_Show);
					LoadStr7 (7, ref csv_reader, ref define.RewardType, ref define.Reward);
					LoadStr8 (0, ref csv_reader, ref define.NeedTeams, ref define.NeedTeamsColor);

					csv_reader.ReadNamedElement ("MSG_GUILDWAR_TIME1", out define.NeedPet);
					csv_reader.ReadNamedElement ("[-]", out define.NeedPetType);
					csv_reader.ReadNamedElement ("MSG_GUILD_PAGE_QUIT_QUIT_WARNING", out define.NeedPetItem);
					csv_reader.ReadNamedElement ("formation_MiddleLower", out define.NeedPetItemColor);
					// Fetches or creates this team's group before inserting, so all rows of one
					// team share a single inner dictionary.
					Dictionary<uint, MissionDetialDefine> temp = null;
					if (m_dicMissionDetialDefines.ContainsKey (define.TeamID)) {
						temp = m_dicMissionDetialDefines [define.TeamID];
					} else {
						temp = new Dictionary<uint, MissionDetialDefine> ();
						m_dicMissionDetialDefines.Add (define.TeamID, temp);
					}
					// The row goes into the team group first and then into the flat index. A
					// duplicate ID within the same team throws here; one under a different team
					// passes here and throws on the next line.
					temp.Add (define.DescrictionID, define);
					m_dicMissionDetialDefines_ID.Add (define.DescrictionID, define);
					csv_reader.CommitRow ();
				}
		}

		/// <summary>
		/// Returns the same field as GetMsgLabelAtlasDetial.
		/// </summary>
		public UIAtlas GetTextAtlasDetial ()
		{
				return m_atlasDetial;
		}

		/// <summary>
		/// Follows the same flow as LoadMissionDetial but reads other column names, and adds into
		/// the same two dictionaries.
		/// </summary>
		public void LoadMsgLabelTable (string Mission_MsgLabel)
		{
				CsvLoader loader = new CsvLoader ();
				CsvReader csv_reader = loader.Load (Mission_MsgLabel);
				csv_reader.ReadStringNamedColmun ();

				while (!csv_reader.IsEnd()) {
					MissionDetialDefine define = new MissionDetialDefine ();

					csv_reader.ReadNamedElement ("|", out define.DescrictionID);
					csv_reader.ReadNamedElement ("Challenge_ConditionType{0:00}", out define.TeamID);
					csv_reader.ReadNamedElement ("MSG_GUILD_CONFIRM_WAR_DIALOG_HEADER", out define.NameImage_Sub1);
					csv_reader.ReadNamedElement ("MSG_GUILD_PAGE_ALTAR_TAG", out define.TypeName);
					csv_reader.ReadNamedElement (".png", out define.NameImage_Sub2);
					csv_reader.ReadNamedElement ("bar1_on", out define.Point);

					// The helper pairs and their index arguments differ from the other loaders,
					// but each helper call ends in LoadStr2.
					LoadStr9 (0, ref csv_reader, ref define.PointStr, ref define.PointRandom);
					LoadStr3_1 (2, ref csv_reader, ref define.PointStrType, ref define.PointRandomType);
					LoadStr8 (0, ref csv_reader, ref define.Target_Pos, ref define.Target_Show);
					LoadStr3_1 (4, ref csv_reader, ref define.RewardType, ref define.Reward);
					LoadStr10 (5, ref csv_reader, ref define.NeedTeams, ref define.NeedTeamsColor);

					csv_reader.ReadNamedElement ("button_disable", out define.NeedPet);
					csv_reader.ReadNamedElement ("MSG_SYSTEM_CONFIRM_BUTTON", out define.NeedPetType);
					csv_reader.ReadNamedElement ("\n          > ", out define.NeedPetItem);
					csv_reader.ReadNamedElement ("btn_off", out define.NeedPetItemColor);
					Dictionary<uint, MissionDetialDefine> temp = null;
					if (m_dicMissionDetialDefines.ContainsKey (define.TeamID)) {
						temp = m_dicMissionDetialDefines [define.TeamID];
					} else {
						temp = new Dictionary<uint, MissionDetialDefine> ();
						m_dicMissionDetialDefines.Add (define.TeamID, temp);
					}
					temp.Add (define.DescrictionID, define);
					m_dicMissionDetialDefines_ID.Add (define.DescrictionID, define);
					csv_reader.CommitRow ();
				}
		}

		public UIAtlas GetMsgLabelAtlasDetial ()
		{
				return m_atlasDetial;
		}

		/// <summary>
		/// Returns nothing: like the other two loaders, it reads a table into the shared
		/// dictionaries.
		/// </summary>
		public void GetMissionDetialNameCSV (string Mission_MsgLabel)
		{
				CsvLoader loader = new CsvLoader ();
				CsvReader csv_reader = loader.Load (Mission_MsgLabel);
				csv_reader.ReadStringNamedColmun ();

				while (!csv_reader.IsEnd()) {
					MissionDetialDefine define = new MissionDetialDefine ();

					csv_reader.ReadNamedElement ("MSG_GENERAL_INFO_TOTAL_HP_HEADER", out define.DescrictionID);
					csv_reader.ReadNamedElement (".png", out define.TeamID);
					csv_reader.ReadNamedElement ("tcpClient close", out define.NameImage_Sub1);
					csv_reader.ReadNamedElement ("MSG_CHARGE_SHOP_MESSAGE_2", out define.TypeName);
					csv_reader.ReadNamedElement ("MSG_CARD_DETAIL_ENHANCE_BUTTON", out define.NameImage_Sub2);
					csv_reader.ReadNamedElement ("item_def", out define.Point);

					LoadStr11 (0, ref csv_reader, ref define.PointStr, ref define.PointRandom);
					LoadStr3_1 (4, ref csv_reader, ref define.PointStrType, ref define.PointRandomType);
					LoadStr12 (0, ref csv_reader, ref define.Target_Pos, ref define.Target_Show);
					LoadStr6 (2, ref csv_reader, ref define.RewardType, ref define.Reward);
					LoadStr13 (7, ref csv_reader, ref define.NeedTeams, ref define.NeedTeamsColor);

					csv_reader.ReadNamedElement ("MSG_GUILD_PAGE_CREATE_GUILD", out define.NeedPet);
					csv_reader.ReadNamedElement (". ", out define.NeedPetType);
					csv_reader.ReadNamedElement ("item_FunctionDes2", out define.NeedPetItem);
					csv_reader.ReadNamedElement ("/", out define.NeedPetItemColor);
					Dictionary<uint, MissionDetialDefine> temp = null;
					if (m_dicMissionDetialDefines.ContainsKey (define.TeamID)) {
						temp = m_dicMissionDetialDefines [define.TeamID];
					} else {
						temp = new Dictionary<uint, MissionDetialDefine> ();
						m_dicMissionDetialDefines.Add (define.TeamID, temp);
					}
					temp.Add (define.DescrictionID, define);
					m_dicMissionDetialDefines_ID.Add (define.DescrictionID, define);
					csv_reader.CommitRow ();
				}
		}

		/// <summary>
		/// Replaces the atlas returned by both getters.
		/// </summary>
		public void SetTextAtlasDetial (UIAtlas iconAtlas)
		{
				m_atlasDetial = iconAtlas;
		}

		/// <summary>
		/// Values are appended to s2, so s2 must be non-null, and items already in it are kept.
		/// </summary>
		// The other names the loaders read a value and its list by.
		void LoadStr1 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }
		void LoadStr3_1 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }
		void LoadStr5_1 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }
		void LoadStr6 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }
		void LoadStr7 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }
		void LoadStr8 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }
		void LoadStr9 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }
		void LoadStr10 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }
		void LoadStr11 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }
		void LoadStr12 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }
		void LoadStr13 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2) { LoadStr2 (index, ref csv, ref s1, ref s2); }

		void LoadStr2 (int index, ref CsvReader csv, ref uint s1, ref List<uint> s2)
		{
				// The column name is built with string.Format, with index passed as its argument.
				string s = string.Format ("DisConnect - MissionDetial Update() Line 85", index);
				csv.ReadNamedElement (s, out s1);
				s = string.Format ("Renemy_Name", index);
				string str = string.Empty;
				csv.ReadNamedElement (s, out str);
				string[] ss = str.Split (new char[]{'\uFFA3'});
				if (ss.Length > 0) {
						for (int i = 0; i < ss.Length; i++) {
								uint temp = uint.Parse (ss [i]);
								s2.Add (temp);
						}
				}
		}

		/// <summary>
		/// Returns the stored inner dictionary itself, so changes the caller makes alter the table.
		/// It returns null for a team with no loaded rows, so callers must check the result.
		/// </summary>
		public Dictionary<uint, MissionDetialDefine> GetMissionDetialDefinesByTeamID (uint id)
		{
				if (m_dicMissionDetialDefines.ContainsKey (id)) {
						return m_dicMissionDetialDefines [id];
				}
				return null;
		}
}
