/*
 * Checks and requests runtime permissions from UI handlers and logs a message for each outcome.
 * Each check method compares Application.platform with one value and either asks
 * AndroidPermissionsManager or returns a fixed true or false. Each read-click method logs a
 * warning or an info message depending on one of those checks. Each request method builds a
 * one-element permission array and an AndroidPermissionCallback and passes them to one of the
 * manager's RequestPermission variants. Grant handlers call back into a read-click or browse
 * method, so the result is checked and logged again after a grant. The two static delegate fields
 * are shared by all instances and are filled only once, by whichever request method runs first.
 */
using UnityEngine;
using System;
public class AndroidPermissionsUsageExample : MonoBehaviour {
	
	/// <summary>
	/// The only permission name built from a platform constant. IsAndroidPremissionAllow checks it
	/// and OnGrantButtonPress requests it, so the check and the request name the same permission.
	/// </summary>
	private const string SD_CARD_RESD = "android.permission.READ_EXTERNAL_STORAGE";

	/// <summary>
	/// Static, so every instance of this component shares it. The first request method that finds
	/// it null sets it, and nothing resets it. For example, calling onRequestStorageClicked1 and
	/// then onRequestStorageClicked2 leaves onPermissionDenied16 as the denied handler for both
	/// requests, and onPermissionDenied2 is never stored.
	/// </summary>
	private static Action<string> cachedDeniedCallback;
	/// <summary>
	/// Follows the same one-time rule as the denied cache. If OnGrantButtonPress runs first it
	/// stores onPermissionDeniedAndNeverAskAgain, and onRequestStorageClicked4 then passes that
	/// handler instead of onPermissionDeniedAndNeverAskAgain7.
	/// </summary>
	private static Action<string> cachedNeverAskAgainCallback;

	/// <summary>
	/// Reached after a grant through OnPermissionGranted16. Its check falls back to false, so off
	/// the matched platform it logs the warning.
	/// </summary>
	public void onReadStorageClicked1() {
		if (!IsAndroidPremissionAllow1()) {
			Debug.LogWarning("EnemyChar_skill1ID");
		} else {
			Debug.Log("UnityEngine.");
		}
	}

	/// <summary>
	/// Asks the manager only when Application.platform equals the value cast from -114. Every other
	/// platform gets false.
	/// </summary>
	private bool IsAndroidPremissionAllow1() {
		if (Application.platform == (RuntimePlatform)(-114)) {
			return AndroidPermissionsManager.IsPermissionGranted1("Key Repeat. Key = ");
		} else {
			return false;
		}
	}

	/// <summary>
	/// Also the target of OnPermissionGranted and OnPermissionGranted10, so after a grant it checks
	/// again instead of assuming the grant succeeded. Off Android, IsAndroidPremissionAllow returns
	/// true, so this logs the browsing message.
	/// </summary>
	public void OnBrowseGalleryButtonPress () {
		//check if the permission is granted
		if(IsAndroidPremissionAllow()) {
			Debug.Log("Browsing Gallery...");
		} else {
			Debug.LogWarning("Missing permission to browse device gallery, please grant the permission first");
		}
	}

	/// <summary>
	/// Builds a one-element array and a fresh granted delegate bound to this instance. It fills the
	/// static caches only if they are empty, then hands all three handlers to the manager. A grant
	/// leads through OnPermissionGranted2 to onReadStorageClicked5.
	/// </summary>
	public void onRequestStorageClicked1() {
		string[] strs = new string[1];
		strs[0] = "Prefab/UI/Panel PopupCardGet";
		// An instance-method delegate, created again on every call and never cached.
		Action<string> granted = OnPermissionGranted2;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied16;
		}
		// Read back from the cache rather than taken from onPermissionDenied16 directly, so this
		// is whichever handler the first request method stored.
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain9;
		}
		// The handlers are passed in the order granted, denied, never-ask-again.
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission1(strs, callback);
	}

	/// <summary>
	/// Goes through RequestPermission2. A grant runs OnPermissionGranted10, which ends in
	/// OnBrowseGalleryButtonPress.
	/// </summary>
	public void onRequestStorageClicked2() {
		string[] strs = new string[1];
		strs[0] = "terrain_skillType4";
		Action<string> granted = OnPermissionGranted10;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied2;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain5;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission2(strs, callback);
	}

	/// <summary>
	/// The denied handler OnGrantButtonPress stores when the cache is still empty. It ignores the
	/// permission name and does nothing.
	/// </summary>
	private static void onPermissionDenied (string permission) {
		
	}

	/// <summary>
	/// Uses IsAndroidPremissionAllow3, which returns true off its platform, so elsewhere this logs
	/// the info message. It is reached after a grant through OnPermissionGranted6.
	/// </summary>
	public void onReadStorageClicked2() {
		if (!IsAndroidPremissionAllow3()) {
			Debug.LogWarning("shopItem074");
		} else {
			Debug.Log("WarCity_Route");
		}
	}

	/// <summary>
	/// A grant leads through OnPermissionGranted3 to onReadStorageClicked9. If the cache slots are
	/// empty, it stores onPermissionDenied12 and onPermissionDeniedAndNeverAskAgain.
	/// </summary>
	public void onRequestStorageClicked3() {
		string[] strs = new string[1];
		strs[0] = "Quest_WarTargetType";
		Action<string> granted = OnPermissionGranted3;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied12;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission2(strs, callback);
	}

	/// <summary>
	/// Uses the unnumbered RequestPermission, as OnGrantButtonPress does, but with its own string.
	/// A grant reaches onReadStorageClicked13 through OnPermissionGranted5.
	/// </summary>
	public void onRequestStorageClicked4() {
		string[] strs = new string[1];
		strs[0] = "WP_name";
		Action<string> granted = OnPermissionGranted5;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied8;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain7;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission(strs, callback);
	}

	/// <summary>
	/// Matches the value cast from 117 and falls back to false. onReadStorageClicked4, 9, 11, 12,
	/// 13 and 16 all rely on it, so changing the fallback changes what all six log off that
	/// platform.
	/// </summary>
	private bool IsAndroidPremissionAllow2() {
		if (Application.platform == (RuntimePlatform)117) {
			return AndroidPermissionsManager.IsPermissionGranted2("rank_S");
		} else {
			return false;
		}
	}

	public void onReadStorageClicked3() {
		if (!IsAndroidPremissionAllow5()) {
			Debug.LogWarning(".png");
		} else {
			Debug.Log("MSG_RESET_QUEST_ITEM_COUNT");
		}
	}

	/// <summary>
	/// Grant handlers re-run a read check so the outcome is logged. Each OnPermissionGrantedN
	/// differs only in which method it calls.
	/// </summary>
	private void OnPermissionGranted1 (string permission) {
		onReadStorageClicked16 ();
	}

	/// <summary>
	/// The fallback is true here, unlike in IsAndroidPremissionAllow1 and 2. onReadStorageClicked2,
	/// 7 and 8 share this check.
	/// </summary>
	private bool IsAndroidPremissionAllow3() {
		if (Application.platform == (RuntimePlatform)(-70)) {
			return AndroidPermissionsManager.IsPermissionGranted3("[00FF00]");
		} else {
			return true;
		}
	}

	private static void onPermissionDenied1 (string permission) {
		
	}

	private void OnPermissionGranted2 (string permission) {
		onReadStorageClicked5 ();
	}

	private static void onPermissionDeniedAndNeverAskAgain1 (string permission) {
		
	}

	/// <summary>
	/// Goes through RequestPermission3. On a grant, OnPermissionGranted7 runs
	/// onReadStorageClicked3.
	/// </summary>
	public void onRequestStorageClicked5() {
		string[] strs = new string[1];
		strs[0] = "/";
		Action<string> granted = OnPermissionGranted7;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied7;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain5;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission3(strs, callback);
	}

	/// <summary>
	/// Also goes through RequestPermission3. A grant reaches onReadStorageClicked7 through
	/// OnPermissionGranted13.
	/// </summary>
	public void onRequestStorageClicked6() {
		string[] strs = new string[1];
		strs[0] = "effect004_sparkP";
		Action<string> granted = OnPermissionGranted13;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied13;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain6;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission3(strs, callback);
	}

	private static void onPermissionDenied2 (string permission) {
		
	}

	private static void onPermissionDeniedAndNeverAskAgain2 (string permission) {
		
	}

	/// <summary>
	/// Uses the same platform value as IsAndroidPremissionAllow6 but asks IsPermissionGranted4, and
	/// it falls back to true instead of false.
	/// </summary>
	private bool IsAndroidPremissionAllow4() {
		if (Application.platform == (RuntimePlatform)(-13)) {
			return AndroidPermissionsManager.IsPermissionGranted4("Premultiplied");
		} else {
			return true;
		}
	}

	private static void onPermissionDenied3 (string permission) {
		
	}

	private void OnPermissionGranted3 (string permission) {
		onReadStorageClicked9 ();
	}

	private void OnPermissionGranted4 (string permission) {
		onReadStorageClicked11 ();
	}

	private static void onPermissionDenied4 (string permission) {
		
	}

	private void OnPermissionGranted5 (string permission) {
		onReadStorageClicked13 ();
	}

	private void OnPermissionGranted6 (string permission) {
		onReadStorageClicked2 ();
	}

	/// <summary>
	/// Checks with IsAndroidPremissionAllow2, so off the matched platform it logs the warning.
	/// OnPermissionGranted11 calls it.
	/// </summary>
	public void onReadStorageClicked4() {
		if (!IsAndroidPremissionAllow2()) {
			Debug.LogWarning("MSG_INTENSIFY_PAGE_RESET_ALL_BUTTON");
		} else {
			Debug.Log("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER");
		}
	}

	private static void onPermissionDenied5 (string permission) {
		
	}

	/// <summary>
	/// Relies on IsAndroidPremissionAllow6, which returns false off its platform. It is reached
	/// after a grant from onRequestStorageClicked1 through OnPermissionGranted2, and also from
	/// OnPermissionGranted8.
	/// </summary>
	public void onReadStorageClicked5() {
		if (!IsAndroidPremissionAllow6()) {
			Debug.LogWarning("--");
		} else {
			Debug.Log("/chr02502/d02502_w1atk10002");
		}
	}

	/// <summary>
	/// Goes through the unnumbered RequestPermission. A grant leads through OnPermissionGranted12
	/// to onReadStorageClicked7.
	/// </summary>
	public void onRequestStorageClicked7() {
		string[] strs = new string[1];
		strs[0] = "btn_r_middle";
		Action<string> granted = OnPermissionGranted12;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied6;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain6;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission(strs, callback);
	}

	private static void onPermissionDeniedAndNeverAskAgain3 (string permission) {
		
	}

	private void OnPermissionGranted7 (string permission) {
		onReadStorageClicked3 ();
	}

	private static void onPermissionDeniedAndNeverAskAgain4 (string permission) {
		
	}

	private static void onPermissionDenied6 (string permission) {
		
	}

	private static void onPermissionDenied7 (string permission) {
		
	}

	private void OnPermissionGranted8 (string permission) {
		onReadStorageClicked5 ();
	}

	private void OnPermissionGranted9 (string permission) {
		onReadStorageClicked17 ();
	}

	/// <summary>
	/// Uses IsAndroidPremissionAllow7, whose fallback is false, so off its platform this logs the
	/// warning.
	/// </summary>
	public void onReadStorageClicked6() {
		if (!IsAndroidPremissionAllow7()) {
			Debug.LogWarning("WarriorPoint");
		} else {
			Debug.Log("Sound");
		}
	}

	public void onReadStorageClicked7() {
		if (!IsAndroidPremissionAllow3()) {
			Debug.LogWarning("MSG_GUILD_PAGE_STORE_LEVEL_HEADER");
		} else {
			Debug.Log("Battle_unit_Frame (6)");
		}
	}

	/// <summary>
	/// The one check that compares against the named RuntimePlatform.Android. Any other platform,
	/// including the editor, counts as granted, so OnBrowseGalleryButtonPress and
	/// onReadStorageClicked15 take their success branch there.
	/// </summary>
	private bool IsAndroidPremissionAllow() {
		if (Application.platform == RuntimePlatform.Android) {
			return AndroidPermissionsManager.IsPermissionGranted(SD_CARD_RESD);
		} else {
			return true;
		}
	}

	/// <summary>
	/// Builds the one-element array with an initializer. A grant leads through
	/// OnPermissionGranted14 to onReadStorageClicked8.
	/// </summary>
	public void onRequestStorageClicked8() {
		string[] strs = new string[]{"Shared/Icons/"};
		Action<string> granted = OnPermissionGranted14;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied6;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain4;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission3(strs, callback);
	}

	private static void onPermissionDeniedAndNeverAskAgain5 (string permission) {
		
	}

	/// <summary>
	/// The only request sent through RequestPermission4. A grant runs OnPermissionGranted9 and then
	/// onReadStorageClicked17.
	/// </summary>
	public void onRequestStorageClicked9() {
		string[] strs = new string[1];
		strs[0] = "MSG_DUNGEON_CHALLENGE_CONFIRM";
		Action<string> granted = OnPermissionGranted9;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied12;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain3;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission4(strs, callback);
	}

	/// <summary>
	/// Shares IsAndroidPremissionAllow3 with onReadStorageClicked2 and 7. It is the target of
	/// OnPermissionGranted14 and OnPermissionGranted15.
	/// </summary>
	public void onReadStorageClicked8() {
		if (!IsAndroidPremissionAllow3()) {
			Debug.LogWarning("MSG_TRAIN_HOUSE_EVOLUTION_SUCCESS");
		} else {
			Debug.Log(".png");
		}
	}

	private static void onPermissionDenied8 (string permission) {
		
	}

	private static void onPermissionDenied9 (string permission) {
		
	}

	public void onReadStorageClicked9() {
		if (!IsAndroidPremissionAllow2()) {
			Debug.LogWarning("(+");
		} else {
			Debug.Log("rtp_samsung");
		}
	}

	public void onReadStorageClicked10() {
		if (!IsAndroidPremissionAllow5()) {
			Debug.LogWarning("_ClipSharpness");
		} else {
			Debug.Log("OnSelect");
		}
	}

	/// <summary>
	/// Uses the same manager method and string as IsAndroidPremissionAllow1, but for the value cast
	/// from 15 and with a true fallback. onReadStorageClicked3, 10 and 14 depend on it.
	/// </summary>
	private bool IsAndroidPremissionAllow5() {
		if (Application.platform == (RuntimePlatform)15) {
			return AndroidPermissionsManager.IsPermissionGranted1("Key Repeat. Key = ");
		} else {
			return true;
		}
	}

	/// <summary>
	/// Falls back to false, so onReadStorageClicked5 warns on any platform other than the matched
	/// one.
	/// </summary>
	private bool IsAndroidPremissionAllow6() {
		if (Application.platform == (RuntimePlatform)(-13)) {
			return AndroidPermissionsManager.IsPermissionGranted5("button_disable_mission");
		} else {
			return false;
		}
	}

	/// <summary>
	/// Shares OnPermissionGranted10 with onRequestStorageClicked2, so both grants end in
	/// OnBrowseGalleryButtonPress. This request goes through RequestPermission5.
	/// </summary>
	public void onRequestStorageClicked10() {
		string[] strs = new string[1];
		strs[0] = "OnSubmit";
		Action<string> granted = OnPermissionGranted10;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied1;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain7;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission5(strs, callback);
	}

	/// <summary>
	/// Falls back to false. Only onReadStorageClicked6 reads it.
	/// </summary>
	private bool IsAndroidPremissionAllow7() {
		if (Application.platform == (RuntimePlatform)121) {
			return AndroidPermissionsManager.IsPermissionGranted6("/[00FF00]");
		} else {
			return false;
		}
	}

	private static void onPermissionDeniedAndNeverAskAgain6 (string permission) {
		
	}

	/// <summary>
	/// Falls back to true. It is the check behind onReadStorageClicked17.
	/// </summary>
	private bool IsAndroidPremissionAllow8() {
		if (Application.platform == (RuntimePlatform)(-15)) {
			return AndroidPermissionsManager.IsPermissionGranted6(".png");
		} else {
			return true;
		}
	}

	private static void onPermissionDenied10 (string permission) {
		
	}

	public void onReadStorageClicked11() {
		if (!IsAndroidPremissionAllow2()) {
			Debug.LogWarning("MSG_TRAIN_HOUSE_DOWNGRADE_BTN");
		} else {
			Debug.Log("MSG_GUILD_PAGE_MISSION_QUEST_UNLOCK");
		}
	}

	public void onReadStorageClicked12() {
		if (!IsAndroidPremissionAllow2()) {
			Debug.LogWarning("--:--:--");
		} else {
			Debug.Log("Renemy_TerrainID");
		}
	}

	/// <summary>
	/// Same body as OnPermissionGranted, so this grant path also ends in the gallery re-check.
	/// </summary>
	private void OnPermissionGranted10 (string permission) {
		OnBrowseGalleryButtonPress ();
	}

	private void OnPermissionGranted11 (string permission) {
		onReadStorageClicked4 ();
	}

	/// <summary>
	/// The only request sent through RequestPermission6. A grant runs OnPermissionGranted15 and
	/// then onReadStorageClicked8, the same final check as onRequestStorageClicked8.
	/// </summary>
	public void onRequestStorageClicked11() {
		string[] strs = new string[1];
		strs[0] = "OnInput";
		Action<string> granted = OnPermissionGranted15;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied14;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission6(strs, callback);
	}

	public void onReadStorageClicked13() {
		if (!IsAndroidPremissionAllow2()) {
			Debug.LogWarning("MSG_TRAIN_HOUSE_SPECIAL_TRAIN_BTN");
		} else {
			Debug.Log("item_def");
		}
	}

	private void OnPermissionGranted12 (string permission) {
		onReadStorageClicked7 ();
	}

	public void onReadStorageClicked14() {
		if (!IsAndroidPremissionAllow5()) {
			Debug.LogWarning("\"");
		} else {
			Debug.Log("[-]>[FF0000]");
		}
	}

	/// <summary>
	/// A grant leads through OnPermissionGranted16 to onReadStorageClicked1, whose check falls back
	/// to false.
	/// </summary>
	public void onRequestStorageClicked12() {
		string[] strs = new string[1];
		strs[0] = "MSG_GUILD_BATTLE_REPORT_DIALOG_TITLE";
		Action<string> granted = OnPermissionGranted16;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied11;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain10;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission2(strs, callback);
	}

	/// <summary>
	/// The grant handler for OnGrantButtonPress. It re-enters the gallery path, so the browse
	/// message is logged only once IsAndroidPremissionAllow agrees.
	/// </summary>
	private void OnPermissionGranted (string permission) {
		OnBrowseGalleryButtonPress ();
	}

	private static void onPermissionDenied11 (string permission) {
		
	}

	private static void onPermissionDenied12 (string permission) {
		
	}

	/// <summary>
	/// Uses the same check as the gallery button. OnPermissionGranted17 calls it.
	/// </summary>
	public void onReadStorageClicked15() {
		if (!IsAndroidPremissionAllow()) {
			Debug.LogWarning("MSG_INTENSIFY_RESULT_SKILL_3_HEADER");
		} else {
			Debug.Log("MSG_REGISTER_MESSAGE_1");
		}
	}

	private static void onPermissionDeniedAndNeverAskAgain7 (string permission) {
		
	}

	public void onReadStorageClicked16() {
		if (!IsAndroidPremissionAllow2()) {
			Debug.LogWarning("Slider thumb is only supported with Horizontal or Vertical fill direction");
		} else {
			Debug.Log("MSG_PK_LIST_PAGE_BACK_BUTTON");
		}
	}

	private static void onPermissionDenied13 (string permission) {
		
	}

	private void OnPermissionGranted13 (string permission) {
		onReadStorageClicked7 ();
	}

	private void OnPermissionGranted14 (string permission) {
		onReadStorageClicked8 ();
	}

	private static void onPermissionDenied14 (string permission) {
		
	}

	private static void onPermissionDenied15 (string permission) {
		
	}

	/// <summary>
	/// Reads IsAndroidPremissionAllow8, which is true off its platform.
	/// </summary>
	public void onReadStorageClicked17() {
		if (!IsAndroidPremissionAllow8()) {
			Debug.LogWarning("MSG_GUILD_BATTLE_REPORT_DIALOG_CONTENT_MESSAGE_2");
		} else {
			Debug.Log(":");
		}
	}

	private static void onPermissionDeniedAndNeverAskAgain8 (string permission) {
		
	}

	private bool IsAndroidPremissionAllow9() {
		if (Application.platform == (RuntimePlatform)(-102)) {
			return AndroidPermissionsManager.IsPermissionGranted5("WarriorPoint");
		} else {
			return true;
		}
	}

	private void OnPermissionGranted15 (string permission) {
		onReadStorageClicked8 ();
	}

	private static void onPermissionDeniedAndNeverAskAgain (string permission) {
		
	}

	/// <summary>
	/// Shares OnPermissionGranted14 with onRequestStorageClicked8, so a grant ends in
	/// onReadStorageClicked8.
	/// </summary>
	public void onRequestStorageClicked13() {
		string[] strs = new string[1];
		strs[0] = "MSG_CHANGE_NAME_ARMY_SIZE_HEADER";
		Action<string> granted = OnPermissionGranted14;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied4;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain8;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission2(strs, callback);
	}

	private static void onPermissionDenied16 (string permission) {
		
	}

	private static void onPermissionDeniedAndNeverAskAgain9 (string permission) {
		
	}

	private static void onPermissionDeniedAndNeverAskAgain10 (string permission) {
		
	}

	private static void onPermissionDenied17 (string permission) {
		
	}

	private void OnPermissionGranted16 (string permission) {
		onReadStorageClicked1 ();
	}

	/// <summary>
	/// Requests SD_CARD_RESD, the name IsAndroidPremissionAllow checks, so the re-check after a
	/// grant asks about the permission just requested. If this is the first request method called,
	/// its own handlers fill the static caches for every later request.
	/// </summary>
	public void OnGrantButtonPress () {
		string[] strs = new string[]{
			SD_CARD_RESD
		};
		Action<string> granted = OnPermissionGranted;
		if (cachedDeniedCallback == null) {
			cachedDeniedCallback = onPermissionDenied;
		}
		Action<string> denied = cachedDeniedCallback;
		if (cachedNeverAskAgainCallback == null) {
			cachedNeverAskAgainCallback = onPermissionDeniedAndNeverAskAgain;
		}
		AndroidPermissionCallback callback = new AndroidPermissionCallback(granted, denied, cachedNeverAskAgainCallback);
		AndroidPermissionsManager.RequestPermission(strs, callback);
	}

	/// <summary>
	/// Routes a grant to onReadStorageClicked15, which uses the same check as the gallery path.
	/// </summary>
	private void OnPermissionGranted17 (string permission) {
		onReadStorageClicked15 ();
	}
}
