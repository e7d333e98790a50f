using UnityEngine;

public class ParkingCarManager : MonoBehaviour
{
	public static GameObject player;

	void Awake()
	{
		player = gameObject;
		// isGameOver is static and would stay true from the last level.
		RCC_Settings.isGameOver = false;
	}
}
