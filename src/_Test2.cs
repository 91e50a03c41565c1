/*
 * Plain row data with no behaviour: every field is text except id and FlyWingDataList, which
 * starts as an empty list so a loader can add to it at once.
 */
using System;
using System.Collections.Generic;

// A row of the Test2 table.
public class _Test2
{
	public string CharacterScaleText;
	public string DLC_NotDownload;
	public List<uint> FlyWingDataList = new List<uint>();
	public string Gro_concurrent;
	public string GuideTowerTitle;
	public string RightBtnAction;
	public string ScrollTween;
	public string TopTypeName;
	public string _CurronBattleDate;
	public string _SKIN;
	public string _evt;
	public string _isOpen;
	public string _loaded;
	public string _transform;
	public string dataStr;
	public uint id;
	public string leftTimeHeader;
	public string tagCount;
}
