/*
 * Shows a read-only snapshot of the global player record Main.gPlayerInfo in UI text labels. Start
 * fills every label once: identity, level, currencies, recovery timers, and the held counts of
 * nine items looked up by the panel's item-id fields. Update then rewrites only the command, food,
 * truce and recovery-time labels each frame, and tints the four recovery labels by whether
 * recovery is active. Unity runs Start before the first Update, so Start's text for those
 * rewritten labels is visible for at most the first frame.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
    void Start()
    {
        this.playerAccount.text = Main.gPlayerInfo.account;
        this.playerNickName.text = Main.gPlayerInfo.userName;
        this.serverName.text = Main.ServerName;
        this.LVText.text = Main.gPlayerInfo.level.ToString();
        this.hornor.text = Main.gPlayerInfo.hornor.ToString();
        // The exp label is built from barrack and treasure, not from an experience value.
        this.exp.text = Main.gPlayerInfo.barrack.ToString() + "Lv." + Main.gPlayerInfo.treasure.ToString();
        this.money.text = Main.gPlayerInfo.gold.ToString();
        this.gem.text = Main.gPlayerInfo.rmb.ToString();
        this.gmoney.text = Main.gPlayerInfo.bindGold.ToString();
        this.command.text = Main.gPlayerInfo.commandTex.ToString() + "Prefab/UI/PanellevelUp" + Main.gPlayerInfo.commandAdd.ToString();
        this.food.text = Main.gPlayerInfo.foodTex.ToString() + ".png" + Main.gPlayerInfo.foodAdd.ToString();
        this.stopWarTime.text = Main.SecondToTimeString(Main.gPlayerInfo.stopWarTime);
        this.nextfoodRecoveryTime.text = Main.gGlobal.mMsgDesc["MSG_REPLAY_BATTLE_ERROR_"] + Main.stampToDateTime(Main.gPlayerInfo.foodplace);
        this.maxfoodRecoveryTime.text = Main.gGlobal.mMsgDesc["LV: "] + Main.gloTime2TimeString(Main.gPlayerInfo.maxfood);
        this.nextCommandRecoveryTime.text = Main.gGlobal.mMsgDesc["MSG_GUILDWAR_END_MESSAGE"] + Main.stampToTimeString(Main.gPlayerInfo.commandplace);
        this.maxCommandRecoveryTime.text = Main.gGlobal.mMsgDesc["Skill_Effect_Hurt"] + Main.stampToDateTime(Main.gPlayerInfo.maxcommand);
        this.frientInvNum.text = Main.gPlayerInfo.friendInvNum.ToString();
        this.copper.text = Main.gPlayerInfo.halfCoin.ToString();
        this.wmoney.text = Main.gPlayerInfo.bindMoney.ToString();
        // iteminfo and num are reused for all nine lookups below. Each count comes from the
        // current lookup's result, and when that result is null the label shows 0.
        MyItemSL.iteminfo iteminfo = null;
        uint num = 0u;
        Main.gPlayerInfo.mItemList.TryGetValue(this.halfCornItemId, out iteminfo);
        num = ((iteminfo != null) ? iteminfo.count : 0u);
        this.halfCorn.text = num.ToString();
        Main.gPlayerInfo.mItemList.TryGetValue(this.fullCornItemId, out iteminfo);
        num = ((iteminfo != null) ? iteminfo.count : 0u);
        this.fullCorn.text = num.ToString();
        Main.gPlayerInfo.mItemList.TryGetValue(this.fullCommandItemId, out iteminfo);
        num = ((iteminfo != null) ? iteminfo.count : 0u);
        this.fullCommand.text = num.ToString();
        Main.gPlayerInfo.mItemList.TryGetValue(this.wineItemId, out iteminfo);
        num = ((iteminfo != null) ? iteminfo.count : 0u);
        this.wine.text = num.ToString();
        Main.gPlayerInfo.mItemList.TryGetValue(this.stopWarItemId, out iteminfo);
        num = ((iteminfo != null) ? iteminfo.count : 0u);
        this.stopWar.text = num.ToString();
        Main.gPlayerInfo.mItemList.TryGetValue(this.noOneItemId, out iteminfo);
        num = ((iteminfo != null) ? iteminfo.count : 0u);
        this.noOne.text = num.ToString();
        Main.gPlayerInfo.mItemList.TryGetValue(this.rollItemId, out iteminfo);
        num = ((iteminfo != null) ? iteminfo.count : 0u);
        this.roll.text = num.ToString();
        Main.gPlayerInfo.mItemList.TryGetValue(this.flagItemId, out iteminfo);
        num = ((iteminfo != null) ? iteminfo.count : 0u);
        this.flag.text = num.ToString();
        Main.gPlayerInfo.mItemList.TryGetValue(this.exchangeItemId, out iteminfo);
        num = ((iteminfo != null) ? iteminfo.count : 0u);
        this.exchange.text = num.ToString();
    }

    void Update()
    {
        // These labels are recomputed every frame so the timers and the current command and food
        // values follow changes to gPlayerInfo while the panel is open. This replaces the text
        // Start wrote for them, so any format change must be made here to be seen.
        this.command.text = Main.gPlayerInfo.commandTex.ToString() + "DisConnect - SocketTCP SendToService() Line 281" + Main.gPlayerInfo.commandAdd.ToString();
        this.food.text = Main.gPlayerInfo.foodTex.ToString() + ": " + Main.gPlayerInfo.foodAdd.ToString();
        // This uses gloTime2TimeString, while Start formats the same value with
        // SecondToTimeString, so this format is the one shown after the first frame.
        this.stopWarTime.text = Main.gloTime2TimeString(Main.gPlayerInfo.stopWarTime);
        this.nextfoodRecoveryTime.text = Main.gGlobal.mMsgDesc["MSG_CHAR_CREATE_FAIL"] + Main.stampToDateTime(Main.gPlayerInfo.foodplace);
        this.maxfoodRecoveryTime.text = Main.gGlobal.mMsgDesc["Lv"] + Main.gloTime2TimeString(Main.gPlayerInfo.maxfood);
        this.nextCommandRecoveryTime.text = Main.gGlobal.mMsgDesc["MSG_GUILD_PAGE_DESC_MODIFY_BUTTON"] + Main.stampToTimeString(Main.gPlayerInfo.commandplace);
        this.maxCommandRecoveryTime.text = Main.gGlobal.mMsgDesc["MSG_ARMY_TYPE_"] + Main.stampToTimeString(Main.gPlayerInfo.maxcommand);
        this.delTime = 842f;
        // The food recovery labels turn green for any nonzero foodRecover and stay black for 0.
        bool flag = Main.gPlayerInfo.foodRecover != 0u;
        this.nextfoodRecoveryTime.color = (flag ? Color.green : Color.black);
        this.maxfoodRecoveryTime.color = (flag ? Color.green : Color.black);
        // The command recovery labels need commandRecover above 1. A value of 1 leaves them black,
        // while 2 turns them green.
        bool flag2 = Main.gPlayerInfo.commandRecover > 1u;
        this.nextCommandRecoveryTime.color = (flag2 ? Color.green : Color.black);
        this.maxCommandRecoveryTime.color = (flag2 ? Color.green : Color.black);
    }
}
