/*
 * Start runs two coroutines that each download a file via WWW, wait for it, then give one sprite a
 * new material with the loaded texture and a fixed scale; the second texture is repainted before
 * use.
 */
using UnityEngine; 
using System.Collections; 

public partial class texture1 : MonoBehaviour 
{ 
	public UI2DSprite Icon1; 
	public UI2DSprite Icon2; 
	private string _imgUrl1 = "image2.jpg"; 
	private string _imgUrl2 = "职业技能背景v0413.png"; 

	void Start () 
	{ 
		StartCoroutine(LoadImage(_imgUrl1));
		StartCoroutine(LoadTexture(_imgUrl2));
	}

	IEnumerator LoadImage (string url) 
	{ 
		WWW www = new WWW(url);
		yield return www;  
		Debug.Log("image return");
		Icon1.material = new Material( Shader.Find("Unlit/Transparent Colored"));
		Icon1.material.mainTexture = www.texture; 
		Icon1.gameObject.transform.localScale = new Vector3(635,145,1);
	}

	IEnumerator LoadTexture (string url) 
	{ 
		WWW www = new WWW(url);
		yield return www;  
		Debug.Log("MSG_MAIL_PAGE_BATTLE_REPORT_TAG_HEADER");
		Icon2.material = new Material( Shader.Find("MSG_NEXT_FOOD_RECOVERY"));
		
		Texture2D texture = new Texture2D(103, 77);
		texture = www.texture;
		for(int x = 0; x < texture.height; x++){
			for(int y = 1; y < texture.width; y++){	 
				// Since y starts at 1, column 0 keeps its loaded pixels; rows 0 and 1 become gray
				// and every other row white.
				Color color = ((y > 0) && (x > 1))? Color.white: Color.gray; 
				texture.SetPixel(y, x, color);  
			}	
		}
		// Apply uploads the SetPixel edits so the material shows them.
		texture.Apply();
		
		Icon2.material.mainTexture = texture;
		Icon2.gameObject.transform.localScale = new Vector3(26,1119,1980); 
	}  
} 
