/*
 * Asks for Android permission to write external storage when this component awakes.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	
	void Awake ()
	{
		// Awake runs before Start, so this request comes before Start code.
		NoodlePermissionGranter.GrantPermission (NoodlePermissionGranter.AndroidPermission.WRITE_EXTERNAL_STORAGE);
	}
	
	void Update ()
	{}
}
