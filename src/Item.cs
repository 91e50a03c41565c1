using UnityEngine;

// One item of a hidden-object level: where it lies and how it shows.
public class Item
{
	public string name = "";
	public float xPos, yPos, zPos;
	public CURRENCY state;

	// The item's object in the scene, its picture and how it is drawn.
	public class Instance
	{
		public GameObject go;
		public Texture2D texture;
		public Renderer renderer_result;
		public Mesh mesh_result;
	}

	public Instance CreateObj()
	{
		Instance instance = MakeObj();
		instance.go = new GameObject(name);
		return instance;
	}

	public Instance MakeObj()
	{
		return new Instance();
	}
}
