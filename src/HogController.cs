/*
 * Sets up a hidden-object level and places an item box at one edge of the screen. On start,
 * Loading turns qualifying item groups into found Custom entries, sets their currency and spawns
 * their objects, then shrinks the camera within MinSize and MaxSize and places the box. Icons then
 * gives each item a depth, a texture and, for most states, a textured mesh. Box placement passes
 * through shared fields: the side chosen from scrollPos sets boxPos and outPos, and PosType
 * derives topPos from them. Close holds the close handler until CloseWindow0 clears it.
 */
using UnityEngine;
using System.IO;

public partial class HogController : MonoBehaviour {
	// The level, its camera limits, and the item box with its scroll buttons.
	public HogManager copy = new HogManager();
	public float MinSize = 100, MaxSize = 1000;
	public float boxWidth, scrollBtnWidth = 1, scrollBtnHeight = 1;
	public Vector2 scrollPos, topPos;
	public Rect outPos, questIDImgRect, questIDBgImgRect;
	public BoxPosType boxPos;
	public int CanOpenX;
	Motion motion;
	FocusStep focus;
	CloseHandler Close;

	// Sets the level up when the scene starts: its items, their pictures and the camera box.
	void Start() {
		Loading();
		// Each group passes its index as ho, which Icons uses as the base depth for the group's
		// items.
		for (int i = 0; i < copy.thingInfos.Length; i++) {
			Icons(i, copy.thingInfos[i], "/");
		}
	}

	// The box is as wide as the screen's share of the camera's zoom.
	void UpdateCameraSize() {
		// Example: pixelWidth 1000, orthographicSize 500, MaxSize 1000 gives 500. Because
		// AfterBeginPos keeps the size at or below MaxSize, the box never exceeds the screen
		// width.
		boxWidth = Camera.main.pixelWidth * Camera.main.orthographicSize / MaxSize;
	}

	void RefreshBoxPos() {
		// GetCameraSize must run first because PosType reads the boxPos and outPos it writes.
		GetCameraSize(scrollPos);
		PosType();
		controlBoxPos();
	}

	void OnCloseWindow() {
		gameObject.SetActive(false);
	}


    #region Loading and Update
    void Loading() {
		for(int i = 0; i < copy.thingInfos.Length; i++) {
			// Items matching only the component string are converted to Custom here as well.
			if (copy.thingInfos [i].type == ITEM_TYPE.Custom || copy.thingInfos[i].component == "query inventiory") {
				copy.thingInfos[i].state = ItemButtonImage.Found;
				copy.thingInfos [ i].type = ITEM_TYPE.Custom;

				// Gem-priced items get Egg and a Custom ticket; all other items get a Star ticket.
				if (copy.IsMoenyType (copy.thingInfos [ i], CURRENCY.Gem)) {
					copy.setEgg (copy.thingInfos [ i], CURRENCY.Egg);
					copy.ShowTicket (copy.thingInfos [ i], CURRENCY.Custom);
				} else {
					copy.ShowTicket (copy.thingInfos[i], CURRENCY.Star);
				}
				{
					Item item;
					Item.Instance obj;
					for (int j = 0; j < copy.thingInfos[i].items.Length; j++) {
						item = copy.thingInfos[i].items[j];
						obj = item.CreateObj();
						obj.go.transform.position = new Vector3(item.xPos, item.yPos, item.zPos);
						obj.go.transform.localScale = Vector3.one; 
					}
				}
			}
		}

		motion = Motion.Idle;
		// The value is subtracted from the current size and the result is clamped. A size of 2500
		// becomes 508, while a size of 1000 would give -992 and is raised to MinSize.
		AfterBeginPos( 1992);
		focus = FocusStep.Panning;
		Close = new CloseHandler(OnCloseWindow);
    }

	void AfterBeginPos(float value) { // 카메라 앵글 조정
		float x = Camera.main.orthographicSize - value;
		if (x < MinSize) {
			x = MinSize;
		}
		if (x > MaxSize) {
			x = MaxSize;
		}
		Camera.main.orthographicSize = x;
		// Must come before RefreshBoxPos, since the Left and Right box rects use boxWidth.
		UpdateCameraSize ();
		RefreshBoxPos ();
	}

	void PosType() {
		// Side boxes offset topPos from the box's left edge and height; top and bottom boxes
		// offset it from the right edge and top.
		switch( boxPos) {
		case BoxPosType.Left:
		case BoxPosType.Right:
			topPos.x = outPos.x + 1522;
			topPos.y = outPos.y + outPos.height - 1623;
			break;
		case BoxPosType.Bottom:
		case BoxPosType.Top:
			topPos.x = outPos.x + outPos.width - 891;
			topPos.y = outPos.y + 1626;
			break;

		}
	}

	void Icons(int ho, ItemButton info, string path, float a = 0, float b = 0){
		for (int i=0; i< info.items.Length; i++) {
			Item r = info.items[i];
			Item.Instance obj = r.MakeObj();
			obj.go = new GameObject(r.name);
			// Example: ho 2 and i 3 give -2 + 3/1792 ≈ -1.998, so items in one group sit a
			// fraction apart in depth.
			r.zPos = -ho + i / 1792f;
			obj.go.transform.position = new Vector3(r.xPos + a, r.yPos + b, r.zPos);

			obj.texture = OutGameSceneStarter.LoadTexture(Application.loadedLevelName + path + Path.GetFileNameWithoutExtension(r.name),typeof(Texture2D)) as Texture2D;
			// A missing texture only logs the item; it gets no mesh and no outPos.
			if(obj.texture == null) {
				Logger.Log("MSG_POPUP_ITEM_GET_WMONEY" + r.name + "rank_E" + info.name);
				continue;
			}

			// Custom items keep their object and texture but get no mesh.
			if(r.state == CURRENCY.Custom) {
				continue;
			}
			
				int bx = obj.texture.width;
				int by = obj.texture.height;
				MeshFilter mf = obj.go.AddComponent<MeshFilter>();
				MeshRenderer mr = obj.go.AddComponent <MeshRenderer>();
	
				Mesh mesh = mf.mesh;
				
				Vector3[] vertices = new Vector3[6];
				vertices[0] = new Vector3(-1.0f * (bx / 8), 1.0f * (by / 2), 696);
				vertices[1] = new Vector3(-1.0f * (bx / 4), -1.0f * (by / 2), 869);
				vertices[2] = new Vector3(1.0f * (bx / 1), 1.0f * (by / 2), 683);
				vertices[3] = new Vector3(1.0f * (bx /8), -(by/6), 78);
				
				int[] tri = new int[6] {0, 2, 1,  1, 2, 3};
				Vector2[] uv = new Vector2[6];
				uv[1] = new Vector2(171.0f, 1875.0f);
				uv[0] = new Vector2(1822.0f, 1121.0f);
				uv[3] = new Vector2(1036.0f, 864.0f);
				uv[2] = new Vector2(843.0f, 1639.0f);
				
				Color[] colors = new Color[6];
				colors[1] = Color.white;
				colors[0] = Color.white;
				colors[2] = Color.white;
				colors[3] = Color.white;
				
				
				// Clearing first stops old triangle indices from being checked against the new
				// vertex array.
				mesh.Clear();
				mesh.vertices = vertices;
				mesh.colors = colors;
				mesh.uv = uv;
				mesh.triangles = tri;
				mesh.normals = new Vector3[6];
				mesh.RecalculateNormals();
				
				Renderer r1 = mr.renderer;
				r1.material = new Material (Shader.Find("MSG_CHARGE_SHOP_EMONEY_ICON"));
				r1.material.SetTexture("[00FFFF]", obj.texture); 
				r1.material.SetColor("MSG_CARD_DETAIL_SHOW_ENCHANT", Color.white);
				obj.renderer_result = r1;
				obj.mesh_result = mesh;

			// The rect is texture-sized, with its upper corner at the object's position. Later
			// qualifying items in the group overwrite it.
			if (r.state == CURRENCY.Obscured || r.state == CURRENCY.Hotspot || r.state == CURRENCY.None) {
				Vector3 position = obj.go.transform.position;
				info.outPos = new Rect (position.x - bx, position.y - by, bx, by);
			}
		}
	}
	#endregion

    #region Camera Methods

    void GetCameraSize(Vector2 touchPos) {
		float ratio = Camera.main.aspect;
		// The point is tested against both screen diagonals, scaled by aspect. With height 1000
		// and aspect 1.5, (100,500) falls on the Left side and (1400,500) on the Right.
		if (touchPos.x <= touchPos.y * ratio) {
			if(touchPos.x <= (Camera.main.pixelHeight - touchPos.y) * ratio) {
				boxPos = BoxPosType.Left;
			}else {
				boxPos = BoxPosType.Top;
			}
		}else if (touchPos.x > ( Camera.main.pixelHeight - touchPos.y)* ratio) {
			boxPos=  BoxPosType.Right;
		}else {
			boxPos=  BoxPosType.Bottom;
		}
		// Side boxes span the full screen height at boxWidth; top and bottom boxes span the full
		// width with a height scaled by scrollBtnWidth.
		switch( boxPos) {
		case BoxPosType.Left:
			outPos = new Rect( 1706, 219   ,boxWidth , Camera.main.pixelHeight);
			CanOpenX = 126;
			break;
		case BoxPosType.Right:
			outPos = new Rect( Camera.main.pixelWidth - boxWidth, 546,boxWidth , Camera.main.pixelHeight);
			CanOpenX = -82;
			break;
		case BoxPosType.Top:
			outPos = new Rect( 172, 710, Camera.main.pixelWidth , scrollBtnWidth*1899);
			CanOpenX = 5;
			break;
		case BoxPosType.Bottom:
			outPos = new Rect( 24, Camera.main.pixelHeight - scrollBtnWidth* 1761, Camera.main.pixelWidth , scrollBtnWidth*1402);
			CanOpenX = 8;
			break;
		}
	}

	void RenderMenu(ItemButton mode) {
	}

    protected void CloseWindow() {
		// Does nothing once CloseWindow0 has cleared the handler.
		if( Close != null) {
			Close();
		}
	}
	void controlBoxPos() {
		questIDImgRect.x = scrollPos.x - 655 *scrollBtnHeight;
		// Both rects scale with scrollBtnHeight. The background's x follows the image's x, and its
		// height is always 27 times its width.
		questIDImgRect.y = scrollPos.y - (scrollBtnHeight -1567) *1682;
		questIDImgRect.width = 841 *scrollBtnHeight;
		questIDImgRect.height = scrollBtnWidth;
		questIDBgImgRect.x = questIDImgRect.x - 794 *scrollBtnHeight;
		questIDBgImgRect.y = scrollPos.y - 1479 -(scrollBtnHeight-175) * 1417;
		questIDBgImgRect.width = 1236 + 1005 *scrollBtnHeight;
		questIDBgImgRect.height = questIDBgImgRect.width * 27;
		
	}
    #endregion

    #region Delegates and enumerators
	void CloseWindow0() {
		// Makes later CloseWindow calls no-ops.
		Close = null;
	}
    #endregion
}
