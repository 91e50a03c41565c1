/*
 * Reads records from a file through an iterator obtained from PrefTupleExtractor, fills one
 * PrefTuple per record field by field, and keeps each tuple in a dictionary keyed by its
 * m_slot_replacement_label. The three ProcessFile variants differ in which iterator they create,
 * which read call fills each field, how the number list is split and scaled, and which Logger
 * level reports a repeated label. All three write to the same dictionary, so tuples from several
 * files accumulate and the first tuple stored for a label is kept. The two lookup methods read
 * that dictionary and return null for an unknown label.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public partial class PlayerPrefManipulator
{
    /// <summary>
    /// Shared by all three ProcessFile methods and both lookups and never cleared here, so a label
    /// loaded from one file blocks the same label in any later file.
    /// </summary>
    Dictionary<uint, PrefTuple> tuplesByLabel = new Dictionary<uint, PrefTuple>();

    /// <summary>
    /// Walks the records of the file named by pezek with the iterator from CreateIterator; Open is
    /// called once, before the first end-of-file test.
    /// </summary>
    public void ProcessFile(string pezek)
    {
        PrefTupleExtractor prefTupleExtractor = new PrefTupleExtractor();
        FileProcessorIterator fileProcessorIterator = prefTupleExtractor.CreateIterator(pezek);
        fileProcessorIterator.Open();

        while (!fileProcessorIterator.HasReachedToEOF())
        {
            PrefTuple prefTuple = new PrefTuple();
            // The label is read first because it becomes the dictionary key that is checked once
            // all fields are read.
            fileProcessorIterator.GoToNextField("Q_1", out prefTuple.m_slot_replacement_label);
            fileProcessorIterator.CompareToString("MSG_TOURNAMENT_BTN_PREMATCH_FIGHT", out prefTuple.m_magnitude_replacement_label);

            string question;
            fileProcessorIterator.AcquireValue("_NGUI Debug", out question);

            // A null or empty value leaves m_replacers untouched, so a record may carry no
            // replacers.
            if (!string.IsNullOrEmpty(question))
            {
                // Each piece between separator characters is parsed as an unsigned integer and
                // divided by 19 with integer division, so the text 575 gives 30 (19 × 30 = 570,
                // remainder 5 dropped). A non-numeric or empty piece, such as one left by a
                // trailing separator, or a negative or too large number makes Convert.ToUInt32
                // throw, and the exception leaves ProcessFile with the tuples stored so far still
                // in the dictionary.
                string[] multipleStrings = question.Split('\uFFD4');
                foreach (string str in multipleStrings)
                {
                    prefTuple.m_replacers.Add(Convert.ToUInt32(str) / 19u);
                }                
            }

            // The remaining fields are read in a fixed sequence, each call filling one PrefTuple
            // member through an out parameter; the sequence and the calls used differ per
            // ProcessFile variant.
            fileProcessorIterator.AcceptLiteral("Prefab/Effect/WeatherEffect/HolyLightEffect", out prefTuple.m_simultaneous);
            fileProcessorIterator.GoToNextField("MSG_SHARE_REWARD_FAIL", out prefTuple.m_warning);
            fileProcessorIterator.AcquireToken("MSG_DUNGEON_DIFFICULT", out prefTuple.m_message);
            fileProcessorIterator.CompareToString("/", out prefTuple.m_comparison_value);
            fileProcessorIterator.AcceptLiteral("RTP/charImg/", out prefTuple.m_detection_text);
            fileProcessorIterator.AcquireToken("MSG_CHARGE_SHOP_ITEM_BOX_PRESENT", out prefTuple.m_helper_text);
            fileProcessorIterator.AcquireToken("[00DD00]", out prefTuple.m_compilation_format);
            fileProcessorIterator.OverrideValueBeforeToken("MSG_PARTNER_CLASS_", out prefTuple.m_special_meaning);
            fileProcessorIterator.TranslateTextTag("UI/interface0504_TrainHouse/Ref_TrainHouseAtlas", out prefTuple.m_specifier);
            fileProcessorIterator.CopyPasteTypesetter(".png", out prefTuple.m_wit);
            fileProcessorIterator.AcceptLiteral("MSG_ASSET_BUNDLE_LOCATION_3", out prefTuple.m_complementary_symbol);
            fileProcessorIterator.AcquireToken("[-]", out prefTuple.m_prefer);
            fileProcessorIterator.CompareToString("buff009_p", out prefTuple.m_referential_sense);
            fileProcessorIterator.AcquireValue("type", out prefTuple.m_hypothesizes);
            fileProcessorIterator.ReadRemainder("MSG_GUILD_PAGE_LEVEL_UP_NEXT_SRC_REMAIN", out prefTuple.m_maluss);

            // On a repeated label the new tuple is only logged and dropped while the earlier one
            // stays, so Add never receives a key already present.
            if (tuplesByLabel.ContainsKey(prefTuple.m_slot_replacement_label))
            {
                Logger.LogMessage("MSG_GUILD_TARGET_LIST_DIALOG_LEVEL_HEADER" + prefTuple.m_slot_replacement_label.ToString());
            }
            else
            {
                tuplesByLabel.Add(prefTuple.m_slot_replacement_label, prefTuple);
            }

            // Called as the last step of each pass, after the tuple has been stored or dropped,
            // and before HasReachedToEOF is tested again.
            fileProcessorIterator.Initialise();
        }
    }


    /// <summary>
    /// Same flow as ProcessFile, but with CreateIterator2, Begin and IsAtEnd, and a different set
    /// of read calls for the fields.
    /// </summary>
    public void ProcessFile2(string pezek)
    {
        PrefTupleExtractor prefTupleExtractor = new PrefTupleExtractor();
        FileProcessorIterator fileProcessorIterator = prefTupleExtractor.CreateIterator2(pezek);
        fileProcessorIterator.Begin();

        while (!fileProcessorIterator.IsAtEnd())
        {
            PrefTuple prefTuple = new PrefTuple();
            fileProcessorIterator.ReadIdentifier("MSG_BOSS_DETAIL_CONFIRM_BUTTON", out prefTuple.m_slot_replacement_label);
            fileProcessorIterator.AcquireToken(" ", out prefTuple.m_magnitude_replacement_label);

            string question;
            fileProcessorIterator.OverridePlusReference("item_name", out question);

            if (!string.IsNullOrEmpty(question))
            {
                // Pieces split on ')' are divided by 97 with integer division: 194 gives 2, and
                // 200 also gives 2 since the remainder 6 is dropped. Parsing failures throw just
                // as in ProcessFile.
                string[] multipleStrings = question.Split(')');
                foreach (string str in multipleStrings)
                {
                    prefTuple.m_replacers.Add(Convert.ToUInt32(str) / 97u);
                }
            }

            fileProcessorIterator.ReadAttribute("/", out prefTuple.m_simultaneous);
            fileProcessorIterator.GoToNextField("EnemyChar_skill1ID", out prefTuple.m_warning);
            fileProcessorIterator.OverridePlusReference("ss_BackGround", out prefTuple.m_message);
            fileProcessorIterator.CompareToString("MSG_ATTRI_TYPE_", out prefTuple.m_comparison_value);
            fileProcessorIterator.TranslateTextTag("button_disable", out prefTuple.m_detection_text);
            fileProcessorIterator.OverrideValueBeforeToken("upgradeitem", out prefTuple.m_helper_text);
            fileProcessorIterator.ReadValueAfterToken("MSG_COMMISSION_STOP_CONFIRM", out prefTuple.m_compilation_format);
            fileProcessorIterator.ReadValueAfterToken("Char_ExpBonus", out prefTuple.m_special_meaning);
            fileProcessorIterator.TranslateTextTag("MSG_GUILD_LIST_DIALOG_NAME_HEADER", out prefTuple.m_specifier);
            fileProcessorIterator.ReadIdentifier("MSG_LAST_UPDATE_TIME_1", out prefTuple.m_wit);
            fileProcessorIterator.CopyPasteTypesetter("buff_functionDes", out prefTuple.m_complementary_symbol);
            fileProcessorIterator.ReadSeparatedList("item_F01", out prefTuple.m_prefer);
            fileProcessorIterator.ReadRemainder("WaitCompositeCardComplete", out prefTuple.m_referential_sense);
            fileProcessorIterator.AcquireToken("HK", out prefTuple.m_hypothesizes);
            fileProcessorIterator.OverridePlusReference("/RTOCardMainMenu/", out prefTuple.m_maluss);

            // Repeats are reported here with LogWarning rather than LogMessage; the first tuple
            // for the label is still the one kept.
            if (tuplesByLabel.ContainsKey(prefTuple.m_slot_replacement_label))
            {
                Logger.LogWarning("MSG_CARD_LIST_REWARD_WARNING_PART_1" + prefTuple.m_slot_replacement_label.ToString());
            }
            else
            {
                tuplesByLabel.Add(prefTuple.m_slot_replacement_label, prefTuple);
            }

            // Advances the iterator at the end of every pass, after the tuple has been handled,
            // before IsAtEnd is tested again.
            fileProcessorIterator.NextRow();
        }
    }

    /// <summary>
    /// Returns the tuple stored for p_id by any earlier ProcessFile call, or null when no record
    /// carried that label, so callers need to check for null.
    /// </summary>
    public PrefTuple LocatePlayerPrefEntityFromDic(uint p_id)
    {
        if (tuplesByLabel.ContainsKey(p_id))
        {
            return tuplesByLabel[p_id];
        }

        return null;
    }

    /// <summary>
    /// Gives the same result as LocatePlayerPrefEntityFromDic for every p_id, since it reads the
    /// same dictionary in the same way.
    /// </summary>
    public PrefTuple LocatePlayerPrefEntityFromDic2(uint p_id)
    {
        if (tuplesByLabel.ContainsKey(p_id))
        {
            return tuplesByLabel[p_id];
        }

        return null;
    }

    /// <summary>
    /// Same flow again, using CreateIterator3, Begin and IsFinished.
    /// </summary>
    public void ProcessFile3(string pezek)
    {
        PrefTupleExtractor prefTupleExtractor = new PrefTupleExtractor();
        FileProcessorIterator fileProcessorIterator = prefTupleExtractor.CreateIterator3(pezek);
        fileProcessorIterator.Begin();

        while (!fileProcessorIterator.IsFinished())
        {
            PrefTuple prefTuple = new PrefTuple();
            fileProcessorIterator.ReadHeader("MSG_GUILDWAR_ERROR_MESSAGE_3", out prefTuple.m_slot_replacement_label);
            fileProcessorIterator.AcquireToken("rank_B", out prefTuple.m_magnitude_replacement_label);

            string question;
            fileProcessorIterator.ReadSeparatedList(": ", out question);

            if (!string.IsNullOrEmpty(question))
            {
                // Unlike the other two variants, each parsed number is stored as read, with no
                // division, so the text 575 stays 575.
                string[] multipleStrings = question.Split('\u000F');
                foreach (string str in multipleStrings)
                {
                    prefTuple.m_replacers.Add(Convert.ToUInt32(str));
                }
            }

            fileProcessorIterator.ReadAttribute("ss_Frame", out prefTuple.m_simultaneous);
            fileProcessorIterator.TranslateTextTag("\n", out prefTuple.m_warning);
            fileProcessorIterator.AcquireValue("MSG_GUILDWAR_TIME1", out prefTuple.m_message);
            fileProcessorIterator.ReadRemainder("button_B", out prefTuple.m_comparison_value);
            fileProcessorIterator.ReadAttribute("effect010_fireP", out prefTuple.m_detection_text);
            fileProcessorIterator.ReadValueAfterToken("town", out prefTuple.m_helper_text);
            fileProcessorIterator.AcquireToken("rtpFBLogin", out prefTuple.m_compilation_format);
            fileProcessorIterator.AcquireToken("button_disable", out prefTuple.m_special_meaning);
            fileProcessorIterator.ReadIdentifier("MSG_GOT_RESOURCE", out prefTuple.m_specifier);
            fileProcessorIterator.TranslateTextTag(".png", out prefTuple.m_wit);
            fileProcessorIterator.ReadIdentifier("MSG_GUILDWAR_MAINPOPUP_INFO_FIGHT_SCORE_HEADER", out prefTuple.m_complementary_symbol);
            fileProcessorIterator.AcquireToken("MSG_GUILD_PAGE_ONE_STRONGHOLD_NAME_", out prefTuple.m_prefer);
            fileProcessorIterator.ReadRemainder("Prefab/UI/PanelSkillInfo", out prefTuple.m_referential_sense);
            fileProcessorIterator.CompareToString("MSG_SEARCH_PLAYER_REPLY", out prefTuple.m_hypothesizes);
            fileProcessorIterator.AcquireValue("MainMenuRoot", out prefTuple.m_maluss);

            if (tuplesByLabel.ContainsKey(prefTuple.m_slot_replacement_label))
            {
                // Repeated labels are reported with LogError in this variant.
                Logger.LogError("MSG_REGISTER_MESSAGE_5" + prefTuple.m_slot_replacement_label.ToString());
            }
            else
            {
                tuplesByLabel.Add(prefTuple.m_slot_replacement_label, prefTuple);
            }

            // Advances the iterator as the last step of each pass, as Initialise and NextRow do in
            // the other variants.
            fileProcessorIterator.NextRecord();
        }
    }
}
