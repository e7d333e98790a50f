/*
 * Keeps the level label shown on a button and, on click, asks the menu to load scene "Level " plus
 * that label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour
{
	public MenuController menuController;
	private string level;

	public void SetText(string text)
	{
		level = text;
		gameObject.GetComponentInChildren<Text>().text = text;
	}

	public void OnClick()
	{
		menuController.LoadLevel("Level " + level);
	}
}
