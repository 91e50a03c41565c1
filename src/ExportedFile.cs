/*
 * Holds one entry of the exported-file list as public fields; Global.LoadTables makes the
 * FileIDToFile and FileNameToFile dictionaries that take these rows before it calls the loader.
 */
using System;
using System.Collections.Generic;

// A row of the exported-file list (ExportedFileReader).
public class ExportedFile
{
	public string AlchemyChartFile;
	public double AlchemyPageFileID;
	public short BACK;
	public bool CATEGARG_ID;
	public string CATEGORY;
	public double CreateScene;
	/// <summary>
	/// The four list fields, DATAINDEX, RelatedIDs, relatedFileIDs and relatedFileIDs_ReqChapterID,
	/// start empty rather than null; every other field keeps its type's default until the loader
	/// sets it.
	/// </summary>
	public List<uint> DATAINDEX = new List<uint>();
	public ushort ExtraData;
	public double ExtraData_1;
	public uint FILEID;
	public byte FILENAME;
	public uint FILETYPE;
	public string GAMEFORM;
	public sbyte GuildID;
	public string IMAGE_PATH;
	public uint Imageid;
	public uint LINK_WEB_PATH;
	public string LayerName;
	public string LinkedTables;
	public short MEDAIDCATEGORY;
	public int NAME;
	public float NAME2;
	public float OFFSET;
	public long OfficialName;
	public string PARENT;
	public int PARENTFILETYPE;
	public byte PARENTMEDIACATEGORY;
	public uint PARENTMEDIASUBTYPE;
	public long PARENTNAME;
	public bool PARENTOFFICIALNAME;
	public ushort ParentOfficialName;
	public float RESOURCE_PATH;
	public string RegisteredTables;
	public List<uint> RelatedIDs = new List<uint>();
	public string RestKitDoProccessErrorID;
	public int SUBTYPE;
	public string SurveyID;
	public string TYPE;
	public double TempData;
	public uint ToFileID;
	public string VARIATION;
	public string backgroundFileID;
	public string lastupdatetimedata;
	public ushort ourgs;
	public short parentDATAINDEX;
	public List<uint> relatedFileIDs = new List<uint>();
	/// <summary>
	/// Holds ushorts while relatedFileIDs holds uints; nothing here keeps the two lists in step.
	/// </summary>
	public List<ushort> relatedFileIDs_ReqChapterID = new List<ushort>();
	public uint start_chapter_name;
	public ushort variationNumber;
}
