/*
 * Plays a battle received from the server as a timed queue of actions on a field of eighteen unit
 * slots. ShowBattle loads the units' attributes, folds the queued wave items and puts the opening
 * duels at the head of attakQueueList. Update then counts next_action_time down each frame and
 * hands the head action to PerformAction, which adds its own delay before the next one.
 * PerformAction takes one branch per action: an actorAction of -10 lights enchant glows, down
 * counts show duel or battle banners, an actor plays its skill with a cut-in or a floating name,
 * and any other action applies hits that move HP and skill counters. When the queue is empty,
 * ShowResult opens the result screens; LeaveScene and ResetBattleState clear the field and the
 * play state.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class BattleScene : MonoBehaviour
{
    // The units of a battle: nine a side (unit ids 0 to 8 the player's, 9 to 17 the opponent's);
    // the glow tier below the lowest, and the model ids whose odd slots stay still.
    public const int BATTLE_UNIT_MAX = 18;
    const int ENCHANT_LEVEL_LOW = 10;
    const int skipWeaponModelIdA = 12, skipWeaponModelIdB = 16;

    // The battle played: its actions still to come and when the next one plays, its units, their
    // attributes and armies, its mode (0 PvE, 2 virus, 8 challenge, any other a guild), the helper
    // that took part, the weather, terrain and wave, the leaders, and its names and rank.
    int round;
    /// <summary>
    /// Actions play from the head: Update removes index 0 each time, ShowBattle puts the duels
    /// before everything else, and a skill with a cut-in puts its own action back at index 0, so
    /// that action plays twice.
    /// </summary>
    public List<BattleAttakAction> attakQueueList = new List<BattleAttakAction>();
    /// <summary>
    /// Seconds left before the next action. Update subtracts the frame time and acts once this
    /// reaches zero or less, and PerformAction adds 0.5 or 0.8 to hold the action that follows.
    /// </summary>
    public float next_action_time;
    /// <summary>
    /// One ArmyAttribute per unit id, read by index in PerformAction for the enchant glows and for
    /// the buff effects' orientation; ShowBattle replaces it with the server's list.
    /// </summary>
    public NetList armyInfoList = new NetList();
    /// <summary>
    /// Indexed by unit id, the same ids that the actions' actorAction and targetPositions carry;
    /// target positions are checked against its length before use.
    /// </summary>
    public BattleArmy[] armys;
    /// <summary>
    /// Chooses the cut-in picture table in PerformAction (0 and 3 one table, 2 another, any other a
    /// third) and, at 3 only, turns on the extra result panel in ShowResult.
    /// </summary>
    public byte battleMode;
    /// <summary>
    /// helperCharacterID picks the helper's cut-in picture; a nonzero helperSkillID shows a cut-in
    /// panel again with its name left blank.
    /// </summary>
    public uint helperUID, helperCharacterID, helperSkillID;
    /// <summary>
    /// preWeather is the weather last shown, so a repeated weather id in later actions changes
    /// nothing. lastSkillID is the skill just named over a unit; it marks the hurt numbers of the
    /// next target action and is then cleared.
    /// </summary>
    uint lastSkillID, preWeather, environmentNow, chainWeather, lastChainWeather, chainTerrain, battleRank, battleFlag;
    GameObject weatherAnimation, chainWeatherObj;
    /// <summary>
    /// Read by ShowResult for both result screens: passed three times to the result panel and, in
    /// PvP, its win flag, coin and exp go to the popup.
    /// </summary>
    ChainBattleResult curbattleResult;
    /// <summary>
    /// battleWaveEnded starts true, so Update does nothing until it is cleared. Update sets it
    /// again when the queue empties, which keeps ShowResult from running twice.
    /// </summary>
    public bool stopBattle, battleWaveEnded = true, isBreakthrough, isChainBattle;
    byte useEquip;
    /// <summary>
    /// battleUnitList's count bounds the loop over armys in InitDeadData.
    /// </summary>
    NetList battleUnitList, battleWaveList;
    string oriDefUserName, targetBaseName, titleName;
    int currWaveIdx, totalWaveCount;
    UnitInfo selfLeader, targetLeader;
    // Each unit id's place on the field: the player's side on the left, the opponent's on the
    // right, three rows of three.
    int[,] unitPositions = { { -300, 150 }, { -300, 0 }, { -300, -150 }, { -450, 150 }, { -450, 0 }, { -450, -150 }, { -600, 150 }, { -600, 0 }, { -600, -150 },
        { 300, 150 }, { 300, 0 }, { 300, -150 }, { 450, 150 }, { 450, 0 }, { 450, -150 }, { 600, 150 }, { 600, 0 }, { 600, -150 } };
    // The armies' sprite names, before their frames' suffixes.
    public string[] amryfilesPrefix;
    /// <summary>
    /// Fixed at eighteen slots; SwitchCharacterColorFilter skips any slot left null.
    /// </summary>
    public UnitInfoPanel[] battleUnits = new UnitInfoPanel[BATTLE_UNIT_MAX];

    // The field's labels and objects, the duel banners, the black mask, the starting panel and
    // the skill cut-ins.
    public UILabel turnNum, battleWeather, battleTerrain, labelWave, labelSkillDrop, selfNameLabel, targetNameLabel, startingNameLeft, startingNameRight;
    /// <summary>
    /// setHurtNumGO is the parent of every hurt number PerformAction creates, which is what lets
    /// LeaveScene remove them all at once.
    /// </summary>
    public GameObject battleWeatherGO, battleTerrainGO, setChainBattle, panelBattle, panelBattleStarting, setHurtNumGO;
    public GameObject panelIntBattle1On1Single, panelIntBattle1On1Both, panelBattle1On1Single, panelBattle1On1Both;
    public UITexture selfOutlook, selfOutlookShadow, targetOutlook, targetOutlookShadow;
    public Collider blackCollider;
    public TweenAlpha blackMaskTweener;
    public PanelBattleStarting panelBattleStartingClass;
    /// <summary>
    /// The left, right and two-sided cut-ins; PerformAction turns them on and plays their
    /// animations, and LeaveScene turns them off.
    /// </summary>
    public GameObject fisrtRoundSkillRight, fisrtRoundSkillLeft, fisrtRoundSkillBothLeft, fisrtRoundSkillBothRight;
    public Animation fisrtRoundSkillRightAni, fisrtRoundSkillLeftAni, fisrtRoundSkillBothLeftAni, fisrtRoundSkillBothRightAni;
    public UITexture firstRoundSkillRightPic, firstRoundSkillLeftPic, firstRoundSkillBothLeftPic, firstRoundSkillBothRightPic;
    public UILabel firstRoundSkillRightCharName, firstRoundSkillRightTitle, firstRoundSkillRightDesc, firstRoundSkillLeftCharName, firstRoundSkillLeftTitle, firstRoundSkillLeftDesc;
    public UILabel firstRoundSkillBothLeftCharName, firstRoundSkillBothLeftTitle, firstRoundSkillBothLeftDesc, firstRoundSkillBothRightCharName, firstRoundSkillBothRightTitle, firstRoundSkillBothRightDesc;
    public UISprite firstRoundSkillLeftSprite;

    // A battle from the server: its mode, units and their attributes, its waves, the duels that
    // open it, the opponent's name and rank (its level), the helper that fights with the player,
    // and its result. It is set up, its waves are queued as actions after the duels, and it plays
    // from Update.
    public void ShowBattle(byte mode, NetList units, NetList attributes, NetList waves, List<BattleAttakAction> duels, string targetName, uint targetRank, uint helper, uint helperCard, Result result)
    {
        // Activating the object lets Update run, and Update plays the queue each frame.
        gameObject.SetActive(true);
        battleMode = mode;
        // Stored before the shared set-up runs, because that set-up receives no attribute list of
        // its own.
        armyInfoList = attributes;
        // The shared set-up gets the units, waves, opponent name, rank, result and helper, with
        // zero or an empty string in every other slot.
        ShowTestBattle(units, waves, 0, 0u, string.Empty, targetName, targetRank, string.Empty, result, helper, helperCard, 0u, string.Empty, 0u, 0u);
        // Unit i takes entry i of the attributes, so the attribute list must hold at least as many
        // entries as there are units.
        for (int i = 0; i < units.Count(); i++)
        {
            armys[i].attr = (ArmyAttribute)attributes.GetAt(i);
            armys[i].EachActionOver();
        }
        // Wave items already in the queue are folded before the duels are placed ahead of them.
        foreach (BattleAttakAction action in attakQueueList)
        {
            if (action is AttackQueueItem)
            {
                ((AttackQueueItem)action).Fold();
            }
        }
        // Inserting at index 0 makes the duels play first, in their own order, before any wave
        // action.
        attakQueueList.InsertRange(0, duels);
    }

    // The next action plays when its time comes; when none is left, the battle ends on its result.
    void Update()
    {
        // Either flag holds the battle where it is, and the countdown does not move while it is
        // held.
        if (stopBattle || battleWaveEnded)
        {
            return;
        }
        // Time.deltaTime makes the delay count in real seconds at any frame rate.
        next_action_time -= Time.deltaTime;
        if (next_action_time > 0f)
        {
            return;
        }
        // An empty queue ends the battle only once: battleWaveEnded is set before ShowResult, so
        // later frames return at the first check.
        if (attakQueueList.Count == 0)
        {
            battleWaveEnded = true;
            ShowResult();
            return;
        }
        // The action leaves the queue before it plays, so an action that PerformAction puts back
        // at index 0 plays again on a later frame.
        BattleAttakAction action = attakQueueList[0];
        attakQueueList.RemoveAt(0);
        // Zeroing drops any overshoot, such as -0.03 after a long frame, so the delays
        // PerformAction adds start from zero: a hit action's 0.8 then holds the next action for
        // 0.8 seconds.
        next_action_time = 0f;
        PerformAction(action);
    }

    // The result screen: a guild's battle shows the war's scores and countdown (its guild-war part
    // is up before it fills), any other the damage and turns; then the helper may be added as a
    // friend.
    void ShowResult()
    {
        // The result panel's script is filled from curbattleResult, which is passed as all three
        // of its results.
        GameObject go = Main.gUIManager.panelBattleResultObject;
        PanelBattleResult panel = go.GetComponent<PanelBattleResult>();
        // The extra panel shows only in mode 3 and is hidden in every other mode.
        Main.gUIManager.panel_BattleResult.SetActive(battleMode == 3);
        panel.PlayBattleResult(curbattleResult, curbattleResult, curbattleResult, false, false, false);
        go.SetActive(true);
        // SendMessage calls checkAddFriend on the panel object's scripts after the panel is shown.
        go.SendMessage("checkAddFriend");
        // A PvP fight ends on its result popup (the outcome, the copper and experience), closed by
        // its confirm button.
        if (battleMode == (byte)BattleDefine.BattleType.BATTLE_TYPE_PVP)
        {
            Main.gUIManager.panelPKResultGO.SetActive(true);
            Main.gUIManager.panelPKResult.Init(battleMode, curbattleResult.isWin, curbattleResult.coin, targetBaseName, Main.player.fightTargetId, 0, curbattleResult.exp, false);
            Main.gUIManager.panelPKResult.ScaleIn();
        }
    }

    // An effect plays on a unit, in its effects' holder.
    void AddEffect(GameObject prefab, BattleArmy army)
    {
        // Reparenting keeps the world placement, so the local position and scale are set after the
        // parent changes. This puts the effect at the unit's origin at scale 1.
        GameObject effect = (GameObject)Instantiate(prefab, Vector3.zero, Quaternion.identity);
        effect.transform.parent = army.armyView.battleEffect.transform;
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = Vector3.one;
    }

    // The last battle's banners, cut-ins, numbers and result leave the field.
    void LeaveScene()
    {
        // Hides the four banners, the four cut-ins and the result panel in one pass.
        foreach (GameObject go in new[] { panelIntBattle1On1Single, panelIntBattle1On1Both, panelBattle1On1Single, panelBattle1On1Both,
            fisrtRoundSkillRight, fisrtRoundSkillLeft, fisrtRoundSkillBothLeft, fisrtRoundSkillBothRight, Main.gUIManager.panelBattleResultObject })
        {
            go.SetActive(false);
        }
        // Hurt numbers are created one per hit under setHurtNumGO, so destroying its children
        // removes every one that is left.
        UIHelper.DestroyAllChild(setHurtNumGO.transform);
    }

    /// <summary>
    /// Clears the play state for a new battle. preWeather returns to 0, so the next battle's first
    /// weather change shows even when it repeats the last id, and lastSkillID returns to 0, so no
    /// old skill marks the first hurt numbers.
    /// </summary>
    void ResetBattleState()
    {
        round = 0;
        attakQueueList.Clear();
        next_action_time = 0f;
        preWeather = 0u;
        lastSkillID = 0u;
    }

    // A battle with a flag set shows its units' pictures darker.
    void SwitchCharacterColorFilter(uint flag)
    {
        foreach (UnitInfoPanel unit in battleUnits)
        {
            if (unit != null)
            {
                // A zero flag restores white, so calling this again with 0 undoes the gray.
                unit.rolePic.color = flag == 0u ? Color.white : Color.gray;
            }
        }
    }

    // Each unit starts with its HP shown; one with none left is down from the start.
    void InitDeadData()
    {
        // Runs over battleUnitList's count and indexes armys directly, so armys must hold at least
        // that many units.
        for (int i = 0; i < battleUnitList.Count(); i++)
        {
            armys[i].panel.SetHP(armys[i].nowHP, armys[i].maxHP);
            // A unit at 0 HP or less has its panel hidden; any other unit's panel is shown, which
            // also brings back a panel that was hidden.
            armys[i].panel.ownPanelGO.SetActive(armys[i].nowHP > 0);
        }
    }

    /// <summary>
    /// Plays one action and sets how long the next one waits. The first matching case wins: an
    /// actorAction of -10 lights enchant glows; nonzero duel down counts show a duel banner;
    /// nonzero battle down counts show a battle banner; an actorAction of 0 or more plays the
    /// actor's skill; any other action with targets applies its hits. round counts every call, so a
    /// skill with a cut-in, which plays twice, counts two.
    /// </summary>
    public void PerformAction(BattleAttakAction thisAction)
    {
        round++;
        if (thisAction.actorAction == -10)
        {
            // flagDarker only decides whether the enchant sound plays. A unit in the lowest tier
            // adds nothing to it, so only a unit at level 10 or above can sound it.
            float flagDarker = 0;
            for (int i = 0; i < armyInfoList.GetCount(); i++)
            {
                // The level sums three parts, each counted only when its PLUS flag is 1, and each
                // part is one plus two values. For example, ATKPLUS 1 with ATKVALUE 5 and DEFVALUE
                // 4 gives 10, and DEFPLUS 1 with MATVALUE 3 and MDFVALUE 2 adds 6. The total of 16
                // falls in the tier from 10 and raises flagDarker by 0.2.
                int specialEffectLevel = 0;
                ArmyAttribute item = (ArmyAttribute)armyInfoList.GetAt(i);
                if (item.ATKPLUS == 1) specialEffectLevel += 1 + item.ATKVALUE + item.DEFVALUE;
                if (item.DEFPLUS == 1) specialEffectLevel += 1 + item.MATVALUE + item.MDFVALUE;
                if (item.MATPLUS == 1) specialEffectLevel += 1 + item.HITVALUE + item.AVDVALUE;
                // Tiers are tested from the top down, so each unit gets at most one glow: 34, 28,
                // 23, 18 (BATTLE_UNIT_MAX), 10 and 1. A level of 0 gets none.
                if (specialEffectLevel >= 34)
                {
                    GameObject itemEffectGO = Resources.Load("Prefab/Effect/effect014_Item_Enchant") as GameObject;
                    if (itemEffectGO != null)
                    {
                        // The color is set on the loaded prefab before AddEffect clones it, so the
                        // clone carries this tier's color.
                        itemEffectGO.GetComponent<ColourControl>().targetColor = new Color(0.05f, 0.5f, 0.5f);
                        flagDarker += 1;
                        AddEffect(itemEffectGO, armys[i]);
                    }
                }
                else if (specialEffectLevel >= 28)
                {
                    GameObject itemEffectGO = Resources.Load("Prefab/Effect/effect014_Item_Enchant") as GameObject;
                    if (itemEffectGO != null)
                    {
                        itemEffectGO.GetComponent<ColourControl>().targetColor = new Color(0.3f, 0.3f, 0.05f);
                        flagDarker += 0.8f;
                        AddEffect(itemEffectGO, armys[i]);
                    }
                }
                else if (specialEffectLevel >= 23)
                {
                    GameObject itemEffectGO = Resources.Load("Prefab/Effect/effect014_Item_Enchant") as GameObject;
                    if (itemEffectGO != null)
                    {
                        itemEffectGO.GetComponent<ColourControl>().targetColor = new Color(0.35f, 0.05f, 0.05f);
                        flagDarker += 0.6f;
                        AddEffect(itemEffectGO, armys[i]);
                    }
                }
                else if (specialEffectLevel >= BATTLE_UNIT_MAX)
                {
                    GameObject itemEffectGO = Resources.Load("Prefab/Effect/effect014_Item_Enchant") as GameObject;
                    if (itemEffectGO != null)
                    {
                        itemEffectGO.GetComponent<ColourControl>().targetColor = new Color(0.05f, 0.05f, 0.2f);
                        flagDarker += 0.4f;
                        AddEffect(itemEffectGO, armys[i]);
                    }
                }
                else if (specialEffectLevel >= ENCHANT_LEVEL_LOW)
                {
                    GameObject itemEffectGO = Resources.Load("Prefab/Effect/effect014_Item_Enchant") as GameObject;
                    if (itemEffectGO != null)
                    {
                        itemEffectGO.GetComponent<ColourControl>().targetColor = new Color(0.05f, 0.1f, 0.05f);
                        flagDarker += 0.2f;
                        AddEffect(itemEffectGO, armys[i]);
                    }
                }
                else if (specialEffectLevel >= 1)
                {
                    GameObject itemEffectGO = Resources.Load("Prefab/Effect/effect014_Item_Enchant") as GameObject;
                    if (itemEffectGO != null)
                    {
                        itemEffectGO.GetComponent<ColourControl>().targetColor = new Color(0.05f, 0.05f, 0.05f);
                        AddEffect(itemEffectGO, armys[i]);
                    }
                }
                // An attribute with MAXHP of 9 or more mirrors the unit's whole effects holder,
                // the glow included, because the scale is set on the holder after the effect is
                // added.
                if (item.MAXHP >= 9)
                {
                    armys[i].armyView.battleEffect.transform.localScale = new Vector3(-1f, 1f, 1f);
                }
            }
            // One sound plays for the whole action, however many units glow.
            if (flagDarker > 0)
            {
                Main.playSound("Audio/rtp_sfx14");
            }
        }
        else if (thisAction.targetDown > 0 || thisAction.actorDown > 0)
        {
            // The single banner shows when either down count is zero, and the two-sided banner
            // when both are nonzero. For example, targetDown 2 with actorDown 0 shows the single
            // banner.
            if (thisAction.actorDown == 0 || thisAction.targetDown == 0)
            {
                panelIntBattle1On1Single.SetActive(true);
                PanelIntBattle1on1Single panelM1 = panelIntBattle1On1Single.GetComponent<PanelIntBattle1on1Single>();
                if (panelM1 != null)
                {
                    panelM1.SetCardOutlook(battleMode, (uint)thisAction.targetDown, (uint)thisAction.actorDown);
                    panelM1.SetWin(thisAction.rncontainer);
                }
            }
            else
            {
                panelIntBattle1On1Both.SetActive(true);
                PanelIntBattle1on1Both panelM2 = panelIntBattle1On1Both.GetComponent<PanelIntBattle1on1Both>();
                if (panelM2 != null)
                {
                    panelM2.SetCardOutlook(battleMode, (uint)thisAction.targetDown, (uint)thisAction.actorDown);
                    panelM2.SetWin(thisAction.rncontainer);
                }
            }
            // The turn label follows each banner action.
            turnNum.text = thisAction.mapBattleTurn.ToString();
        }
        else if (thisAction.battleTargetDown > 0 || thisAction.battleActorDown > 0)
        {
            // The same choice as for duels, made on the battle down counts and shown with the
            // battle banners and battleResult.
            if (thisAction.battleActorDown == 0 || thisAction.battleTargetDown == 0)
            {
                panelBattle1On1Single.SetActive(true);
                PanelBattle1on1Single panelB1 = panelBattle1On1Single.GetComponent<PanelBattle1on1Single>();
                if (panelB1 != null)
                {
                    panelB1.SetCardOutlook(battleMode, (uint)thisAction.battleTargetDown, (uint)thisAction.battleActorDown);
                    panelB1.SetWin(thisAction.battleResult);
                }
            }
            else
            {
                panelBattle1On1Both.SetActive(true);
                PanelBattle1on1Both panelB2 = panelBattle1On1Both.GetComponent<PanelBattle1on1Both>();
                if (panelB2 != null)
                {
                    panelB2.SetCardOutlook(battleMode, (uint)thisAction.battleTargetDown, (uint)thisAction.battleActorDown);
                    panelB2.SetWin(thisAction.battleResult);
                }
            }
            turnNum.text = thisAction.mapBattleTurn.ToString();
        }
        else if (thisAction.actorAction >= 0) //技能动画
        {
            CharSkill skill = null;
            // Only unit ids 0 to 17 change state here; an action is set to 36 once its cut-in has
            // played.
            if (thisAction.actorAction < BATTLE_UNIT_MAX)
            {
                // A cross with a helper plays the actor's attack animation here; its hit effects
                // come after this block.
                if (thisAction.iscrosswithhelp)
                {
                    armys[thisAction.actorAction].PerformAction(BattleArmy.BattleAnimation.Attack, false);
                }
                // The counter is held between 0 and 100: 90 plus a gain of 25 gives 100, and 10
                // plus a loss of 30 gives 0.
                armys[thisAction.actorAction].skillCounter += thisAction.skillCounter;
                if (armys[thisAction.actorAction].skillCounter > 100)
                {
                    armys[thisAction.actorAction].skillCounter = 100;
                }
                else if (armys[thisAction.actorAction].skillCounter < 0)
                {
                    armys[thisAction.actorAction].skillCounter = 0;
                }
                // The heal effect needs all three: a counter gain, a big hint skill and a heal.
                if (thisAction.skillCounter > 0 && thisAction.bigHintSkill && thisAction.isHeal)
                {
                    GameObject skillEffectGO = Resources.Load("Prefab/Effect/effect007_healP") as GameObject;
                    if (skillEffectGO != null)
                    {
                        AddEffect(skillEffectGO, armys[thisAction.actorAction]);
                    }
                }
                armys[thisAction.actorAction].EachActionOver();
                // Holds the next action half a second after this actor's steps. The cut-in path
                // below adds 0.8 more, 1.3 seconds in all.
                next_action_time += 0.5f;

                // A nonzero actorEff clears the unit's state: ids 10, 11, 15 and 16 reset the name
                // color that those buffs set below, and any state effect is destroyed.
                if (thisAction.actorEff > 0u)
                {
                    if (thisAction.actorEff == 10u || thisAction.actorEff == 11u || thisAction.actorEff == 15u || thisAction.actorEff == 16u)
                    {
                        armys[thisAction.actorAction].armyView.nameLabel.color = Color.white;
                    }
                    if (armys[thisAction.actorAction].stateGO != null)
                    {
                        DestroyObject(armys[thisAction.actorAction].stateGO);
                        armys[thisAction.actorAction].stateGO = null;
                    }
                }

                // A buff tints the name for ids 10, 11, 15 and 16 and puts the buff's effect on
                // the unit, replacing any effect already there, so a unit shows one state at a
                // time.
                if (thisAction.battleBuf > 0u)
                {
                    Buff thisBuff = Main.gGlobal.gData.gBuff.getKey((int)thisAction.battleBuf);
                    if (thisAction.battleBuf == 10) armys[thisAction.actorAction].armyView.nameLabel.color = Color.red;
                    else if (thisAction.battleBuf == 11) armys[thisAction.actorAction].armyView.nameLabel.color = Color.cyan;
                    else if (thisAction.battleBuf == 15) armys[thisAction.actorAction].armyView.nameLabel.color = Color.magenta;
                    else if (thisAction.battleBuf == 16) armys[thisAction.actorAction].armyView.nameLabel.color = Color.green;
                    // An unknown buff id loads no effect, as on the target path.
                    GameObject buffPrefab = thisBuff == null ? null : Resources.Load("Prefab/Effect/" + thisBuff.EFFECTNAME) as GameObject;
                    if (buffPrefab != null)
                    {
                        if (armys[thisAction.actorAction].stateGO != null)
                        {
                            Destroy(armys[thisAction.actorAction].stateGO);
                            armys[thisAction.actorAction].stateGO = null;
                        }
                        if (armys[thisAction.actorAction].stateGO == null)
                        {
                            // The new effect sits at the holder's origin at scale 1 before any
                            // side adjustment below.
                            armys[thisAction.actorAction].stateGO = (GameObject)Instantiate(buffPrefab, new Vector3(0, 0, 0), Quaternion.identity);
                            armys[thisAction.actorAction].stateGO.transform.parent = armys[thisAction.actorAction].armyView.battleEffect.transform;
                            armys[thisAction.actorAction].stateGO.transform.localPosition = new Vector3(0, 0, 0);
                            armys[thisAction.actorAction].stateGO.transform.localScale = new Vector3(1, 1, 1);
                            // For an attribute with MAXHP below 9, buff006_p is mirrored. The six
                            // effects listed next hide child 1 below 9 and child 0 at 9 or more,
                            // and the four after them always hide child 1, so those prefabs need
                            // at least two children.
                            if (thisBuff.EFFECTNAME == "buff006_p" && ((ArmyAttribute)armyInfoList.GetAt(thisAction.actorAction)).MAXHP < 9)
                            {
                                armys[thisAction.actorAction].stateGO.transform.localScale = new Vector3(-1, 1, 1);
                            }
                            else if (thisBuff.EFFECTNAME == "buff009_p" || thisBuff.EFFECTNAME == "buff011_p" || thisBuff.EFFECTNAME == "buff013_p" || thisBuff.EFFECTNAME == "buff015_p" || thisBuff.EFFECTNAME == "buff016_p" || thisBuff.EFFECTNAME == "buff018_p")
                            {
                                if (((ArmyAttribute)armyInfoList.GetAt(thisAction.actorAction)).MAXHP < 9)
                                {
                                    armys[thisAction.actorAction].stateGO.transform.GetChild(1).gameObject.SetActive(false);
                                }
                                else
                                {
                                    armys[thisAction.actorAction].stateGO.transform.GetChild(0).gameObject.SetActive(false);
                                }
                            }
                            else if (thisBuff.EFFECTNAME == "buff012_p" || thisBuff.EFFECTNAME == "buff014_p" || thisBuff.EFFECTNAME == "buff017_p" || thisBuff.EFFECTNAME == "buff019_p")
                            {
                                armys[thisAction.actorAction].stateGO.transform.GetChild(1).gameObject.SetActive(false);
                            }
                        }
                    }

                }
                // The turn label updates before any cut-in, so it shows even when the call returns
                // early below.
                turnNum.text = thisAction.mapBattleTurn.ToString();
                // A skill of type 0 shows a cut-in and ends the call early; any other type floats
                // the skill's name over the actor.
                if (thisAction.skillID > 0)
                {
                    skill = Main.gGlobal.gData.gCharSkill.getKey((uint)thisAction.skillID);
                    if (skill != null)
                    {
                        if(skill.SKILLTYPE == 0)
                        {
                            // An actor whose attribute MAXHP is 9 or more gets the right-hand
                            // cut-in. Its picture and name are looked up by attr.SKILLPOWER in a
                            // table chosen by battleMode: 0 and 3 the skill-power table, 2 the
                            // item-part table, any other the weapon table. A missing row shows
                            // nothing.
                            if (armys[thisAction.actorAction].attr.MAXHP >= 9)
                            {
                                if(battleMode == 0)
                                {
                                    CharSkillPower ssp = Main.gGlobal.gData.gCharSkillPower.getKey(armys[thisAction.actorAction].attr.SKILLPOWER);
                                    if (ssp != null)
                                    {
                                        fisrtRoundSkillRight.SetActive(true);
                                        fisrtRoundSkillRightAni.Play();
                                        Main.gImgManager.LoadPic(ImageManager.imagePath, ssp.NAME + ".png", firstRoundSkillRightPic);
                                        firstRoundSkillRightCharName.text = ssp.NICKNAME;
                                        firstRoundSkillRightTitle.text = skill.ADDED;
                                        firstRoundSkillRightDesc.text = skill.INFO;
                                    }
                                }
                                else if(battleMode == 2)
                                {
                                    ItemPart sp = Main.gGlobal.gData.gItemPart.getKey(armys[thisAction.actorAction].attr.SKILLPOWER);
                                    if (sp != null)
                                    {
                                        fisrtRoundSkillRight.SetActive(true);
                                        fisrtRoundSkillRightAni.Play();
                                        Main.gImgManager.LoadPic(ImageManager.imagePath, sp.NAME + ".png", firstRoundSkillRightPic);
                                        firstRoundSkillRightCharName.text = sp.NICKNAME;
                                        firstRoundSkillRightTitle.text = skill.ADDED;
                                        firstRoundSkillRightDesc.text = skill.INFO;
                                    }
                                }
                                else if (battleMode == 3)
                                {
                                    CharSkillPower cp = Main.gGlobal.gData.gCharSkillPower.getKey(armys[thisAction.actorAction].attr.SKILLPOWER);
                                    if (cp != null)
                                    {
                                        fisrtRoundSkillRight.SetActive(true);
                                        fisrtRoundSkillRightAni.Play();
                                        Main.gImgManager.LoadPic(ImageManager.imagePath, cp.NAME + ".png", firstRoundSkillRightPic);
                                        firstRoundSkillRightCharName.text = cp.NICKNAME;
                                        firstRoundSkillRightTitle.text = skill.ADDED;
                                        firstRoundSkillRightDesc.text = skill.INFO;
                                    }
                                }
                                else
                                {
                                    ItemWeapon iw = Main.gGlobal.gData.gItemWeapon.getKey(armys[thisAction.actorAction].attr.SKILLPOWER);
                                    if (iw != null)
                                    {
                                        fisrtRoundSkillRight.SetActive(true);
                                        fisrtRoundSkillRightAni.Play();
                                        Main.gImgManager.LoadPic(ImageManager.imagePath, iw.NAME + ".png", firstRoundSkillRightPic);
                                        firstRoundSkillRightCharName.text = iw.NICKNAME;
                                        firstRoundSkillRightTitle.text = skill.ADDED;
                                        firstRoundSkillRightDesc.text = skill.INFO;
                                    }
                                }

                            }
                            else
                            {
                                // For MAXHP below 9, the queue is searched from the head for the
                                // first later action whose unit is also below 9 and whose skill is
                                // type 0; if one is found, both cut-ins play together.
                                BattleAttakAction target = null;
                                CharSkill helperSkill = null;
                                foreach (BattleAttakAction ba in attakQueueList)
                                {
                                    if(ba.actorAction >= 0 && ba.skillID > 0)
                                    {
                                        CharSkill helper = Main.gGlobal.gData.gCharSkill.getKey((uint)ba.skillID);
                                        if (helper != null && armys[ba.actorAction].attr.MAXHP < 9 && helper.SKILLTYPE == 0)
                                        {
                                            target = ba;
                                            helperSkill = helper;
                                            break;
                                        }
                                    }
                                }

                                // The left side shows the actor's picture with this skill, and the
                                // right side shows helperCharacterID's picture with the found
                                // action's skill text.
                                if (target != null && helperSkill != null && armys[target.actorAction].attr.MAXHP < 9 && helperSkill.SKILLTYPE == 0)
                                {
                                    CharSkillPower helperHelper = Main.gGlobal.gData.gCharSkillPower.getKey(armys[thisAction.actorAction].attr.SKILLPOWER);
                                    if(helperHelper != null)
                                    {
                                        fisrtRoundSkillBothLeft.SetActive(true);
                                        fisrtRoundSkillBothLeftAni.Play();
                                        Main.gImgManager.LoadPic(ImageManager.imagePath, helperHelper.NAME + ".png", firstRoundSkillBothLeftPic);
                                        firstRoundSkillBothLeftCharName.text = helperHelper.NICKNAME;
                                        firstRoundSkillBothLeftTitle.text = skill.ADDED;
                                        firstRoundSkillBothLeftDesc.text = skill.INFO;
                                    }
                                    helperHelper = Main.gGlobal.gData.gCharSkillPower.getKey(helperCharacterID);
                                    if (helperHelper != null)
                                    {
                                        fisrtRoundSkillBothRight.SetActive(true);
                                        fisrtRoundSkillBothRightAni.Play();
                                        Main.gImgManager.LoadPic(ImageManager.imagePath, helperHelper.NAME + ".png", firstRoundSkillBothRightPic);
                                        firstRoundSkillBothRightCharName.text = helperHelper.NICKNAME;
                                        firstRoundSkillBothRightTitle.text = helperSkill.ADDED;
                                        firstRoundSkillBothRightDesc.text = helperSkill.INFO;
                                    }
                                    // A nonzero helperSkillID shows the right panel even without a
                                    // picture row and blanks the name; the picture stays as last
                                    // loaded.
                                    if (helperSkillID != 0)
                                    {
                                        fisrtRoundSkillBothRight.SetActive(true);
                                        fisrtRoundSkillBothRightAni.Play();
                                        firstRoundSkillBothRightCharName.text = string.Empty;
                                        firstRoundSkillBothRightTitle.text = helperSkill.ADDED;
                                        firstRoundSkillBothRightDesc.text = helperSkill.INFO;
                                    }
                                    // Marking the found action 36 makes it skip the actor block
                                    // when it plays, so it plays only its hit effects and weather.
                                    target.actorAction = 36;
                                }
                                else
                                {
                                    // For the single left cut-in, the sprite is reset to white
                                    // each time.
                                    firstRoundSkillLeftSprite.color = Color.white;
                                    CharSkillPower skillLeft = Main.gGlobal.gData.gCharSkillPower.getKey(armys[thisAction.actorAction].attr.SKILLPOWER);
                                    // When a helper exists and the actor's own skill-power row
                                    // names a different skill, the skill is shown under the
                                    // helper's picture and the sprite takes the tint (18, 186,
                                    // 35). The 18 comes from BATTLE_UNIT_MAX cast to byte.
                                    if (helperCharacterID != 0 && skillLeft != null && skillLeft.SKILLID != skill.SKILLID)
                                    {
                                        firstRoundSkillLeftSprite.color = new Color32((byte)BATTLE_UNIT_MAX, 186, 35, 255);
                                        skillLeft = Main.gGlobal.gData.gCharSkillPower.getKey(helperCharacterID);
                                    }
                                    if (skillLeft != null)
                                    {
                                        fisrtRoundSkillLeft.SetActive(true);
                                        fisrtRoundSkillLeftAni.Play();
                                        Main.gImgManager.LoadPic(ImageManager.imagePath, skillLeft.NAME + ".png", firstRoundSkillLeftPic);
                                        firstRoundSkillLeftCharName.text = skillLeft.NICKNAME;
                                        firstRoundSkillLeftTitle.text = skill.ADDED;
                                        firstRoundSkillLeftDesc.text = skill.INFO;
                                    }
                                    // As on the right, a nonzero helperSkillID shows the panel
                                    // with the name blank.
                                    if (helperSkillID != 0)
                                    {
                                        fisrtRoundSkillLeft.SetActive(true);
                                        fisrtRoundSkillLeftAni.Play();
                                        firstRoundSkillLeftCharName.text = string.Empty;
                                        firstRoundSkillLeftTitle.text = skill.ADDED;
                                        firstRoundSkillLeftDesc.text = skill.INFO;
                                    }
                                }
                            }
                            // The action goes back to the head as 36 with 0.8 more seconds (1.3
                            // from 0). On its second pass it skips the actor steps and plays its
                            // hit effects and weather after the cut-in. That pass adds no delay,
                            // so the action after it plays on the next frame.
                            thisAction.actorAction = 36;
                            next_action_time += 0.8f;
                            attakQueueList.Insert(0, thisAction);
                            return;
                        }
                        else
                        {
                            // Floats the skill name 64 units right of and above the actor and 50
                            // nearer in z, then remembers the skill so the next target action can
                            // mark its hurt numbers.
                            BattleSkillName.ShowBattleSkillName(panelBattle, new Vector3(armys[thisAction.actorAction].armyView.transform.localPosition.x + 64, armys[thisAction.actorAction].armyView.transform.localPosition.y + 64, armys[thisAction.actorAction].armyView.transform.localPosition.z - 50), skill.ADDED);
                            lastSkillID = skill.SKILLID;
                        }
                    }
                }
            }
            // Looked up again so that the second pass of a cut-in action, and any id of 18 or
            // above, still has its skill.
            if (thisAction.skillID > 0)
            {
                skill = Main.gGlobal.gData.gCharSkill.getKey((uint)thisAction.skillID);
            }
            // For each target of a cross with a helper, the code loads the skill's hurt effect,
            // then the same name with P, then a default. The sound plays for each target even when
            // its position is out of range.
            if (thisAction.iscrosswithhelp)
            {
                for (int i = 0; i < thisAction.targetPositions.Count; i++)
                {
                    GameObject thisHitEffPre = null;
                    if(skill != null)
                    {
                        thisHitEffPre = Resources.Load("Prefab/Effect/" + skill.HURTEFFECT) as GameObject;
                    }
                    if(skill!=null&&thisHitEffPre == null)
                    {
                        thisHitEffPre = Resources.Load("Prefab/Effect/" + skill.HURTEFFECT + "P") as GameObject;
                    }
                    if(thisHitEffPre == null)
                    {
                        thisHitEffPre = Resources.Load("Prefab/Effect/effect008_hit2P") as GameObject;
                    }
                    if (thisHitEffPre != null)
                    {
                        if(skill!=null) Main.playSound("Audio/"+skill.SOUND);
                        else Main.playSound("Audio/rtp_sfx17");
                        if (thisAction.targetPositions[i] >= 0 && thisAction.targetPositions[i] < armys.Length)
                        {
                            AddEffect(thisHitEffPre, armys[thisAction.targetPositions[i]]);
                        }
                    }
                }
            }
            // Only a nonzero id that differs from the one shown changes the weather. The old
            // animation is destroyed at once, so two never overlap.
            if (thisAction.weatherChange!=0&& thisAction.weatherChange != preWeather)
            {
                preWeather = thisAction.weatherChange;
                Debug.Log("WeatherChange");
                if (weatherAnimation != null)
                {
                    DestroyImmediate(weatherAnimation);
                }
                if (preWeather != 0)
                {
                    // The name comes from the weather table; ids 1 to 5 each add their own
                    // animation, and any other id shows the name alone.
                    battleWeather.text = Main.gGlobal.gData.gBattleWeather.getKey(preWeather).NAME;
                    battleWeatherGO.SetActive(true);
                    if(preWeather == 1)
                    {
                        weatherAnimation = (GameObject)Instantiate(Resources.Load("Prefab/Effect/WeatherEffect/HolyLightEffect")as GameObject, new Vector3(0, 0, 0), Quaternion.identity);
                    }
                    else if (preWeather == 2)
                    {
                        weatherAnimation = (GameObject)Instantiate(Resources.Load("Prefab/Effect/WeatherEffect/FogEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity);
                    }
                    else if (preWeather == 3)
                    {
                        weatherAnimation = (GameObject)Instantiate(Resources.Load("Prefab/Effect/WeatherEffect/LightRainEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity);
                    } else if (preWeather == 4)
                    {
                        weatherAnimation = (GameObject)Instantiate(Resources.Load("Prefab/Effect/WeatherEffect/RainingEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity);
                    }
                    else if (preWeather == 5)
                    {
                        weatherAnimation = (GameObject)Instantiate(Resources.Load("Prefab/Effect/WeatherEffect/WindEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity);
                    }
                    // After DestroyImmediate the old reference compares equal to null in Unity, so
                    // an id without an animation skips this placement.
                    if(weatherAnimation!=null)
                    {
                        // Placed under the scene at z -250 and at scale 1.4 in x and y.
                        weatherAnimation.transform.parent = this.transform;
                        weatherAnimation.transform.localPosition = new Vector3(0, 0, -250);
                        weatherAnimation.transform.localScale = new Vector3(1.4f, 1.4f, 1);
                    }
                }
                else
                {
                    battleWeatherGO.SetActive(false);
                }
            }
        }
        else if (thisAction.targetPositions.Count > 0)
        {
            // Runs over the shorter of targetPositions and hurtNumberList; the other per-target
            // lists are read at the same index.
            for (int i = 0; i < thisAction.targetPositions.Count && i < thisAction.hurtNumberList.Count; i++)
            {
                // An out-of-range position is skipped whole.
                if (thisAction.targetPositions[i] >= 0 && thisAction.targetPositions[i] < armys.Length)
                {
                    // A negative number lowers HP below, and it also shakes the unit for 0.2.
                    if (thisAction.hurtNumberList[i] < 0)
                    {
                        armys[thisAction.targetPositions[i]].Shake(0.2f);
                    }
                    // Each hit gets its own number under setHurtNumGO, 64 right of and 64 below
                    // the unit and 260 nearer in z.
                    hurtNumScript2 gg = hurtNumScript2.InitMenu(setHurtNumGO, new Vector3(armys[thisAction.targetPositions[i]].armyView.transform.localPosition.x + 64, armys[thisAction.targetPositions[i]].armyView.transform.localPosition.y - 64, armys[thisAction.targetPositions[i]].armyView.transform.localPosition.z - 260));

                    gg.SetHurtNum(thisAction.hurtNumberList[i]);

                    // Applies only when a named skill came just before. For skill types 1 to 9,
                    // the weather row's and the terrain row's factor for that type each give a
                    // marker: 1 above 100, 2 below 100, and 0 at exactly 100, for a missing row or
                    // for another type. For example, type 3 with DMGPLUPFIRERIGHT 120 gives
                    // weather 1, and DMGPLUPCOORDINATERIGHT 100 gives terrain 0.
                    if (lastSkillID > 0u)
                    {
                        CharSkill skill = Main.gGlobal.gData.gCharSkill.getKey(lastSkillID);
                        BattleWeather w1 = Main.gGlobal.gData.gBattleWeather.getKey(preWeather);
                        BattleEnvironment w2 = Main.gGlobal.gData.gBattleEnvironment.getKey(environmentNow);
                        uint ew1 = 0;
                        uint ew2 = 0;
                        switch (skill.CHARSKILLTYPE)
                        {
                            case 1:
                                if (w1 != null)
                                {
                                    if(w1.DMGPLUPWINDRIGHT > 100)
                                    {
                                        ew1 = 1;
                                    }else if(w1.DMGPLUPWINDRIGHT < 100)
                                    {
                                        ew1 = 2;
                                    }
                                }
                                if (w2 != null)
                                {
                                    if (w2.DMGPLUPSTRIKERIGHT > 100)
                                    {
                                        ew2 = 1;
                                    }
                                    else if (w2.DMGPLUPSTRIKERIGHT < 100)
                                    {
                                        ew2 = 2;
                                    }
                                }
                                break;
                            case 2:
                                if (w1 != null)
                                {
                                    if (w1.DMGPLUPFORESTRIGHT > 100)
                                    {
                                        ew1 = 1;
                                    }
                                    else if (w1.DMGPLUPFORESTRIGHT < 100)
                                    {
                                        ew1 = 2;
                                    }
                                }
                                if (w2 != null)
                                {
                                    if (w2.DMGPLUPMOTIONRIGHT > 100)
                                    {
                                        ew2 = 1;
                                    }
                                    else if (w2.DMGPLUPMOTIONRIGHT < 100)
                                    {
                                        ew2 = 2;
                                    }
                                }
                                break;
                            case 3:
                                if (w1 != null)
                                {
                                    if (w1.DMGPLUPFIRERIGHT > 100)
                                    {
                                        ew1 = 1;
                                    }
                                    else if (w1.DMGPLUPFIRERIGHT < 100)
                                    {
                                        ew1 = 2;
                                    }
                                }
                                if (w2 != null)
                                {
                                    if (w2.DMGPLUPCOORDINATERIGHT > 100)
                                    {
                                        ew2 = 1;
                                    }
                                    else if (w2.DMGPLUPCOORDINATERIGHT < 100)
                                    {
                                        ew2 = 2;
                                    }
                                }
                                break;
                            case 4:
                                if (w1 != null)
                                {
                                    if (w1.DMGPLUPDRAGONRIGHT > 100)
                                    {
                                        ew1 = 1;
                                    }
                                    else if (w1.DMGPLUPDRAGONRIGHT < 100)
                                    {
                                        ew1 = 2;
                                    }
                                }
                                if (w2 != null)
                                {
                                    if (w2.DMGPLUPTHUNDERRIGHT > 100)
                                    {
                                        ew2 = 1;
                                    }
                                    else if (w2.DMGPLUPTHUNDERRIGHT < 100)
                                    {
                                        ew2 = 2;
                                    }
                                }
                                break;
                            case 5:
                                if (w1 != null)
                                {
                                    if (w1.DMGPLUPDARKNESSRIGHT > 100)
                                    {
                                        ew1 = 1;
                                    }
                                    else if (w1.DMGPLUPDARKNESSRIGHT < 100)
                                    {
                                        ew1 = 2;
                                    }
                                }
                                if (w2 != null)
                                {
                                    if (w2.DMGPLUPMUSEUMRIGHT > 100)
                                    {
                                        ew2 = 1;
                                    }
                                    else if (w2.DMGPLUPMUSEUMRIGHT < 100)
                                    {
                                        ew2 = 2;
                                    }
                                }
                                break;
                            case 6:
                                if (w1 != null)
                                {
                                    if (w1.DMGPLUPWATERRIGHT > 100)
                                    {
                                        ew1 = 1;
                                    }
                                    else if (w1.DMGPLUPWATERRIGHT < 100)
                                    {
                                        ew1 = 2;
                                    }
                                }
                                if (w2 != null)
                                {
                                    if (w2.DMGPLUPVENOMRIGHT > 100)
                                    {
                                        ew2 = 1;
                                    }
                                    else if (w2.DMGPLUPVENOMRIGHT < 100)
                                    {
                                        ew2 = 2;
                                    }
                                }
                                break;
                            case 7:
                                if (w1 != null)
                                {
                                    if (w1.DMGPLUPEARTHRIGHT > 100)
                                    {
                                        ew1 = 1;
                                    }
                                    else if (w1.DMGPLUPEARTHRIGHT < 100)
                                    {
                                        ew1 = 2;
                                    }
                                }
                                if (w2 != null)
                                {
                                    if (w2.DMGPLUPLORERIGHT > 100)
                                    {
                                        ew2 = 1;
                                    }
                                    else if (w2.DMGPLUPLORERIGHT < 100)
                                    {
                                        ew2 = 2;
                                    }
                                }
                                break;
                            case 8:
                                if (w1 != null)
                                {
                                    if (w1.DMGPLUPWINDWRONG > 100)
                                    {
                                        ew1 = 1;
                                    }
                                    else if (w1.DMGPLUPWINDWRONG < 100)
                                    {
                                        ew1 = 2;
                                    }
                                }
                                if (w2 != null)
                                {
                                    if (w2.DMGPLUPSTRIKEWRONG > 100)
                                    {
                                        ew2 = 1;
                                    }
                                    else if (w2.DMGPLUPSTRIKEWRONG < 100)
                                    {
                                        ew2 = 2;
                                    }
                                }
                                break;
                            case 9:
                                if (w1 != null)
                                {
                                    if (w1.DMGPLUPFORESTWRONG > 100)
                                    {
                                        ew1 = 1;
                                    }
                                    else if (w1.DMGPLUPFORESTWRONG < 100)
                                    {
                                        ew1 = 2;
                                    }
                                }
                                if (w2 != null)
                                {
                                    if (w2.DMGPLUPMOTIONWRONG > 100)
                                    {
                                        ew2 = 1;
                                    }
                                    else if (w2.DMGPLUPMOTIONWRONG < 100)
                                    {
                                        ew2 = 2;
                                    }
                                }
                                break;
                        }
                        // Set on every hit of the action, so a marker of 0 is passed as well.
                        gg.SetSkillWeatherEffect(ew1);
                        gg.SetSkillTerrainEffect(ew2);
                    }

                    // The same 0 to 100 clamp as the actor's counter.
                    armys[thisAction.targetPositions[i]].skillCounter += thisAction.targetSkillCounter[i];
                    if (armys[thisAction.targetPositions[i]].skillCounter > 100)
                    {
                        armys[thisAction.targetPositions[i]].skillCounter = 100;
                    }
                    else if (armys[thisAction.targetPositions[i]].skillCounter < 0)
                    {
                        armys[thisAction.targetPositions[i]].skillCounter = 0;
                    }
                    // The heal effect shows on a target that gains counter and takes a hurt number
                    // of 0, in an action with no actor.
                    if (thisAction.targetSkillCounter[i] > 0 && thisAction.actorAction < 0 && thisAction.hurtNumberList[i] == 0)
                    {
                        GameObject skillEffectGO = Resources.Load("Prefab/Effect/effect007_healP") as GameObject;
                        if (skillEffectGO != null)
                        {
                            AddEffect(skillEffectGO, armys[thisAction.targetPositions[i]]);
                        }
                    }
                    // targetEff and targetBuff are checked against i, unlike the other lists; the
                    // clearing and buff steps match the actor's.
                    if (i < thisAction.targetEff.Count && thisAction.targetEff[i] > 0u)
                    {
                        if (thisAction.targetEff[i] == 10 || thisAction.targetEff[i] == 11 || thisAction.targetEff[i] == 15 || thisAction.targetEff[i] == 16)
                        {
                            armys[thisAction.targetPositions[i]].armyView.nameLabel.color = Color.white;
                        }
                        if (armys[thisAction.targetPositions[i]].stateGO != null)
                        {
                            DestroyObject(armys[thisAction.targetPositions[i]].stateGO);
                            armys[thisAction.targetPositions[i]].stateGO = null;
                        }
                    }
                    if (i < thisAction.targetBuff.Count && thisAction.targetBuff[i] > 0u)
                    {
                        Buff thisBuff = Main.gGlobal.gData.gBuff.getKey((int)thisAction.targetBuff[i]);
                        if (thisAction.targetBuff[i] == 10) armys[thisAction.targetPositions[i]].armyView.nameLabel.color = Color.red;
                        else if (thisAction.targetBuff[i] == 11) armys[thisAction.targetPositions[i]].armyView.nameLabel.color = Color.cyan;
                        else if (thisAction.targetBuff[i] == 15) armys[thisAction.targetPositions[i]].armyView.nameLabel.color = Color.magenta;
                        else if (thisAction.targetBuff[i] == 16) armys[thisAction.targetPositions[i]].armyView.nameLabel.color = Color.green;
                        // With no buff row, continue moves on to the next target, so this target's
                        // max HP and HP below are left unchanged.
                        if (thisBuff == null)
                        {
                            continue;
                        }
                        GameObject buffPrefab = Resources.Load("Prefab/Effect/" + thisBuff.EFFECTNAME) as GameObject;
                        if (buffPrefab != null)
                        {
                            if (armys[thisAction.targetPositions[i]].stateGO != null)
                            {
                                Destroy(armys[thisAction.targetPositions[i]].stateGO);
                                armys[thisAction.targetPositions[i]].stateGO = null;
                            }
                            if (armys[thisAction.targetPositions[i]].stateGO == null)
                            {
                                armys[thisAction.targetPositions[i]].stateGO = (GameObject)Instantiate(buffPrefab, new Vector3(0, 0, 0), Quaternion.identity);
                                armys[thisAction.targetPositions[i]].stateGO.transform.parent = armys[thisAction.targetPositions[i]].armyView.battleEffect.transform;
                                armys[thisAction.targetPositions[i]].stateGO.transform.localPosition = new Vector3(0, 0, 0);
                                armys[thisAction.targetPositions[i]].stateGO.transform.localScale = new Vector3(1, 1, 1);
                                if (thisBuff.EFFECTNAME == "buff006_p" && ((ArmyAttribute)armyInfoList.GetAt(thisAction.targetPositions[i])).MAXHP < 9)
                                {
                                    armys[thisAction.targetPositions[i]].stateGO.transform.localScale = new Vector3(-1, 1, 1);
                                }
                                else if (thisBuff.EFFECTNAME == "buff009_p" || thisBuff.EFFECTNAME == "buff011_p" || thisBuff.EFFECTNAME == "buff013_p" || thisBuff.EFFECTNAME == "buff015_p" || thisBuff.EFFECTNAME == "buff016_p" || thisBuff.EFFECTNAME == "buff018_p")
                                {
                                    if (((ArmyAttribute)armyInfoList.GetAt(thisAction.targetPositions[i])).MAXHP < 9)
                                    {
                                        armys[thisAction.targetPositions[i]].stateGO.transform.GetChild(1).gameObject.SetActive(false);
                                    }
                                    else
                                    {
                                        armys[thisAction.targetPositions[i]].stateGO.transform.GetChild(0).gameObject.SetActive(false);
                                    }
                                }
                                else if (thisBuff.EFFECTNAME == "buff012_p" || thisBuff.EFFECTNAME == "buff014_p" || thisBuff.EFFECTNAME == "buff017_p" || thisBuff.EFFECTNAME == "buff019_p")
                                {
                                    armys[thisAction.targetPositions[i]].stateGO.transform.GetChild(1).gameObject.SetActive(false);
                                }
                            }
                        }

                    }
                    // Max HP moves first, so the cap applies to the new maximum. Then the HP
                    // change and the hurt number are added and the result is held between 0 and
                    // max HP. For example, 500 of 800 with a change of 0 and a hurt of -650 gives
                    // -150, shown as 0.
                    armys[thisAction.targetPositions[i]].maxHP += thisAction.targetMaxHPChange[i];
                    armys[thisAction.targetPositions[i]].nowHP += thisAction.targetHPChange[i];
                    armys[thisAction.targetPositions[i]].nowHP += thisAction.hurtNumberList[i];
                    if (armys[thisAction.targetPositions[i]].nowHP > armys[thisAction.targetPositions[i]].maxHP)
                    {
                        armys[thisAction.targetPositions[i]].nowHP = armys[thisAction.targetPositions[i]].maxHP;
                    }
                    else if (armys[thisAction.targetPositions[i]].nowHP < 0)
                    {
                        armys[thisAction.targetPositions[i]].nowHP = 0;
                    }
                    armys[thisAction.targetPositions[i]].EachActionOver();
                }
            }
            // Clears the skill so its markers belong only to the action right after it, and holds
            // the next action for 0.8 seconds.
            lastSkillID = 0;
            next_action_time += 0.8f;
        }
    }
}
