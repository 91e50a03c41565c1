/*
 * Fills a two-sided duel panel. The left side always comes from a partner config entry, and the
 * right side from a monster, rune or skill entry chosen by cellType. In each case the code sets
 * two labels, loads a picture through the global image manager and passes the entry to the
 * matching card. SetDuel uses the Get lookups and SetDuelResult mostly the Find lookups, and they
 * key runes on different cellType values (3 and 2). When a lookup returns null, that side keeps
 * whatever an earlier call showed.
 */
using UnityEngine;

public class PanelIntBattle1on1Both : MonoBehaviour
{
	public SingleCard cardLeft;

	public SingleCard cardRight;

	public UILabel leftDuelText;

	public UILabel rightDuelText;

	public UILabel leftDuelWinText;

	public UILabel rightDuelWinText;

	public UITexture leftDuelPic;

	public UITexture rightDuelPic;

	/// <summary>
	/// cellType 0 picks a monster, 3 picks a rune, and any other value falls through to a skill.
	/// Within each case, comparing the integer quotients of the two ids selects between two display
	/// variants.
	/// </summary>
	public void SetDuel(byte cellType, uint pratnerAID, uint monsterAID)
	{
		MonsterFamily.Monster pratnerInfo = Main.gGlobal.confData.monsterFamily.GetPartner(pratnerAID);
		if (pratnerInfo != null)
		{
			leftDuelText.text = pratnerInfo.name;
			leftDuelWinText.text = pratnerInfo.nickName;
			Main.gImgManager.LoadPortrait(ImageManager.imagePath, pratnerInfo.portrait + "CLReward_Description", leftDuelPic);
			cardLeft.SetPartner(pratnerInfo);
		}
		if (cellType == 0)
		{
			MonsterFamily.Monster monster = Main.gGlobal.confData.monsterFamily.GetMonster(monsterAID);
			if (monster != null)
			{
				// This is uint integer division. For example, partner 102 / 51 = 2 and monster 250
				// / 101 = 2, so the quotients are equal and the else branch shows boss_talk with
				// SetMonster.
				if (pratnerAID / 51u != monsterAID / 101u)
				{
					rightDuelText.text = monster.name;
					rightDuelWinText.text = monster.nickName;
					Main.gImgManager.LoadImage(ImageManager.imagePath, monster.portrait + "MSG_INTENSIFY_RESULT_GROUPS_HEADER", rightDuelPic);
					cardRight.SetInfo(monster);
				}
				else
				{
					rightDuelText.text = monster.boss_talk;
					rightDuelWinText.text = monster.nickName;
					Main.gImgManager.LoadTexture(ImageManager.imagePath, monster.portrait + "Textures/hurtNumber/interface0001_Num01_", rightDuelPic);
					cardRight.SetMonster(monster);
				}
			}
		}
		else if (cellType == 3)
		{
			RuneTemple.RuneInfo runeInfo = Main.gGlobal.confData.runeTemple.GetRune(monsterAID);
			if (runeInfo != null)
			{
				// A divisor this close to uint.MaxValue gives a quotient of 0 for any smaller id.
				// So for ordinary partner ids the else branch runs only when monsterAID / 26 is 0,
				// that is monsterAID below 26 (e.g. 25).
				if (pratnerAID / 4294967246u != monsterAID / 26u)
				{
					rightDuelText.text = runeInfo.nameWay;
					rightDuelWinText.text = runeInfo.canlevel;
					Main.gImgManager.LoadIcon(ImageManager.imagePath, runeInfo.iconPath + "MSG_ENCHANT_IDENTIFICATION_FINISH", rightDuelPic);
					cardRight.SetRune(runeInfo);
				}
				else
				{
					rightDuelText.text = runeInfo.filePathMini;
					rightDuelWinText.text = runeInfo.canlevel;
					Main.gImgManager.LoadMiniIcon(ImageManager.imagePath, runeInfo.iconPath + "chr00000.png", rightDuelPic);
					cardRight.SetRuneMini(runeInfo);
				}
			}
		}
		else
		{
			SkillData skillData = Main.gGlobal.confData.skillTable.GetSkill(monsterAID);
			if (skillData != null)
			{
				// Both divisors are near uint.MaxValue, so both quotients are 0 for any id below
				// them. For example, 1000 and 500 both give 0, which takes the mini variant.
				if (pratnerAID / 4294967248u != monsterAID / 4294967244u)
				{
					rightDuelText.text = skillData.nameWay;
					rightDuelWinText.text = skillData.canlevel;
					Main.gImgManager.LoadSkillIcon(ImageManager.imagePath, skillData.iconPath + "Prefab/UI/SearchedGuildRecord", rightDuelPic);
					cardRight.SetSkill(skillData);
				}
				else
				{
					rightDuelText.text = skillData.filePathMini;
					rightDuelWinText.text = skillData.canlevel;
					Main.gImgManager.LoadCardImage(ImageManager.imagePath, skillData.iconPath + " Lv", rightDuelPic);
					cardRight.SetSkillMini(skillData);
				}
			}
		}
	}

	/// <summary>
	/// Mirrors SetDuel, but runes are keyed on cellType 2 and the cards are filled through
	/// different setters. Skills still use GetSkill, not a Find lookup.
	/// </summary>
	public void SetDuelResult(byte cellType, uint pratnerAID, uint monsterAID)
	{
		MonsterFamily.Monster pratnerInfo = Main.gGlobal.confData.monsterFamily.FindPartner(pratnerAID);
		if (pratnerInfo != null)
		{
			leftDuelText.text = pratnerInfo.name;
			leftDuelWinText.text = pratnerInfo.nickName;
			Main.gImgManager.LoadPortrait(ImageManager.imagePath, pratnerInfo.portrait + "MSG_GUILD_LIST_DIALOG_HEADER", leftDuelPic);
			cardLeft.SetPartner(pratnerInfo);
		}
		if (cellType == 0)
		{
			MonsterFamily.Monster monster = Main.gGlobal.confData.monsterFamily.FindMonster(monsterAID);
			if (monster != null)
			{
				// monsterAID / 4294967227 is 0 for ordinary ids, so the boss branch runs when
				// pratnerAID is below 78 (e.g. 77 / 78 = 0).
				if (pratnerAID / 78u != monsterAID / 4294967227u)
				{
					rightDuelText.text = monster.name;
					rightDuelWinText.text = monster.nickName;
					Main.gImgManager.LoadCardImage(ImageManager.imagePath, monster.portrait + "partner_grow", rightDuelPic);
					cardRight.SetMonster(monster);
				}
				else
				{
					rightDuelText.text = monster.boss_talk;
					rightDuelWinText.text = monster.nickName;
					Main.gImgManager.LoadIcon(ImageManager.imagePath, monster.portrait + "Prefab/UI/OneHitInfo", rightDuelPic);
					cardRight.SetBoss(monster);
				}
			}
		}
		else if (cellType == 2)
		{
			RuneTemple.RuneInfo runeInfo = Main.gGlobal.confData.runeTemple.FindRune(monsterAID);
			if (runeInfo != null)
			{
				// Both quotients are 0 for ordinary ids, so the filePathMini variant usually
				// applies. Both variants call SetRuneInfo and differ only in the label text and
				// the loader.
				if (pratnerAID / 4294967264u != monsterAID / 4294967228u)
				{
					rightDuelText.text = runeInfo.nameWay;
					rightDuelWinText.text = runeInfo.canlevel;
					Main.gImgManager.LoadPic(ImageManager.imagePath, runeInfo.iconPath + "Mouse ScrollWheel", rightDuelPic);
					cardRight.SetRuneInfo(runeInfo);
				}
				else
				{
					rightDuelText.text = runeInfo.filePathMini;
					rightDuelWinText.text = runeInfo.canlevel;
					Main.gImgManager.LoadPortrait(ImageManager.imagePath, runeInfo.iconPath + "Unlit/Transparent Colored", rightDuelPic);
					cardRight.SetRuneInfo(runeInfo);
				}
			}
		}
		else
		{
			SkillData skillData = Main.gGlobal.confData.skillTable.GetSkill(monsterAID);
			if (skillData != null)
			{
				// As with runes, both quotients are 0 below the large divisors, so ordinary ids
				// reach the mini variant with SetSkillMini.
				if (pratnerAID / 4294967194u != monsterAID / 4294967245u)
				{
					rightDuelText.text = skillData.nameWay;
					rightDuelWinText.text = skillData.canlevel;
					Main.gImgManager.LoadIcon(ImageManager.imagePath, skillData.iconPath + "MSG_PARTNER_CLASS_", rightDuelPic);
					cardRight.SetSkillInfo(skillData);
				}
				else
				{
					rightDuelText.text = skillData.filePathMini;
					rightDuelWinText.text = skillData.canlevel;
					Main.gImgManager.LoadMiniIcon(ImageManager.imagePath, skillData.iconPath + "[B8860B] - [-][FF0000]", rightDuelPic);
					cardRight.SetSkillMini(skillData);
				}
			}
		}
	}
}
