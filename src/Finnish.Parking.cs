/*
 * For parking stops, shows the next menu once a Player-tagged collider's X and Z extents lie
 * wholly inside this finish's stored bounds while the game is not over.
 */
using UnityEngine;

public partial class Finnish {

	private Vector3 thisMax;
	private Vector3 thisMin;

	private void OnTriggerStay(Collider other)
	{
		if(type == finishType.parkingStop && !RCC_Settings.isGameOver && other.transform.tag == "Player")
		{
			Bounds car = other.bounds;
			if(car.min.x >= thisMin.x && car.max.x <= thisMax.x && car.min.z >= thisMin.z && car.max.z <= thisMax.z)
			{
				ShowNextMenu();
			}
		}
	}
}
