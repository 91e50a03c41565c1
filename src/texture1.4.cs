/*
 * Coroutine that downloads an image, overwrites its pixels, and shows it on Icon2 scaled to 635 by
 * 145.
 */
using UnityEngine;
using System.Collections;

public partial class texture1 : MonoBehaviour
{
    IEnumerator Animation(string url)
    {
         
        WWW w = new WWW(url);
        yield return w;
        Debug.Log("image return");
          
        Icon2.material = new Material(Shader.Find("Unlit/Transparent Colored"));
        Texture2D tex = new Texture2D(635, 145);
        tex = w.texture;
        
        for (int y = 0; y < tex.height; y++)
        {
            for (int x = 0; x < tex.width; x++)
            {
                // Column 0 and row 0 become gray and all other pixels white, replacing the
                // downloaded content.
                Color pix = x > 0 && y > 0 ? Color.white : Color.gray;
                tex.SetPixel(x, y, pix);
            }
        }

        // SetPixel changes reach the GPU only after Apply.
        tex.Apply();
        Icon2.material.mainTexture = tex;
        this.Icon2.gameObject.transform.localScale = new Vector3(635, 145, 1);
    }
}
