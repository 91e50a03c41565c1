/*
 * Fills a one-on-one duel panel and plays its result animation. The left side always comes from a
 * CardFighting record looked up by player ID. The right side comes from one of three lookups
 * (CardFighting, ItemDetail or CloneCard), and a type byte picks which one. Each Set*Image method
 * has the same shape, but they differ in which type values select which lookup and in the fixed
 * suffix added to each picture path. SetCardOutlook and SetWin are thin entry points over
 * SetCardFightImage and SetPVPBubblePic. The only state is the assigned UI references, so a side
 * whose lookup returns null keeps whatever an earlier call showed.
 */
global using PanelBattle1on1Single = PanelIntBattle1on1Single;
using UnityEngine;

public partial class PanelIntBattle1on1Single : MonoBehaviour {
	// Each side's level, name and picture, and the result bubble's clips.
	public UILabel leftDuelText, leftDuelName, rightDuelText, rightDuelName;
	public UITexture leftDuelPic, rightDuelPic;
	/// <summary>
	/// SetPVPBubblePic calls into this without a null check, so it must be assigned in the scene
	/// before a result is shown.
	/// </summary>
	public Animation pvpAni;

	// The battle shows a one-sided duel with the mode's cards, and its result.
	public void SetCardOutlook(byte type, uint playerID, uint enemyID) { SetCardFightImage(type, playerID, enemyID); }
	/// <summary>
	/// Any nonzero value counts as a win. For example, 0 maps to false, while 1, 2 or -1 all map to
	/// true.
	/// </summary>
	public void SetWin(int win) { SetPVPBubblePic(win != 0); }
	
	void Start () {
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// The type mapping is as follows: 0 and 7 read a CardFighting, 1 reads an ItemDetail, and
	/// every other value reads a CloneCard. For example, type 3 goes to the CloneCard branch.
	/// Despite its name, enemyType is the ID passed to the chosen lookup.
	/// </summary>
	public void SetCardFightImage(byte playerType , uint playerID,uint enemyType) 
	{
		// The left side ignores playerType and always uses the CardFighting table.
		CardFighting player  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(playerID);
		// A missing record skips the whole side, so the labels and texture are not cleared.
		if (player != null)
		{
			leftDuelText.text = player.m_Level;
			leftDuelName.text = player.m_Name;
			
			// The picture path is the record's own path joined with a fixed suffix. The suffix
			// differs in every branch of every method, so changing one branch does not change the
			// others.
			Main.gImgManager.LoadPic(ImageManager.imagePath , player.m_Picpath + "MSG_GUILD_PAGE_ALTAR_ELEMENT_NOT_ENOUGH_MESSAGE",leftDuelPic);
			
		}
		
		
		
		if (playerType == 0  )
		{
		CardFighting enemy  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(enemyType);
		if (enemy != null)
		{
			rightDuelText.text = enemy.m_Level;
			rightDuelName.text = enemy.m_Name;
			
			Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.m_Picpath + ".png",rightDuelPic);
		}
		
		
		}
		else if (playerType == 1)
		{
			// Item configs expose Level, Name and PicPath rather than the m_-prefixed fields of
			// CardFighting, which is why each record type needs its own branch.
			ItemDetail enemy  = Main.gGlobal.gameData.ItemMgr.Get_ItemConfig(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.Level;
				rightDuelName.text = enemy.Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.PicPath + "MSG_ALBUM_SHOT_GET_REWARD_BUTTON",rightDuelPic);
			}
		}
		else if (playerType == 7  )
		{
			CardFighting enemy  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.m_Level;
				rightDuelName.text = enemy.m_Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.m_Picpath + "MSG_MARKET_BUY_CHARGE_BUTTON",rightDuelPic);
			}
		}
		else
		{
			// This is the fallback branch, so any type value not matched above, including
			// out-of-range bytes, is treated as a clone-card ID.
			CloneCard enemy  = Main.gGlobal.gameData._SmaCdMgr.Get_CloneCard(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.Level;
				rightDuelName.text = enemy.Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.PicPath + "MSG_COPPER_PAGE_BUY_ITEM_CD",rightDuelPic);
			}
		}
	} 
	
	/// <summary>
	/// This method uses the same type mapping as SetCardFightImage (0 and 7 read CardFighting, 1
	/// reads ItemDetail, anything else reads CloneCard). Only the appended suffixes differ.
	/// </summary>
	public void SetDinnerImage(byte playerType , uint playerID,uint enemyType) 
	{
		CardFighting player = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(playerID);
		if (player != null)
		{
			leftDuelText.text = player.m_Level;
			leftDuelName.text = player.m_Name;
			
			Main.gImgManager.LoadPic(ImageManager.imagePath , player.m_Picpath + "MSG_ACTION_ERROR_9",leftDuelPic);
			
		}
		
		
		
		if (playerType == 0 )
		{
			
		CardFighting enemy  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(enemyType);
		if (enemy != null)
		{
			rightDuelText.text = enemy.m_Level;
			rightDuelName.text = enemy.m_Name;
			
			Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.m_Picpath + "---",rightDuelPic);
		}
		}
		else if (playerType == 1 )
		{
			ItemDetail enemy  = Main.gGlobal.gameData.ItemMgr.Get_ItemConfig(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.Level;
				rightDuelName.text = enemy.Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.PicPath + "interface0001_Num01_0",rightDuelPic);
			}
		}else if ( playerType ==7  )
		{
			CardFighting enemy  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.m_Level;
				rightDuelName.text = enemy.m_Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.m_Picpath + "MSG_PLAYER_DETAIL_HEADER",rightDuelPic);
			}
			
		}
		else
		{
			CloneCard enemy  = Main.gGlobal.gameData._SmaCdMgr.Get_CloneCard(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.Level;
				rightDuelName.text = enemy.Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.PicPath + "MSG_MENU_CARD_LIST_NULL",rightDuelPic);
			}
		}
		
	}
	/// <summary>
	/// The mapping here differs: 0 and 1 read CardFighting, 3 reads ItemDetail, and everything else
	/// reads CloneCard. So type 7, which reads CardFighting in SetCardFightImage, falls through to
	/// CloneCard here.
	/// </summary>
	public void SetHungerImage(byte playerType , uint playerID,uint enemyType) 
	{
		CardFighting player  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(playerID);
		if (player != null)
		{
			leftDuelText.text = player.m_Level;
			leftDuelName.text = player.m_Name;
			
			Main.gImgManager.LoadPic(ImageManager.imagePath , player.m_Picpath + "name",leftDuelPic);
			
		}
		
		
		
		if (playerType == 0  )
		{
			
		CardFighting enemy  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(enemyType);
		if (enemy != null)
		{
			rightDuelText.text = enemy.m_Level;
			rightDuelName.text = enemy.m_Name;
			
			Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.m_Picpath + "MSG_GUILD_PAGE_RANKING_LEVEL_HEADER",rightDuelPic);
		}
		
		
		}
		else if (playerType == 3  )
		{
			ItemDetail enemy  = Main.gGlobal.gameData.ItemMgr.Get_ItemConfig(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.Level;
				rightDuelName.text = enemy.Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.PicPath + "item_MaxLV",rightDuelPic);
			}
		}
		else if (playerType == 1 )
		{
			CardFighting enemy  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.m_Level;
				rightDuelName.text = enemy.m_Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.m_Picpath + ">",rightDuelPic);
			}
		}
		else
		{
			CloneCard enemy  = Main.gGlobal.gameData._SmaCdMgr.Get_CloneCard(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.Level;
				rightDuelName.text = enemy.Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath, enemy.PicPath + "Audio/rtp_sfx26",rightDuelPic);
			}
		}
		
	}
	
	/// <summary>
	/// The mapping here is: 0 and 6 read CardFighting, 7 reads ItemDetail, and everything else,
	/// including 1, reads CloneCard.
	/// </summary>
	public void SetSlayImage(byte playerType , uint playerID,uint enemyType) 
	{
		CardFighting player  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(playerID);
		if (player != null)
		{
			leftDuelText.text = player.m_Level;
			leftDuelName.text = player.m_Name;
			
			Main.gImgManager.LoadPic(ImageManager.imagePath , player.m_Picpath + " %",leftDuelPic);
			
		}
		
		
		
		if (playerType == 0  )
		{
			
		CardFighting enemy  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(enemyType);
		if (enemy != null)
		{
			rightDuelText.text = enemy.m_Level;
			rightDuelName.text = enemy.m_Name;
			
			Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.m_Picpath + "MSG_GUILD_PAGE_WAR_DEF_TAG",rightDuelPic);
		}
		}
		else if (playerType == 7 )
		{
			ItemDetail enemy  = Main.gGlobal.gameData.ItemMgr.Get_ItemConfig(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.Level;
				rightDuelName.text = enemy.Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.PicPath + "bar2_on",rightDuelPic);
			}
			
		}
		else if (playerType == 6  )
		{
			CardFighting enemy  = Main.gGlobal.gameData._SmashCOrb.Get_SmashCOrb(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.m_Level;
				rightDuelName.text = enemy.m_Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.m_Picpath + "dulpucate key",rightDuelPic);
			}
		}
		else
		{
			CloneCard enemy  = Main.gGlobal.gameData._SmaCdMgr.Get_CloneCard(enemyType);
			if (enemy != null)
			{
				rightDuelText.text = enemy.Level;
				rightDuelName.text = enemy.Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath , enemy.PicPath + "MSG_REQUEST_FRIEND_SUCCESS",rightDuelPic);
			}
		}
	} 	
	
	
	/// <summary>
	/// The flag only chooses between two named clips on pvpAni. The boolean returned by Play is
	/// ignored, so a clip name missing from the component shows no change and reports nothing.
	/// </summary>
	public void SetPVPBubblePic(bool iBtnSa)
	{
		if (iBtnSa)
		{
			// The same play mode value is used for both clips, so only the clip name separates a
			// win from a loss.
			pvpAni.Play("RTP_Survey", (PlayMode)2);
		}
		else
		{
			pvpAni.Play("bar1", (PlayMode)2);
		}
		
	}
	  
	
	void SetHistoryBubblePic() 
	{
		
	}  
	
}
