using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The main menu, the truck selection and the excavator selection.
public class MenuTests : GameTest
{
	static mainmenu Menu()
	{
		Scene.Object("Main Camera", "MainCamera").AddComponent<Camera>();
		var menu = Scene.Object("menu").AddComponent<mainmenu>();
		menu.play = Clickable("play", 0);
		menu.exit = Clickable("exit", 2);
		menu.moreapps = Clickable("moreapps", 4);
		menu.PrivacyPolicy = Clickable("PrivacyPolicy", 6);
		menu.dialogexit = Scene.Object("dialogexit");
		// Yes and No are children of the exit dialog, which is hidden after they are made; they
		// can be hit only while it shows.
		menu.yes = Clickable("yes", 8, menu.dialogexit);
		menu.no = Clickable("no", 10, menu.dialogexit);
		menu.dialogexit.SetActive(false);
		menu.fb = Scene.Object("fb");
		Host.Frame(0.02f);
		return menu;
	}

	static StringWriter Log()
	{
		var log = new StringWriter();
		// Debug.Log writes to Console, so every MoPubAds call lands in this writer.
		Console.SetOut(log);
		return log;
	}

	[Fact]
	public void Menu_shows_the_banner_and_Play_loads_level_one()
	{
		var log = Log();
		var menu = Menu();
		Click(0);
		Assert.Contains("MoPubAds.initBanner banner TopLeft", log.ToString());
		Assert.Contains("MoPubAds.showBanner", log.ToString());
		Assert.Equal(Color.gray, menu.play.GetComponent<SpriteRenderer>().color);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Exit_asks_first_No_brings_the_menu_back_and_Yes_quits()
	{
		var menu = Menu();
		Click(2);
		Assert.True(menu.dialogexit.activeSelf);
		Assert.DoesNotContain(new[] { menu.play, menu.exit, menu.moreapps, menu.fb }, b => b.activeSelf);
		Assert.Equal(Color.gray, menu.exit.GetComponent<SpriteRenderer>().color);
		// The pressed button turns gray and is expected back to white within 0.3 s.
		Scene.Run(0.3f);
		Assert.Equal(Color.white, menu.exit.GetComponent<SpriteRenderer>().color);
		Click(10);
		Assert.False(menu.dialogexit.activeSelf);
		Assert.All(new[] { menu.play, menu.exit, menu.moreapps, menu.fb }, b => Assert.True(b.activeSelf));
		Assert.False(Application.hasQuit);
		Click(2);
		Click(8);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void More_apps_and_the_privacy_policy_open_their_pages()
	{
		Menu();
		Click(4);
		Assert.Contains("play.google.com/store/apps/developer", Application.openedURL);
		// Each page opened is read back from Application.openedURL.
		Click(6);
		Assert.Equal("http://privacy.example/", Application.openedURL);
	}

	[Fact]
	public void On_Android_Escape_shows_the_exit_ad_then_asks_Java_for_the_exit_dialog()
	{
		Application.platform = RuntimePlatform.Android;
		Menu();
		// CreateExitDialog is recorded by the time the menu's first frame has run.
		Assert.Contains("com.unity.exitdialog.MainActivity.CreateExitDialog", AndroidJavaObject.calls);
		var log = Log();
		// Press takes two frames, one with the key down and one with it up. The first Escape only
		// logs the exit ad, and the second asks Java for the dialog.
		Press(KeyCode.Escape);
		Assert.Contains("MoPubAds.showAd interstitial-exit", log.ToString());
		Assert.DoesNotContain("com.unity.exitdialog.MainActivity.ShowExitDialog", AndroidJavaObject.calls);
		Press(KeyCode.Escape);
		Assert.Contains("com.unity.exitdialog.MainActivity.ShowExitDialog", AndroidJavaObject.calls);
	}

	static VehicleSelection Trucks()
	{
		var selection = Scene.Object("selection").AddComponent<VehicleSelection>();
		selection.GOList = new[] { Scene.Object("red"), Scene.Object("yellow"), Scene.Object("orange") };
		Scene.Fill(selection);
		Host.Frame(0.02f);
		return selection;
	}

	[Fact]
	public void Arrow_keys_show_each_truck_in_turn_with_its_bar_and_price()
	{
		var selection = Trucks();
		Assert.Equal(new[] { true, false, false }, selection.GOList.Select(t => t.activeSelf));
		Assert.Equal(0.5f, selection.bar.fillAmount);
		Assert.Equal("$0", selection.pricetruck.text);
		Press(KeyCode.RightArrow);
		Assert.Equal(new[] { false, true, false }, selection.GOList.Select(t => t.activeSelf));
		Assert.Equal(0.7f, selection.bar.fillAmount);
		Assert.Equal("$500", selection.pricetruck.text);
		Assert.True(selection.buy_btn.activeSelf);
		Assert.False(selection.next_btn.activeSelf);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.LeftArrow);
		// From truck 1, Left twice goes to 0 and then wraps to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("truckNo"));
		Assert.Equal(new[] { false, false, true }, selection.GOList.Select(t => t.activeSelf));
		Assert.Equal(0.99f, selection.bar.fillAmount);
		Assert.Equal("$700", selection.pricetruck.text);
		selection.ButtonNext();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		selection.ButtonBack();
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void A_truck_is_bought_once_and_only_with_enough_pocket_money()
	{
		var selection = Trucks();
		PlayerPrefs.SetInt("PocketMoney", 600);
		Press(KeyCode.RightArrow);
		selection.buy();
		Host.Frame(0.02f);
		// 600 − 500 = 100, and the bought truck's price then reads $0.
		Assert.Equal(100, PlayerPrefs.GetInt("PocketMoney"));
		Assert.Equal("$0", selection.pricetruck.text);
		Press(KeyCode.RightArrow);
		selection.buy();
		Assert.Equal("You can not buy this Car", selection.BuyMsg.text);
		PlayerPrefs.SetInt("PocketMoney", 1500);
		selection.buy();
		selection.buy();
		// 1500 − 700 = 800 after two buys, so only the first charges; TruckBuyStatus2 marks truck
		// 2 as bought.
		Assert.Equal(800, PlayerPrefs.GetInt("PocketMoney"));
		Assert.Equal(2, PlayerPrefs.GetInt("TruckBuyStatus2"));
	}

	static excavatorselectionscript Excavators(int cash)
	{
		Application.LoadLevel(2);
		PlayerPrefs.SetInt("Cash", cash);
		Scene.Object("Main Camera", "MainCamera").AddComponent<Camera>();
		var selection = Scene.Object("selection").AddComponent<excavatorselectionscript>();
		Clickable("left", 0);
		Clickable("right", 2);
		Clickable("select", 4);
		Clickable("okbutton", 6);
		selection.buy = Clickable("buy", 8);
		Scene.Fill(selection);
		Host.Frame(0.02f);
		return selection;
	}

	[Fact]
	public void The_red_excavator_is_selected_only_once_bought()
	{
		var selection = Excavators(6000);
		Assert.Equal("6000$", selection.cash.text);
		Click(0);
		// The shown excavator and its price are read one frame after the click.
		Host.Frame(0.02f);
		Assert.True(selection.red.activeSelf);
		Assert.False(selection.yellow.activeSelf);
		Assert.Equal("5000$", selection.price.text);
		Assert.Equal(1, PlayerPrefs.GetInt("choice"));
		Click(4);
		// Select does nothing while red is unbought; after the 5000 buy (6000 − 5000 = 1000) it
		// loads level 3.
		Assert.Equal(2, Application.loadedLevel);
		Click(8);
		Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("1000$", selection.cash.text);
		Click(4);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void Too_little_cash_opens_the_cash_dialog_and_Escape_goes_back()
	{
		var selection = Excavators(100);
		Click(0);
		Click(8);
		Assert.True(selection.cashdialog.activeSelf);
		// Cash stays at 100 because the 5000 price is refused.
		Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
		Click(6);
		Assert.False(selection.cashdialog.activeSelf);
		Click(2);
		Host.Frame(0.02f);
		Assert.True(selection.yellow.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("choice"));
		// Escape from excavator selection loads level 1.
		Press(KeyCode.Escape);
		Assert.Equal(1, Application.loadedLevel);
	}
}
