/*
 * Two coroutines each download a PNG, wait for it, give Icon2 a new material from Shader.Find, and
 * repaint the downloaded texture white with a gray edge. They then set it as the material's main
 * texture and rescale the icon. Both write to the same Icon2 fields, so whichever finishes last
 * decides its material, texture and scale.
 */
using System.Collections;
using UnityEngine;

public partial class texture1 : MonoBehaviour
{
    private IEnumerator LoadAttackIcon()
    {
        string url = "https://www.bonus-images.example/bonus_ED/PIC/atk05.png";
        UnityEngine.WWW www = new WWW(url);
        yield return www;
        Debug.Log(": ");
        this.Icon2.material = new Material(Shader.Find("_atk05"));
        UnityEngine.Texture2D tex2 = new UnityEngine.Texture2D(167, 182);
        tex2 = www.texture;
        for (int i = 0; i < tex2.height; i++)
        {
            for (int j = 0; j < tex2.width; j++)
            {
                Color color;
                // Gray marks the first two columns and rows: pixel (1,5) is gray, (2,2) white.
                if ((j > 1) && (i > 1))
                {
                    color = Color.white;
                }
                else
                {
                    color = Color.gray;
                }
                tex2.SetPixel(j, i, color);
            }
        }
        // Apply pushes the SetPixel changes to the GPU, so the material shows the repainted image.
        tex2.Apply();
        this.Icon2.material.mainTexture = tex2;
        this.Icon2.gameObject.transform.localScale = new Vector3(494f, 71f, 774f);
    }

    private IEnumerator LoadGiftIcon()
    {
        string url = "https://www.bonus-images.example/bonus_ED/PIC/GIFT.png";
        UnityEngine.WWW www = new WWW(url);
        yield return www;
        Debug.Log("BackToLogin ===========================================================");
        this.Icon2.material = new Material(Shader.Find("WaitAnimationComplete"));
        UnityEngine.Texture2D tex2 = new UnityEngine.Texture2D(184, 72);
        tex2 = www.texture;
        for (int i = 0; i < tex2.height; i++)
        {
            // Column 0 is never visited, so it keeps its downloaded pixels.
            for (int j = 1; j < tex2.width; j++)
            {
                Color color;
                // With j starting at 1 the first test always holds, so only rows 0 and 1 turn
                // gray.
                if ((j > 0) && (i > 1))
                {
                    color = Color.white;
                }
                else
                {
                    color = Color.gray;
                }
                tex2.SetPixel(j, i, color);
            }
        }
        tex2.Apply();
        this.Icon2.material.mainTexture = tex2;
        this.Icon2.gameObject.transform.localScale = new Vector3(610f, 1937f, 184f);
    }
}
