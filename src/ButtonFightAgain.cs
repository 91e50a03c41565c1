using UnityEngine;

// The PvP result's fight-again button: the kind of fight it starts, and whether it may.
public class ButtonFightAgain : MonoBehaviour
{
	public enum BTN_FIGHTAGAIN_TYPE { NONE, PVP, CONTEST, RAID }

	public BTN_FIGHTAGAIN_TYPE battle_type;
	public bool canFightAgain;
}
