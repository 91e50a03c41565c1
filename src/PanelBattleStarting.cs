using UnityEngine;

// The battle's starting panel: the two leaders' pictures.
public class PanelBattleStarting : MonoBehaviour
{
	public UITexture leftPic, rightPic;

	public void SetPartnerPic(string left, string right)
	{
		Main.gImgManager.LoadPic(ImageManager.imagePath, left + ".png", leftPic);
		Main.gImgManager.LoadPic(ImageManager.imagePath, right + ".png", rightPic);
	}
}
