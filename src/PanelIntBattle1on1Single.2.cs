/*
 * Fills a one-on-one battle panel and plays its animations in a Unity MonoBehaviour. Three setup
 * methods each fill the left duelist's description, name and picture from a character record. They
 * then pick the right duelist's record type from an opponent-type byte and fill the same three
 * fields. Each Play*Animation method starts one of two clips on the shared pvpAni component,
 * chosen by its bool. The setup methods and the animation methods share no state, so they can be
 * called in any order.
 */
using UnityEngine;

public partial class PanelIntBattle1on1Single : MonoBehaviour
{
    /// <summary>
    /// Passes true or false to choose between two clips on pvpAni; the mode argument is a cast
    /// number rather than a named PlayMode member.
    /// </summary>
    public void PlayIntroAnimation(bool show)
    {
        if (show)
        {
            this.pvpAni.Play("MSG_GUILDWAR_POPUP_MESSAGE", (PlayMode)6);
        }
        else
        {
            this.pvpAni.Play(": ", (PlayMode)1);
        }
    }

    /// <summary>
    /// Same two-clip pattern; the show clip uses StopSameLayer, which stops only animations on the
    /// same layer before playing.
    /// </summary>
    public void PlayOutroAnimation(bool show)
    {
        if (show)
        {
            this.pvpAni.Play("rank_A", PlayMode.StopSameLayer);
        }
        else
        {
            this.pvpAni.Play("map_id", (PlayMode)6);
        }
    }

    /// <summary>
    /// The hide branch uses StopAll, so any clip still running on pvpAni, including one started by
    /// another Play* method, is stopped first.
    /// </summary>
    public void PlayWinAnimation(bool show)
    {
        if (show)
        {
            this.pvpAni.Play("MSG_MAIL_BATTLE_LOG", (PlayMode)6);
        }
        else
        {
            this.pvpAni.Play("MSG_FRIEND_CONTEST_NUM_NOT_ENOUGH", PlayMode.StopAll);
        }
    }

    /// <summary>
    /// Here the show branch stops everything and the hide branch stops only the same layer, the
    /// reverse of PlayWinAnimation.
    /// </summary>
    public void PlayLoseAnimation(bool show)
    {
        if (show)
        {
            this.pvpAni.Play("bar2", PlayMode.StopAll);
        }
        else
        {
            this.pvpAni.Play("MSG_GUILD_PAGE_APPOINT_LEADER_WARNING", PlayMode.StopSameLayer);
        }
    }

    /// <summary>
    /// Left side is always a character; the right side's record type follows opponentType. Each
    /// picture name is the record's picName plus a fixed suffix, loaded into the matching pic
    /// field.
    /// </summary>
    public void SetDuelists(byte opponentType, uint leftId, uint rightId)
    {
        CharacterData leftData = Main.gGlobal.gameData.characters.GetById(leftId);
        // A missing record skips the whole block, so the left text, name and picture keep whatever
        // an earlier call set.
        if (leftData != null)
        {
            this.leftDuelText.text = leftData.description;
            this.leftDuelName.text = leftData.name;
            Main.gImgManager.LoadPicAsync(ImageManager.imagePath, leftData.picName + "ChainTeamEnemy_id", this.leftDuelPic);
        }
        // Mapping here: 0 reads a character, 1 reads a monster, and any other value reads an NPC.
        // For example, opponentType 2 shows an NPC.
        switch (opponentType)
        {
            case 0:
                {
                    // The right character is looked up with GetByUid, while the left one uses
                    // GetById, though both ids index the same characters table.
                    CharacterData characterData = Main.gGlobal.gameData.characters.GetByUid(rightId);
                    if (characterData != null)
                    {
                        this.rightDuelText.text = characterData.description;
                        this.rightDuelName.text = characterData.name;
                        Main.gImgManager.LoadPicCached(ImageManager.imagePath, characterData.picName + "MSG_GUILDWAR_ANIM_SLOT_", this.rightDuelPic);
                    }
                    break;
                }
            case 1:
                {
                    MonsterData monsterData = Main.gGlobal.gameData.monsters.GetById(rightId);
                    if (monsterData != null)
                    {
                        this.rightDuelText.text = monsterData.description;
                        this.rightDuelName.text = monsterData.name;
                        Main.gImgManager.LoadPicDirect(ImageManager.imagePath, monsterData.picName + "Login", this.rightDuelPic);
                    }
                    break;
                }
            // Catches every byte other than 0 and 1, from 2 up to 255, so an unexpected type still
            // tries an NPC lookup.
            default:
                {
                    NpcData npcData = Main.gGlobal.gameData.npcs.GetById(rightId);
                    if (npcData != null)
                    {
                        this.rightDuelText.text = npcData.description;
                        this.rightDuelName.text = npcData.name;
                        Main.gImgManager.LoadPicFromBundle(ImageManager.imagePath, npcData.picName + "MSG_TRAIN_HOUSE_SHORTEN_TRAINING", this.rightDuelPic);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Both branches pass cast numeric modes, 8 for show and 5 for hide.
    /// </summary>
    public void PlayDrawAnimation(bool show)
    {
        if (show)
        {
            this.pvpAni.Play("MSG_CARD_SORT_HEADER_", (PlayMode)8);
        }
        else
        {
            this.pvpAni.Play("Curtain closed time = ", (PlayMode)5);
        }
    }

    /// <summary>
    /// Same fill steps as SetDuelists but with different lookup and loader methods, and the monster
    /// branch sits on 2 instead of 1.
    /// </summary>
    public void SetRankedDuelists(byte opponentType, uint leftId, uint rightId)
    {
        CharacterData leftData = Main.gGlobal.gameData.characters.GetByKey(leftId);
        if (leftData != null)
        {
            this.leftDuelText.text = leftData.description;
            this.leftDuelName.text = leftData.name;
            Main.gImgManager.LoadPicToTexture(ImageManager.imagePath, leftData.picName + "Maintain", this.leftDuelPic);
        }
        switch (opponentType)
        {
            case 0:
                {
                    CharacterData characterData = Main.gGlobal.gameData.characters.GetByCode(rightId);
                    if (characterData != null)
                    {
                        this.rightDuelText.text = characterData.description;
                        this.rightDuelName.text = characterData.name;
                        Main.gImgManager.LoadPic(ImageManager.imagePath, characterData.picName + "Prefab/UI/PageDot", this.rightDuelPic);
                    }
                    break;
                }
            // Because the monster case is 2, opponentType 1 falls to the default branch here and
            // is read as an NPC.
            case 2:
                {
                    MonsterData monsterData = Main.gGlobal.gameData.monsters.GetByIndex(rightId);
                    if (monsterData != null)
                    {
                        this.rightDuelText.text = monsterData.description;
                        this.rightDuelName.text = monsterData.name;
                        Main.gImgManager.LoadPicScaled(ImageManager.imagePath, monsterData.picName + "btn_off", this.rightDuelPic);
                    }
                    break;
                }
            // Reached for 1 and for every value from 3 to 255.
            default:
                {
                    NpcData npcData = Main.gGlobal.gameData.npcs.GetByIndex(rightId);
                    if (npcData != null)
                    {
                        this.rightDuelText.text = npcData.description;
                        this.rightDuelName.text = npcData.name;
                        Main.gImgManager.LoadPicFromCache(ImageManager.imagePath, npcData.picName + "Prefab/UI/compositeItem", this.rightDuelPic);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Friendly variant with four right-side branches: 0 and 3 both produce characters through
    /// different lookups, 1 a monster, and the rest NPCs.
    /// </summary>
    public void SetFriendlyDuelists(byte opponentType, uint leftId, uint rightId)
    {
        // Left character comes from GetByIndex, unlike the other two setup methods.
        CharacterData leftData = Main.gGlobal.gameData.characters.GetByIndex(leftId);
        if (leftData != null)
        {
            this.leftDuelText.text = leftData.description;
            this.leftDuelName.text = leftData.name;
            Main.gImgManager.LoadPicDirect(ImageManager.imagePath, leftData.picName + "MSG_ACTION_ERROR_3", this.leftDuelPic);
        }
        switch (opponentType)
        {
            case 0:
                {
                    CharacterData characterData = Main.gGlobal.gameData.characters.GetBySlot(rightId);
                    if (characterData != null)
                    {
                        this.rightDuelText.text = characterData.description;
                        this.rightDuelName.text = characterData.name;
                        Main.gImgManager.LoadPicCached(ImageManager.imagePath, characterData.picName + "Explosions", this.rightDuelPic);
                    }
                    break;
                }
            case 1:
                {
                    MonsterData monsterData = Main.gGlobal.gameData.monsters.GetByKey(rightId);
                    if (monsterData != null)
                    {
                        this.rightDuelText.text = monsterData.description;
                        this.rightDuelName.text = monsterData.name;
                        Main.gImgManager.LoadPicDeferred(ImageManager.imagePath, monsterData.picName + "IntBattle_1on1_single_right", this.rightDuelPic);
                    }
                    break;
                }
            // A second character path, looked up by GetByRank and loaded with LoadPicFromCache
            // instead of LoadPicCached.
            case 3:
                {
                    CharacterData characterData = Main.gGlobal.gameData.characters.GetByRank(rightId);
                    if (characterData != null)
                    {
                        this.rightDuelText.text = characterData.description;
                        this.rightDuelName.text = characterData.name;
                        Main.gImgManager.LoadPicFromCache(ImageManager.imagePath, characterData.picName + "MSG_SHARE_REWARD_GOT", this.rightDuelPic);
                    }
                    break;
                }
            // Covers 2 and 4 through 255; if the NPC is not found, the right panel keeps its
            // previous content.
            default:
                {
                    NpcData npcData = Main.gGlobal.gameData.npcs.GetByKey(rightId);
                    if (npcData != null)
                    {
                        this.rightDuelText.text = npcData.description;
                        this.rightDuelName.text = npcData.name;
                        Main.gImgManager.LoadPicFromBundle(ImageManager.imagePath, npcData.picName + "MSG_ATTR_INT", this.rightDuelPic);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Show uses cast mode 8 and hide uses cast mode 6, matching the numbers used elsewhere in this
    /// class.
    /// </summary>
    public void PlayRoundAnimation(bool show)
    {
        if (show)
        {
            this.pvpAni.Play("soldier_grade", (PlayMode)8);
        }
        else
        {
            this.pvpAni.Play("Audio/rtp_sfx14", (PlayMode)6);
        }
    }

    /// <summary>
    /// Last pair: show uses cast mode 1, hide uses StopSameLayer.
    /// </summary>
    public void PlayResultAnimation(bool show)
    {
        if (show)
        {
            this.pvpAni.Play("MSG_ENCHANT_CONFIRM_MESSAGE_ENCHANT", (PlayMode)1);
        }
        else
        {
            this.pvpAni.Play("Char_skill3ID", PlayMode.StopSameLayer);
        }
    }
}
