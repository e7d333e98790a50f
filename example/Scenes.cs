/*
 * Builds in-memory scenes by creating objects with their components, wiring the fields the game
 * reads, and then waking them with Awake and Start messages. Ads, Menu and Level return the parts
 * they built. Play and Enter then drive those parts by clicking a button, pumping Update frames or
 * sending trigger messages. Buttons and Round report the results as text, and Round reads the
 * level through the static singletons that the Awake methods set, so Level must be called before
 * Enter or Round.
 */
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part that the example and the tests share.
public static class Scenes
{
	static GameObject Child(GameObject parent, bool active = true)
	{
		// The object initializer sets activeSelf, so a child such as the scroll list starts hidden
		// without a SetActive call.
		var child = new GameObject { activeSelf = active };
		child.transform.SetParent(parent.transform);
		return child;
	}

	static void Wake(params GameObject[] objects)
	{
		// Awake goes to every object before any object gets Start, so a Start can rely on what
		// another object's Awake set, such as ParkinUIManager.Instance.
		foreach (var message in new[] { "Awake", "Start" })
			foreach (var obj in objects)
				obj.SendMessage(message);
	}

	public static AdsManager Ads()
	{
		var ads = new GameObject().AddComponent<AdsManager>();
		Wake(ads.gameObject);
		return ads;
	}

	public static MenuController Menu()
	{
		var menu = new GameObject().AddComponent<MenuController>();
		menu.scroll = Child(menu.gameObject, false);
		menu.loading = Child(menu.gameObject);
		menu.loadingScreen = Child(menu.gameObject, false);
		Child(menu.loadingScreen).AddComponent<Slider>();
		// The template sits inactive as the first child of its container, so Buttons skips index 0
		// and Play's ElementAt(level) lands on the level-th child after the template.
		menu.buttonTemplate = Child(Child(menu.scroll), false);
		menu.buttonTemplate.AddComponent<Button>();
		menu.buttonTemplate.AddComponent<ButtonScript>().menuController = menu;
		Child(menu.buttonTemplate).AddComponent<Text>();
		Wake(menu.gameObject);
		return menu;
	}

	// A level's UI, the car with a Player-tagged collider, and a finish around the car.
	public static (Finnish, Collider) Level(Finnish.finishType type)
	{
		var ui = new GameObject().AddComponent<ParkinUIManager>();
		ui.nextMenu = Child(ui.gameObject, false);
		ui.settingsMenu = Child(ui.gameObject);
		ui.resetMenu = Child(ui.gameObject, false);
		var car = new GameObject();
		car.AddComponent<ParkingCarManager>();
		car.AddComponent<RCC_CarControllerV3>();
		var body = Child(car);
		body.tag = "Player";
		var finish = new GameObject().AddComponent<Finnish>();
		finish.type = type;
		// Min stays at zero, so the finish box spans (0,0,0) to (4,2,6).
		finish.gameObject.AddComponent<Collider>().bounds = new Bounds { max = new Vector3 { x = 4, y = 2, z = 6 } };
		Wake(ui.gameObject, car, finish.gameObject);
		// The body collider is added after Wake, and its default bounds are a point at the origin,
		// which lies inside the finish box.
		return (finish, body.AddComponent<Collider>());
	}

	/// <summary>
	/// For example, with level 3 reached it gives "1 open, 2 open, 3 open, 4 locked, …".
	/// </summary>
	public static string Buttons(MenuController menu) => string.Join(", ",
		menu.buttonTemplate.transform.parent.Cast<Transform>().Skip(1).Select(b => b.gameObject.GetComponentInChildren<Text>().text + (b.GetComponent<Button>().interactable ? " open" : " locked")));

	// Clicks the level's button and runs frames.
	public static void Play(MenuController menu, int level)
	{
		menu.buttonTemplate.transform.parent.Cast<Transform>().ElementAt(level).GetComponent<ButtonScript>().OnClick();
		var slider = menu.loadingScreen.GetComponentInChildren<Slider>();
		for (int frame = 0; frame < 5; frame++)
		{
			menu.gameObject.SendMessage("Update");
			// Progress is printed only on frames where the slider is shown, and the scene name is
			// read once all five frames have run.
			if (slider.gameObject.activeSelf)
				Console.WriteLine($"Loading {(int)(slider.value * 100)}%");
		}
		Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
	}

	// The collider enters the trigger and stays a frame.
	public static string Enter(Finnish finish, Collider other)
	{
		finish.gameObject.SendMessage("OnTriggerEnter", other);
		finish.gameObject.SendMessage("OnTriggerStay", other);
		return Round();
	}

	// What the level shows.
	public static string Round()
	{
		var ui = ParkinUIManager.Instance;
		// These statics hold whichever level was woken last, because each Awake overwrites them.
		var car = ParkingCarManager.player.GetComponent<RCC_CarControllerV3>();
		// A missing "level" pref reads as 1.
		return $"next {ui.nextMenu.activeSelf}, settings {ui.settingsMenu.activeSelf}, reset {ui.resetMenu.activeSelf}, control {car.canControl}, engine {car.engineRunning}, level {PlayerPrefs.GetInt("level", 1)}";
	}

	public static bool Wait(Func<bool> done)
	{
		// Polls up to 100 times at 30 ms, about three seconds, then returns a final check so the
		// caller can tell a timeout apart.
		for (int i = 0; i < 100 && !done(); i++)
			Thread.Sleep(30);
		return done();
	}
}
