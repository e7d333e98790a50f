/*
 * The xUnit facts drive the game's components through the Scenes helpers and assert on console
 * text and static state. Each test object swaps Console output for a fresh StringWriter, so its
 * assertions see only what that test printed. The ads manager, PlayerPrefs, the active scene and
 * the singletons are static and carry over between tests, so each test sets the prefs it depends
 * on and the tests reuse one ads manager.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Finnish.finishType;

// The game's state is static, so the tests share one class.
public class Tests
{
	/// <summary>
	/// xUnit builds a new Tests object for each fact. Reusing the static instance avoids building a
	/// second manager, which AdsManagerWakes shows ends up inactive.
	/// </summary>
	readonly AdsManager ads = AdsManager.Instance ?? Scenes.Ads();
	readonly System.IO.StringWriter output = new();

	public Tests() => Console.SetOut(output);

	[Fact]
	public void AdsManagerWakes()
	{
		AdsManager.Instance = null;
		var first = Scenes.Ads();
		// The second manager ends up inactive, and Instance still points to the first.
		Assert.False(Scenes.Ads().gameObject.activeSelf);
		Assert.Same(first, AdsManager.Instance);
	}

	[Fact]
	public void Banner()
	{
		ads.hasAds = false;
		ads.ShowBanner();
		Assert.Null(ads.bannerView);
		ads.hasAds = true;
		ads.ShowBanner();
		// The test expects two calls to show a banner only once, and the 500 ms sleep outlasts the
		// stub's 100 ms load delay.
		ads.ShowBanner();
		System.Threading.Thread.Sleep(500);
		Assert.Equal("Ad shown: YOUR_BANNER_AD_UNIT_ID\n", output.ToString());
	}

	[Fact]
	public void Interstitial()
	{
		ads.LoadRegular();
		// The first show comes before the load finishes and is expected to print nothing. Wait
		// then blocks until the stub sets its loaded flag.
		ads.ShowRegular();
		Scenes.Wait(ads.interstitialAd.IsLoaded);
		ads.ShowRegular();
		Assert.Equal("Ad shown: YOUR_INTERSTITIAL_AD_UNIT_ID\n", output.ToString());
	}

	[Fact]
	public void RewardedVideo()
	{
		ads.LoadReward();
		ads.ShowReward();
		Scenes.Wait(RewardBasedVideoAd.Instance.IsLoaded);
		ads.ShowReward();
		Assert.Equal("Ad shown: YOUR_REWARDED_AD_UNIT_ID\n", output.ToString());
		Assert.Same(RewardBasedVideoAd.Instance, ads.GetReward());
	}

	[Fact]
	public void NewPlayer()
	{
		PlayerPrefs.SetInt("newPlayer", 1);
		Scenes.Menu();
		// Two menus are built, but the newUser event is expected only once.
		Scenes.Menu();
		Assert.Equal("Event newUser\n", output.ToString());
	}

	[Fact]
	public void LevelList()
	{
		PlayerPrefs.SetInt("level", 3);
		var menu = Scenes.Menu();
		// Level 3 gives "1 open, 2 open, 3 open, 4 locked" and so on up to "20 locked".
		Assert.Equal(string.Join(", ", Enumerable.Range(1, 20).Select(i => i + (i > 3 ? " locked" : " open"))), Scenes.Buttons(menu));
	}

	[Fact]
	public void OpenList()
	{
		StaticClass.CrossSceneInformation = 1;
		var menu = Scenes.Menu();
		Assert.Equal((false, true, 0), (menu.loading.activeSelf, menu.scroll.activeSelf, StaticClass.CrossSceneInformation));
	}

	[Fact]
	public void Loading()
	{
		var menu = Scenes.Menu();
		Scenes.Play(menu, 1);
		Assert.Equal((false, true), (menu.scroll.activeSelf, menu.loadingScreen.activeSelf));
		// In the stub, progress reaches 1 on the fourth isDone check, so the last printed value is
		// 75% and the scene is then Level 1.
		Assert.EndsWith("Loading 75%\nScene Level 1\n", output.ToString());
		Assert.False(menu.loadingScreen.GetComponentInChildren<UnityEngine.UI.Slider>().gameObject.activeSelf);
	}

	[Fact]
	public void Rate()
	{
		Scenes.Menu().RateAs();
		Assert.EndsWith("Open market://details?id=" + Application.identifier + "\nEvent RateAs\n", output.ToString());
	}

	[Fact]
	public void MoreApps()
	{
		Scenes.Menu().MoreAps();
		Assert.Contains("Event MoreAps\nOpen https://play.google.com/store/apps/developer?id=", output.ToString());
	}

	[Fact]
	public void FinishLine()
	{
		PlayerPrefs.SetInt("level", 1);
		Scenes.Play(Scenes.Menu(), 1);
		var (finish, car) = Scenes.Level(finishLine);
		// Finishing level 1 with the pref at 1 raises it to 2, stops control and kills the engine.
		Assert.Equal("next True, settings False, reset False, control False, engine False, level 2", Scenes.Enter(finish, car));
		// Replaying a lower level leaves it.
		(finish, car) = Scenes.Level(finishLine);
		Assert.EndsWith("level 2", Scenes.Enter(finish, car));
		// A Player-tagged collider with no car above it ends the round.
		(finish, car) = Scenes.Level(finishLine);
		Scenes.Enter(finish, new GameObject { tag = "Player" }.AddComponent<Collider>());
		Assert.StartsWith("next False, settings False, reset True", Scenes.Enter(finish, car));
		(finish, car) = Scenes.Level(finishLine);
		car.gameObject.tag = "Untagged";
		// An untagged car leaves settings shown and control on.
		Assert.StartsWith("next False, settings True, reset False, control True", Scenes.Enter(finish, car));
	}

	[Fact]
	public void ParkingStop()
	{
		PlayerPrefs.SetInt("level", 2);
		Scenes.Play(Scenes.Menu(), 2);
		var (spot, car) = Scenes.Level(parkingStop);
		// A max.x of 5 passes the finish's 4, so the car is not parked. A max.x of 2 fits, which
		// shows the next menu and advances the level to 3.
		car.bounds.max.x = 5;
		Assert.StartsWith("next False", Scenes.Enter(spot, car));
		car.bounds.max.x = 2;
		Assert.Matches("^next True.*level 3$", Scenes.Enter(spot, car));
	}
}
