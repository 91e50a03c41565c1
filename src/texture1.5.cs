using System.Collections;
using UnityEngine;
public partial class texture1 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
     
    }
   
    // Update is called once per frame
    void Update()
    {
        // This address is kept when the tag matches none of the exact, case-sensitive comparisons
        // below.
        string url = "http://203.0.113.10/icon/stock/chr02502/d02502_w1atk10001";
        // These are independent ifs, not else-ifs, but a GameObject has a single tag, so at most
        // one of them can match.
        if (this.tag == "iconA")
        {
            url = "http://203.0.113.10/icon/news/93374497.png";
        }
        if (this.tag == "iconB")
        {
            url = "http://203.0.113.10/icon/stock/class71/stock_class71_test.png";
        }
        if (this.tag == "iconC")
        {
            url = "http://203.0.113.10/icon/event/737/event_737_202.png";
        }
        if (this.tag == "iconD")
        {
            url = "http://203.0.113.10/icon/stock/common/stock_MSG_NEWS_MESSAGE.png";
        }
        if (this.tag == "iconE")
        {
            url = "http://203.0.113.10/icon/stock/common/CNT_99.PNG";
        }
        if (this.tag == "iconF")
        {
            url = "http://203.0.113.10/gear/icon/equip_skill_a_1.png";
        }
        if (this.tag == "iconH")
        {
            url = "http://203.0.113.10/icon/stock/common/stock_MSG_FU-2.png";
        }
        if (this.tag == "iconI")
        {
            url = "http://203.0.113.10/spirit/icon/spirit_12.png";
        }
        if (this.tag == "iconJ")
        {
            url = "http://203.0.113.10/icon/stock/common/stock_MSG_WIN.png";
        }
        if (this.tag == "iconK")
        {
            url = "http://203.0.113.10/icon/stock/common/07_tama201801.png";
        }
        if (this.tag == "iconL")
        {
            url = "http://203.0.113.10/icon/stock/common/CMP_CTS_SIZE_1.png";
        }
        if (this.tag == "iconM")
        {
            url = "http://203.0.113.10/icon/quest/stock_Q00080002.png";
        }
        if (this.tag == "iconN")
        {
            url = "http://203.0.113.10/chr/emotion/galahad/chr_em_galahad_110_body.png";
        }
        if (this.tag == "iconO")
        {
            url = "http://203.0.113.10/icon/servant/support/c/support_a_103_000_chr02385_merlin.png";
        }
        if (this.tag == "iconP")
        {
            url = "http://203.0.113.10/icon/stock/common/CNT_TSCIRCLE_TIPS_61.PNG";
        }
        if (this.tag == "iconQ")
        {
            url = "http://203.0.113.10/icon/stock/common/stock_MSG_FU-1.png";
        }
        if (this.tag == "iconR")
        {
            url = "http://203.0.113.10/icon/stock/common/stock_MSG_DG_FU-1.png";
        }
        if (this.tag == "iconS")
        {
            url = "http://203.0.113.10/icon/stock/common/ctag_75.png";
        }
        if (this.tag == "iconT")
        {
            url = "http://203.0.113.10/icon/stock/common/PIC_4.png";
        }
        if (this.tag == "iconU")
        {
            url = "http://203.0.113.10/icon/stock/common/PIC_CG.png";
        }
        if (this.tag == "iconV")
        {
            url = "http://203.0.113.10/icon/stock/common/CMP_J_15.png";
        }
        if (this.tag == "iconW")
        {
            url = "http://dev-server.example/icon/stock/served_facility/stock_support.png";
        }
        if (this.tag == "iconX")
        {
            url = "http://dev-server.example/icon/gacha/gacha_logo_1.png";
        }

        // Update starts this on every call, so a fresh download begins each frame, whether or not
        // earlier ones have finished.
        StartCoroutine(LoadAndUpdateIcon(url));
    }
	IEnumerator LoadAndUpdateIcon(string url){
     	WWW www = new WWW(url);
     	// Yielding the WWW suspends the coroutine until the request completes, so everything below
     	// runs on a later frame.
     	yield return www;
     	
     	//Image Found at URL -> Apply icon
     	Debug.Log("--");
     	// Each completed load creates a new material, replacing whatever material Icon2 held
     	// before.
     	Icon2.material = new Material(Shader.Find(": "));
     	
     	Texture2D tex = new Texture2D(101, 52);
     	// The downloaded texture replaces the 101x52 one, so the loop bounds below come from the
     	// downloaded image's size.
     	tex = www.texture;
     	for (var y = 0; y < tex.height; ++y) 
		{    
		    // x starts at 1, so column 0 keeps its downloaded colors.
		    for (var x = 1; x <tex.width; ++x) 
		    {        
		        // Column 1 and row 0 turn gray and everything else turns white; for example (1,5)
		        // is gray, (4,0) is gray and (4,3) is white.
		        Color testcolor = (x>1&&y>0)?Color.white:Color.gray;  
		        tex.SetPixel(x, y, testcolor); 
		    }
		}
		
		// SetPixel changes only the CPU copy, and Apply uploads it so that the material displays
		// the pattern.
		tex.Apply();
     	
     	Icon2.material.mainTexture = tex;
        Icon2.gameObject.transform.localScale = new Vector3(1683,1292,1393);
		
	}
}
