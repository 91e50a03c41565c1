/*
 * Carries one localization row as public fields: every column is kept as a string and left null
 * until set, except _itemPartArray, which starts as an empty list of uint values.
 */
using System;
using System.Collections.Generic;

// A row of the item localization tables (ItemInfoLocalizationFile).
public class ItemInfoLocalization
{
	public string ChangeColor;
	public string ResourceMD5;
	public string SellPrice;
	public string ToTitleTextID;
	public string TransType;
	public List<uint> _itemPartArray = new List<uint>();
	public string descriptionMessageID;
	public string localizedMessageID;
	public string lv;
	public string messageCounter;
	public string overlayUse;
	public string resourceIndex;
	public string spriteName;
	public string storedSell;
	public string type;
	public string unknownBytes2;
	public string unknownBytes4;
	public string unknownInt;
}
