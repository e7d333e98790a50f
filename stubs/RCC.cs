// Stand-in for the Realistic Car Controller asset.
using UnityEngine;

public class RCC_Settings
{
	public static RCC_Settings Instance = new();
	public static bool isGameOver;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
	public bool engineRunning = true;

	public void KillEngine()
	{
		engineRunning = false;
	}
}
