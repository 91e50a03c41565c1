/*
 * Unity component whose click handler destroys the shared friend-list object, and whose setup
 * method picks a start or end sprite.
 */
using UnityEngine;

public class PanelPopupCommissionAnim : MonoBehaviour
{
	public UISlicedSprite CommissionAnimTexture;
	
	void OnClick(){
		
		
		if( Main.gUIManager.FacebookFriendList != null ){
			
			Destroy( Main.gUIManager.FacebookFriendList );
			
			// Clearing both references lets the null check above skip later clicks instead of
			// destroying the list again.
			Main.gUIManager.FacebookFriendList = null;
			Main.gUIManager.FacebookFriendListPanel = null;
		}
		
		
		
		
		
		
		
		
	}
    public void SetupAnim(int index)
	{	
		// Only 1 selects the start sprite; any other value, including 0, selects the end sprite.
		if(index == 1){
			CommissionAnimTexture.spriteName = "mission_start";//文件名
		}else{
			CommissionAnimTexture.spriteName = "mission_end";//文件名
		}
		
	}

	public void StopAnim()
	{

	}

	// Use this for initialization
	void Start()
	{
		
	}
}
