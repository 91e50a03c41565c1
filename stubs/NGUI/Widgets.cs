// Stand-in for NGUI (2.x names): the widgets that the scripts set and the screen shows.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100, height = 30;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public virtual void MarkAsChanged()
	{
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public UIAtlas atlas;

	// Sizes the widget to its sprite; nothing is drawn here.
	public void MakePixelPerfect()
	{
	}
}

public class UITexture : UIWidget
{
	public Material material;

	public Texture mainTexture
	{
		get { return material == null ? null : material.mainTexture; }
		set
		{
			if (material == null)
			{
				material = new Material(Shader.Find("Unlit/Transparent Colored"));
			}
			material.mainTexture = value;
		}
	}
}

// The 2.x sliced sprite.
public class UISlicedSprite : UISprite
{
}

// The 3.x sprite drawn from a texture by its material.
public class UI2DSprite : UIWidget
{
	public Material material;
}

// An atlas of sprites; the tables hold one for their icons.
public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public string name;
	}

	public System.Collections.Generic.List<Sprite> spriteList = new System.Collections.Generic.List<Sprite>();

	public Sprite GetSprite(string name)
	{
		return spriteList.Find(s => s.name == name);
	}
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public static class NGUIMath
{
	// The box around the widgets under the transform, in its own space.
	public static Bounds CalculateRelativeWidgetBounds(Transform root)
	{
		UIWidget[] widgets = root.GetComponentsInChildren<UIWidget>(false);
		if (widgets.Length == 0)
		{
			return new Bounds(Vector3.zero, Vector3.zero);
		}
		Vector3 min = new Vector3(float.MaxValue, float.MaxValue, 0f), max = new Vector3(float.MinValue, float.MinValue, 0f);
		foreach (UIWidget widget in widgets)
		{
			Vector3 p = root.InverseTransformPoint(widget.transform.position);
			min = new Vector3(Mathf.Min(min.x, p.x - widget.width / 2f), Mathf.Min(min.y, p.y - widget.height / 2f), 0f);
			max = new Vector3(Mathf.Max(max.x, p.x + widget.width / 2f), Mathf.Max(max.y, p.y + widget.height / 2f), 0f);
		}
		return new Bounds((min + max) / 2f, max - min);
	}
}
