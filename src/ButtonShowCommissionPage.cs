using UnityEngine;

public class ButtonShowCommissionPage : MonoBehaviour {

	void Update () {
	
	}

	void OnClick (){
		// Records the panel shown now as the commission panel's previous one, read before the
		// switch below replaces it.
		Main.gUIManager.commissionPanelScript.preUIPanel = Main.gUIManager.currentUIPanel;
        //panel 交替隐藏
		Main.gUIManager.SwitchPanel (Main.gUIManager.commissionPanel);
        //panel 创建
		Main.ShowWaitingPanel (5, string.Empty);
        // panel内容 清空
		Main.commissionData.ClearData ();
        // panel内容 刷新
		Main.gUIManager.commissionPageScript.cardImgChange ();
	}

	void Start () {
	
	}
}
