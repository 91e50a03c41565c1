using UnityEngine;

public class LabelTotalFinishCommissionNum : MonoBehaviour {

	public UISprite spriteBG;
	
	public UILabel labelNum;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		int num = Main.gUIManager.ʊʍʊʍʋʌʍʊʊʊʍʌʍʊʌʌʌʋʋʍʌʍʌ.CheckCompleteNo();
		labelNum.text = num.ToString();
		// Badge and number show only when at least one commission is finished.
		spriteBG.enabled = num > 0;
		labelNum.enabled = num > 0;
		
	}

}
