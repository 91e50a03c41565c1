/*
 * Fills a PK result popup and plays its enter and exit animations. Init and InitInstanceResult
 * pick localized strings by id from the battle type byte and the key-or-attack flag, format them
 * into the content and result labels, pass the type and fight-again flag to the fight-again
 * button, and switch which buttons are visible. ScaleIn, ScaleOut and ScaleOut2 only drive the
 * panel's position tween and the backdrop's alpha tween.
 */
using UnityEngine;

public class PanelPKResult : MonoBehaviour
{

    public UILabel labelContent;
    public UILabel labelResult;
    public UILabel btnLabel;
    public ButtonFightAgain btnAgain;
    public GameObject btnCancelGO, btnConfirmGO, btnFightGO;
    public GameObject tweenPanel;
    public GameObject blackPanel;
    /// <summary>
    /// Set only in the type-1 and type-0 branches, where it stores the target name passed in.
    /// </summary>
    public string strEnemyNameTEMP;
    /// <summary>
    /// Never assigned here, so it keeps whatever value it already had; whether it is zero chooses
    /// between two content string ids.
    /// </summary>
    public uint itemIDTEMP;

    /// <summary>
    /// Builds the popup text for the first set of type codes. The key branch special-cases 7 and 1,
    /// and the attack branch special-cases 4; every other value falls through to the default
    /// strings.
    /// </summary>
    public void Init(byte _type, bool trueKeyfalseAttack, uint _actionMode, string _targetName, uint _target_id, uint _itemID, uint __usedVIT, bool canFightAgain)
    {
        const bool canFightAgainBool = true;
        // The byte is cast straight to the enum, so 7 becomes enum value 7, and any byte the enum
        // does not name passes through unchecked.
        btnAgain.battle_type = (ButtonFightAgain.BTN_FIGHTAGAIN_TYPE)_type;
        btnAgain.canFightAgain = canFightAgain;
        string str;
        if (trueKeyfalseAttack)
        {
            if (_type == 7)
            {
                str = Main.GetStringById("11111111");
                labelContent.text = string.Format(str, _targetName);

                str = Main.GetStringById("rtp_bundle_location");
                labelResult.text = string.Format(str, _actionMode);
            }
            else
            {
                if (_type == 1)
                {
                    strEnemyNameTEMP = _targetName;
                    // Looks up the player's match record to get a win count for the message.
                    CMatchPvp matchUser = Main.gGlobal.gameData.playerData.GetMatchPlayerById(Main.player.match_id);

                    // When the record is missing, labelContent is not written and keeps its
                    // previous text, though labelResult below is still set.
                    if (matchUser != null)
                    {
                        str = (itemIDTEMP == 0) ? ":" : "MSG_RANKING_PAGE_SELF_RENOW_HEADER";
                        str = Main.GetStringById(str);
                        labelContent.text = string.Format(str, _targetName, matchUser.wins.ToString());
                    }
                }
                else
                {
                    str = Main.GetStringById("[-]>[FF0000]");

                    labelContent.text = string.Format(str, _targetName);
                }
                // Runs for every key-branch type except 7. Placeholders {0}, {1} and {2} receive
                // _actionMode, __usedVIT and _itemID in that order.
                str = Main.GetStringById("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_CONFIRM_MESSAGE");
                labelResult.text = string.Format(str, _actionMode, __usedVIT, _itemID);
            }
        }
        else
        {
            if (_type == 4)
            {
                str = Main.GetStringById("item_UpINT");
                labelContent.text = string.Format(str, _targetName);

                str = Main.GetStringById("MSG_CHALLENGE_REPLY_0");
                labelResult.text = string.Format(str, _actionMode);
            }
            else
            {
                str = Main.GetStringById("MSG_TRAIN_HOUSE_SPECIAL_TRAIN_BTN");
                labelContent.text = string.Format(str, _targetName);

                str = Main.GetStringById("MSG_SEND_MAIL_FAILURE");
                labelResult.text = string.Format(str, _actionMode);
            }
        }
        // Cancel and fight are shown together, and only when fighting again is allowed.
        btnCancelGO.SetActive(canFightAgain);
        btnFightGO.SetActive(canFightAgain);
        // The confirm button shows when there is no fight again.
        btnConfirmGO.SetActive(canFightAgainBool != canFightAgain);

        // The button caption is set only when it will be visible, and its string depends on key
        // versus attack.
        if (canFightAgain)
        {
            if (trueKeyfalseAttack)
            {
                btnLabel.text = Main.GetStringById(".");
            }
            else
            {
                btnLabel.text = Main.GetStringById("Prefab/Effect/effect007_healP");
            }
        }
    }

    #region 動畫
    /// <summary>
    /// NGUI Play(false) runs a tween backwards and Play(true) forwards. Here the panel moves in and
    /// the backdrop fades, both forward.
    /// </summary>
    public void ScaleIn()
    {
        tweenPanel.GetComponent<TweenPosition>().Play(true);
        blackPanel.GetComponent<TweenAlpha>().Play(true);
    }

    /// <summary>
    /// Plays both tweens backwards to remove the panel and fade the backdrop.
    /// </summary>
    public void ScaleOut()
    {
        tweenPanel.GetComponent<TweenPosition>().Play(false);
        blackPanel.GetComponent<TweenAlpha>().Play(false);
    }
    #endregion

    /// <summary>
    /// Same flow as Init, but keyed on type 5 in both branches and type 0 for the match-record
    /// case, with its own string ids.
    /// </summary>
    public void InitInstanceResult(byte _type, bool trueKeyfalseAttack, uint _actionMode, string _targetName, uint _target_id, uint _itemID, uint __usedVIT, bool canFightAgain)
    {
        const bool canFightAgainBool = true;
        btnAgain.battle_type = (ButtonFightAgain.BTN_FIGHTAGAIN_TYPE)_type;
        btnAgain.canFightAgain = canFightAgain;
        string str;
        if (trueKeyfalseAttack)
        {
            if (_type == 5)
            {
                str = Main.GetStringById("MSG_INTENSIFY_RESULT_INT_HEADER");
                labelContent.text = string.Format(str, _targetName);

                str = Main.GetStringById("MSG_RANKING_INFO_EVENT_CHAIN_POINT_HEADER");
                labelResult.text = string.Format(str, _actionMode);
            }
            else
            {
                // For example, with key true and type 0 and a match record found, the content
                // shows the target name and the win count. With type 3, it shows only the target
                // name.
                if (_type == 0)
                {
                    strEnemyNameTEMP = _targetName;
                    CMatchPvp matchUser = Main.gGlobal.gameData.playerData.GetMatchPlayerById(Main.player.match_id);

                    // A null record leaves labelContent unchanged here too.
                    if (matchUser != null)
                    {
                        str = (itemIDTEMP == 0) ? "1x" : "MSG_GUILD_PAGE_WAR_REPORT_TAG";
                        str = Main.GetStringById(str);
                        labelContent.text = string.Format(str, _targetName, matchUser.wins.ToString());
                    }
                }
                else
                {
                    str = Main.GetStringById("MSG_BOSS_DETAIL_FIGHT_BUTTON");

                    labelContent.text = string.Format(str, _targetName);
                }
                // Formats {0} to {2} as _actionMode, __usedVIT and _itemID, as in Init.
                str = Main.GetStringById("MSG_DUNGEON_INT");
                labelResult.text = string.Format(str, _actionMode, __usedVIT, _itemID);
            }
        }
        else
        {
            // Type 5 picks the special attack-side strings, and any other type uses the default
            // pair.
            if (_type == 5)
            {
                str = Main.GetStringById("MSG_GUILDWAR_MAINPOPUP_INFO_BUILD_ITEM_STATE");
                labelContent.text = string.Format(str, _targetName);

                str = Main.GetStringById("item_SellKprice");
                labelResult.text = string.Format(str, _actionMode);
            }
            else
            {

                str = Main.GetStringById("MSG_OWNED");
                labelContent.text = string.Format(str, _targetName);

                str = Main.GetStringById("|");
                labelResult.text = string.Format(str, _actionMode);
            }
        }
        btnCancelGO.SetActive(canFightAgain);
        btnFightGO.SetActive(canFightAgain);
        // Same toggle as in Init, so the confirm button and the cancel/fight pair are never active
        // together.
        btnConfirmGO.SetActive(canFightAgainBool != canFightAgain);

        if (canFightAgain)
        {
            if (trueKeyfalseAttack)
            {
                btnLabel.text = Main.GetStringById("shopItem000.png");
            }
            else
            {
                btnLabel.text = Main.GetStringById("list_barC");
            }

        }
    }

    #region 動畫
    /// <summary>
    /// Runs the same reverse tweens as ScaleOut.
    /// </summary>
    public void ScaleOut2()
    {
        tweenPanel.GetComponent<TweenPosition>().Play(false);
        blackPanel.GetComponent<TweenAlpha>().Play(false);
    }
    #endregion
}
