/*
 * Per-level flags and a time, set by the scene builder or tests.
 */
using UnityEngine;

public class array_start_pos : MonoBehaviour {

	public bool is_prisonor_level;
	public bool is_escape_mission;
	public bool is_simple_level;
	public float total_time;
}
