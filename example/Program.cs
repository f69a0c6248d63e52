// The example: plays Unity's part for a short run of the game, from the main menu's Play button
// to a level-3 fuel stop that ends in the success dialog.
using System;
using UnityEngine;

Host.Reset();

// The main menu: the camera, the Play button's collider ahead of it, and the menu script.
Scene.Object("Main Camera", "MainCamera").AddComponent<Camera>();
var play = Scene.Object("play");
play.transform.position = new Vector3(0, 0, 10);
play.AddComponent<Collider>();
play.AddComponent<SpriteRenderer>();
var menu = Scene.Object("menu").AddComponent<mainmenu>();
menu.play = play;
Scene.Fill(menu);
Host.Frame(0.02f);
Input.Click(0, 0);
Host.Frame(0.02f);
Console.WriteLine("Play clicked: level " + Application.loadedLevel + " loaded");

// Level 3's fuel stop: the MainCamera with the dialogs, the clock and the camera control,
// the truck, and the fuel button with its bar.
Application.LoadLevel(3);
var camera = Scene.Object("Main Camera", "MainCamera");
camera.AddComponent<Camera>();
camera.AddComponent<AudioSource>();
var dialogs = Scene.Fill(camera.AddComponent<GameDialogs>());
camera.AddComponent<TimeController>();
var truck = Scene.Object("truck", "truck");
camera.AddComponent<VehicleController>().targets = new[] { truck.transform, truck.transform, truck.transform, truck.transform, truck.transform };
var fuel = Scene.Object("fuel").AddComponent<Button>();
fuel.health = Scene.Object("fuel bar");
fuel.health.AddComponent<RectTransform>();
Scene.Fill(fuel);
Host.Frame(0.02f);
fuel.OnPress();
Scene.RunUntil(() => dialogs.success.activeSelf, 60);

Console.WriteLine("Fuel filled: success dialog " + (dialogs.success.activeSelf ? "shown" : "not shown") + " on level " + Application.loadedLevel);
Console.WriteLine("PocketMoney = " + PlayerPrefs.GetInt("PocketMoney") + ", Cash = " + PlayerPrefs.GetInt("Cash") + ", LevelOpen = " + PlayerPrefs.GetInt("LevelOpen"));
