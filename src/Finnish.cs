/*
 * Ends a level when a Player-tagged collider enters this trigger in finishLine mode. If the car
 * has a ParkingCarManager above it, the next menu opens and the level is unlocked; otherwise the
 * reset menu opens. Either way, the player's car, if it has RCC_CarControllerV3, loses control and
 * its engine is killed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using UnityEngine.UI;


public partial class Finnish : MonoBehaviour {

	private RCC_Settings RCCSettingsInstance;
	private RCC_Settings RCCSettings {
		// Fetches RCC_Settings.Instance on first access and reuses it afterward.
		get {
			if (RCCSettingsInstance == null)
				RCCSettingsInstance = RCC_Settings.Instance;
			return RCCSettingsInstance;
		}
	}
	public finishType type;

	public enum finishType {parkingStop,finishLine}

	// Use this for initialization
	void Start () {


		// Caches the collider's world-space bounds once, at start.
		thisMax = GetComponent<Collider>().bounds.max;
		thisMin = GetComponent<Collider>().bounds.min;
	}
	
 
	private void OnTriggerEnter(Collider other)
	{
	// A parkingStop trigger does nothing in this handler.
	if(type == finishType.finishLine)
			{
			if(!RCC_Settings.isGameOver)
				{
				if(other.transform.tag == "Player")
				{

					if(other.GetComponentInParent<ParkingCarManager>()!=null)
					{
						ShowNextMenu();
					}else{
						ParkinUIManager.Instance.ShowResetMenu(null);
					}
					if(ParkingCarManager.player.GetComponent<RCC_CarControllerV3>() != null)
						{

						  	ParkingCarManager.player.GetComponent<RCC_CarControllerV3>().canControl = false;

							ParkingCarManager.player.GetComponent<RCC_CarControllerV3>().KillEngine();
						}
				}
				}
			}
	}

	void ShowNextMenu()
	{
		// Set before the menus so later trigger entries are ignored.
		RCC_Settings.isGameOver = true;

		ParkinUIManager.Instance.nextMenu.SetActive(true);
		ParkinUIManager.Instance.settingsMenu.SetActive(false);
		int currentLevel = PlayerPrefs.GetInt("level", 1);
		// The scene name minus "Level " must parse as an integer, e.g. "Level 3" gives 3. The
		// saved level rises to 4 only if it is 3, so replaying older levels changes nothing.
		if (currentLevel == int.Parse(SceneManager.GetActiveScene().name.Replace("Level ", string.Empty)))
		{
			PlayerPrefs.SetInt("level", currentLevel + 1);
		}
		if(ParkingCarManager.player.GetComponent<RCC_CarControllerV3>() != null)
						{

						  	ParkingCarManager.player.GetComponent<RCC_CarControllerV3>().canControl = false;

							ParkingCarManager.player.GetComponent<RCC_CarControllerV3>().KillEngine();
						}

		
	}



}
