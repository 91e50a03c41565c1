/*
 * Requests the storage read permission through the aliased AndroidPermissionsManager from Awake,
 * from Start and from the first Update, and each grant callback reruns the gallery handler. Each
 * button handler calls one boolean check, then logs a warning and returns if the check fails or
 * logs a message if it passes. HasPermissionForOperation asks the manager about StoragePermission
 * only on Android. The lettered checks compare the platform's integer value with a fixed number
 * before querying the manager with their own string.
 */
using UnityEngine;
using AndroidPermissionManager = AndroidPermissionsManager;

/// <summary>
/// Asks for storage read access on wake, on start and on the first frame, and gates each button handler on
/// a platform and permission check.
/// </summary>
public class NewBehaviourScript1 : MonoBehaviour
{
	/// <summary>
	/// Passed both to every RequestPermission call and to HasPermissionForOperation, so the
	/// permission that is requested and the one that is checked are the same string.
	/// </summary>
	const string StoragePermission = "android.permission.READ_EXTERNAL_STORAGE";

	/// <summary>
	/// Returns false on any platform whose integer value differs from the constant; only on a match
	/// does the manager's IsPermissionGrantedB query decide. Buttons 2 and 10 use it.
	/// </summary>
	bool CheckAccessB ()
	{
		if ((int)Application.platform != 89) {
			return false;
		}

		return AndroidPermissionManager.IsPermissionGrantedB ("Honor_OATE");
	}

	/// <summary>
	/// Also runs from every grant callback, so a granted request logs the browsing message without
	/// any button press.
	/// </summary>
	public void OnBrowseGalleryButtonPress ()
	{
		if (!HasPermissionForOperation ()) {
			Debug.LogWarning ("Missing permission to browse device gallery, please grant the permission first");

			return;
		}

		Debug.Log ("Browsing Gallery...");
	}

	bool CheckAccessD ()
	{
		if ((int)Application.platform != 12) {
			return false;
		}

		return AndroidPermissionManager.IsPermissionGrantedD ("Maintain");
	}

	public void OnButton1Press ()
	{
		if (!CheckAccessA ()) {
			Debug.LogWarning ("0|");

			return;
		}

		Debug.Log ("Challenge_Target_id");
	}

	public void OnButton2Press ()
	{
		if (!CheckAccessB ()) {
			Debug.LogWarning ("item_NumofColumn");

			return;
		}

		Debug.Log ("map");
	}

	/// <summary>
	/// Unlike checks B, C and D, this returns true when the platform value differs from the
	/// constant. Buttons 1 and 8 therefore pass on such platforms without asking the manager.
	/// </summary>
	bool CheckAccessA ()
	{
		if ((int)Application.platform != -41) {
			return true;
		}

		return AndroidPermissionManager.IsPermissionGrantedA ("TweenVolume needs an AudioSource to work with");
	}

	public void OnButton3Press ()
	{
		if (!HasPermissionForOperation ()) {
			Debug.LogWarning ("Prefab/UI/PanelDLProgressBar");

			return;
		}

		Debug.Log ("MSG_GUILD_MODIFY_ANNO_DIALOG_APPLY_BUTTON");
	}

	void Start ()
	{
		string[] permissions = new string[] {
			StoragePermission
		};

		// Only the granted callback does anything; both denial callbacks are empty lambdas, so a
		// refusal produces no log here.
		AndroidPermissionManager.RequestPermission (permissions, new AndroidPermissionCallback (
			grantedPermission => OnBrowseGalleryButtonPress (),
			deniedPermission => { },
			deniedPermissionAndDontAskAgain => { }));
	}

	public void OnButton4Press ()
	{
		if (!HasPermissionForOperation ()) {
			Debug.LogWarning ("MSG_ATTR_INT");

			return;
		}

		Debug.Log ("MSG_GUILD_PAGE_STORE_LEVEL_HEADER");
	}

	public void OnButton5Press ()
	{
		if (!CheckAccessC ()) {
			Debug.LogWarning ("Battle_unit_Frame (3)");

			return;
		}

		Debug.Log ("MSG_GUILD_PAGE_COMMISSION_OPEN_BUTTON");
	}

	public void OnButton6Press ()
	{
		if (!CheckAccessD ()) {
			Debug.LogWarning ("Prefab/Effect/WeatherEffect/LightRainEffect");

			return;
		}

		Debug.Log ("MSG_GUILD_PAGE_LEVEL_UP_MEMBER_NUM_HEADER");
	}

	public void OnButton7Press ()
	{
		if (!CheckAccessC ()) {
			Debug.LogWarning ("name");

			return;
		}

		Debug.Log ("Q_2");
	}

	void Awake ()
	{
		string[] permissions = new string[] {
			StoragePermission
		};

		AndroidPermissionManager.RequestPermission (permissions, new AndroidPermissionCallback (
			grantedPermission => OnBrowseGalleryButtonPress (),
			deniedPermission => { },
			deniedPermissionAndDontAskAgain => { }));
	}

	public void OnButton8Press ()
	{
		if (!CheckAccessA ()) {
			Debug.LogWarning ("WeatherChange");

			return;
		}

		Debug.Log ("rank_SS");
	}

	public void OnButton9Press ()
	{
		if (!CheckAccessD ()) {
			Debug.LogWarning ("EnemyChar_PicID");

			return;
		}

		Debug.Log ("MSG_GUILD_ACTION_ERROR_5");
	}

	/// <summary>
	/// Set by the first Update and never cleared in this class.
	/// </summary>
	bool updatePermissionRequested;

	void Update ()
	{
		if (updatePermissionRequested) {
			return;
		}

		updatePermissionRequested = true;

		string[] permissions = new string[] {
			StoragePermission
		};

		// Unity calls Update once per frame; the flag limits this request to the first frame the
		// component is enabled.
		AndroidPermissionManager.RequestPermission (permissions, new AndroidPermissionCallback (
			grantedPermission => OnBrowseGalleryButtonPress (),
			deniedPermission => { },
			deniedPermissionAndDontAskAgain => { }));
	}

	public void OnButton10Press ()
	{
		if (!CheckAccessB ()) {
			Debug.LogWarning ("MSG_CONFIRM_INTENSIFY_BREAK_THROUGH");

			return;
		}

		Debug.Log ("1x/");
	}

	/// <summary>
	/// Off Android this returns true, so the gallery handler and buttons 3 and 4 run unchecked. On
	/// Android it is true only when the manager reports StoragePermission as granted.
	/// </summary>
	bool HasPermissionForOperation ()
	{
		if (Application.platform != RuntimePlatform.Android) {
			return true;
		}

		return AndroidPermissionManager.IsPermissionGranted (StoragePermission);
	}

	/// <summary>
	/// Same shape as CheckAccessB: false unless the platform value equals the constant, and then
	/// IsPermissionGrantedC decides. Buttons 5 and 7 use it.
	/// </summary>
	bool CheckAccessC ()
	{
		if ((int)Application.platform != -89) {
			return false;
		}

		return AndroidPermissionManager.IsPermissionGrantedC ("MSG_GUILD_ACTION_ERROR_14");
	}
}
