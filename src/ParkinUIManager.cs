/*
 * Publishes the most recently woken instance as a static singleton, and ShowResetMenu ends the
 * round by showing the reset menu and hiding settings.
 */
using UnityEngine;

public class ParkinUIManager : MonoBehaviour
{
	public static ParkinUIManager Instance;
	public GameObject nextMenu;
	public GameObject settingsMenu;
	public GameObject resetMenu;

	void Awake()
	{
		Instance = this;
	}

	public void ShowResetMenu(object reason)
	{
		RCC_Settings.isGameOver = true;
		resetMenu.SetActive(true);
		settingsMenu.SetActive(false);
	}
}
