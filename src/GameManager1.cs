/*
 * Static flags only, with no code of their own.
 */
using UnityEngine;

public class GameManager1 : MonoBehaviour {

	public static bool make_weapon_selection;
	public static bool isMusicMute;
	public static bool isSoundMute;
}
