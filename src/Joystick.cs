using UnityEngine;

/// <summary>
/// Only the static fly flag, which car_fly sets, is used.
/// </summary>
public class Joystick : MonoBehaviour {
	public static bool fly;
}
