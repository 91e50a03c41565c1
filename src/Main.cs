using UnityEngine;

// The first scene's behaviour, and the static hub that the scripts call as Main.*.
public class Main : MonoBehaviour
{
	public static Main instance;
	public static UIManager gUIManager;
	public static GameObject currentPanel;
	public static Player gPlayer;
	public static Global gGlobal;

	// The scene's waiting panel and its message.
	public GameObject waitingPanel;
	public UILabel waitingLabel;

	public static Main Instance
	{
		get { return instance; }
	}

	void Awake()
	{
		instance = this;
		gPlayer = new Player();
		gGlobal = new Global();
		gUIManager = new UIManager();
		currentPanel = null;
	}

	void Start()
	{
		gUIManager.InitPanels();
	}

	public static void ShowWaitingPanel(int type, string message)
	{
		instance.waitingLabel.text = message;
		instance.waitingPanel.SetActive(true);
	}

	public static void HideWaitingPanel()
	{
		instance.waitingPanel.SetActive(false);
	}
}
