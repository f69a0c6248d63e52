/*
 * Runs the level scripts through GameTest's helpers. Level builds the camera rig, and FuelStop
 * adds a standing truck and trailer with a fuel button. Each test then calls the scripts' button
 * handlers, runs frames, and reads back the shown objects, PlayerPrefs and the camera position.
 * The camera control's targets sit at x = 100 (i + 1) and its views at y = 10 (i + 1), so a camera
 * position tells which target and view were picked. Scene.Run advances 1/50 s frames, so a timed
 * wait in a script is crossed by running a little past it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The level dialogs and clock, the fuel stops, the camera views, the chosen vehicle,
// driving, and the hand-over between vehicles.
public class LevelTests : GameTest
{
	/// <summary>
	/// FuelStop hands back the button rather than the dialogs, so the fuel tests find the
	/// GameDialogs again on the MainCamera-tagged object that Level made.
	/// </summary>
	static GameDialogs Dialogs => GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>();

	[Fact]
	public void The_mission_dialog_starts_the_level_and_success_rewards_it()
	{
		var dialogs = Level(4);
		// The gear pad is shown first, so the assertion after the first frame proves that the
		// mission dialog hides it.
		dialogs.gearpad.SetActive(true);
		var man = Scene.Object("man", "Player");
		man.AddComponent<Animation>();
		// With no waypoints, hoMove.Update returns at once (next >= 0), so enabling it only has to
		// be observed, not followed.
		man.AddComponent<hoMove>().waypoints = new Transform[0];
		man.GetComponent<hoMove>().enabled = false;
		Host.Frame(0.02f);
		Assert.True(dialogs.missiondialog.activeSelf);
		Assert.False(dialogs.gearpad.activeSelf);
		dialogs.Play();
		Assert.False(dialogs.missiondialog.activeSelf);
		Assert.True(dialogs.timebg.activeSelf);
		Assert.True(man.GetComponent<Animation>().IsPlaying("Move_Walk225"));
		Assert.True(man.GetComponent<hoMove>().enabled);
		// The three seconds run here are what success records as TimeRecorded 3.
		Scene.Run(3);
		dialogs.Dia_Success();
		Assert.True(dialogs.success.activeSelf);
		Assert.True(Played(dialogs, "complete"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(2000, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(100, PlayerPrefs.GetInt("PocketMoney"));
		Assert.Equal(3, PlayerPrefs.GetInt("TimeRecorded"));
	}

	[Fact]
	public void Success_keeps_higher_saved_values_and_pays_pocket_money_on_levels_3_to_6_only()
	{
		var dialogs = Level(7);
		// These values are set above what a success would pay, and the test expects both to stay
		// untouched. Level 7 is outside 3 to 6, so no pocket money is paid.
		PlayerPrefs.SetInt("LevelOpen", 9);
		PlayerPrefs.SetInt("Cash", 9000);
		Host.Frame(0.02f);
		dialogs.Dia_Success();
		Assert.Equal(9, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(9000, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(0, PlayerPrefs.GetInt("PocketMoney"));
	}

	[Fact]
	public void Pause_resume_failure_and_the_dialog_buttons()
	{
		var dialogs = Level(5);
		var truck = Vehicle("truck");
		truck.GetComponent<CarController>().enabled = false;
		// The same truck fills all three car slots, so any slot the dialogs touch is a real
		// vehicle.
		dialogs.cars = new[] { truck, truck, truck };
		Host.Frame(0.02f);
		dialogs.Dia_Paused(true);
		Assert.True(dialogs.paused.activeSelf);
		dialogs.Btn_Resume();
		Assert.False(dialogs.paused.activeSelf);
		Assert.True(dialogs.btn_Paused.activeSelf && dialogs.gearpad.activeSelf && dialogs.joy_stick.activeSelf);
		dialogs.Dia_Failed();
		Assert.True(dialogs.failed.activeSelf);
		Assert.True(Played(dialogs, "fail"));
		Assert.False(dialogs.gearpad.activeSelf);
		dialogs.Dia_GameOver();
		Assert.True(dialogs.gameover.activeSelf);
		// Restart reloads level 5 and marks GamePlayAd. Next then reads loadedLevel 5 and goes to
		// 6, and Main goes to 0.
		dialogs.Btn_Restart();
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayAd"));
		dialogs.Btn_Next();
		Assert.Equal(6, Application.loadedLevel);
		dialogs.Btn_Main();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void The_clock_runs_down_while_the_game_runs_and_times_up_once()
	{
		// The flag is static and global, so it is set before the level exists, and set again
		// before the five-second run. With the flag on, that run must not use up the two-second
		// clock.
		TimeController.isGamePaused = true;
		var dialogs = Level(3);
		dialogs.GetComponent<TimeController>().levelTime = 2;
		Scene.Run(1);
		TimeController.isGamePaused = true;
		Scene.Run(5);
		Assert.False(dialogs.timesup.activeSelf);
		TimeController.isGamePaused = false;
		// Unpaused, 1.1 s is enough for the 2 s clock to finish, which records TimeRecorded 2.
		Scene.Run(1.1f);
		Assert.True(dialogs.timesup.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("TimeRecorded"));
		TimeController.isGamePaused = false;
		Time.timeScale = 1;
		Scene.Run(1);
		// The time scale and the flag are restored and frames keep running, yet only one clip has
		// played, so times-up fires once.
		Assert.Single(dialogs.GetComponent<AudioSource>().played);
	}

	// Level n's fuel stop: the truck and its trailer standing, the fuel button and both fuel bars shown.
	static Button FuelStop(int level)
	{
		// The trailer is tagged truck_back, and both vehicles have their engine off and a
		// kinematic body, so they stand still until a fuel stop releases them.
		Level(level);
		foreach (var vehicle in new[] { Vehicle("truck", "truck"), Vehicle("trailer", "truck_back") })
		{
			vehicle.GetComponent<CarController>().enabled = false;
			vehicle.GetComponent<Rigidbody>().isKinematic = true;
		}
		var fuel = Scene.Object("fuel").AddComponent<Button>();
		fuel.health = Scene.Object("health");
		fuel.health.AddComponent<RectTransform>();
		fuel.healthB2 = Scene.Object("healthB2");
		fuel.healthB2.AddComponent<RectTransform>();
		// Fill adds every other field as a hidden object; the four fuel parts are then shown by
		// hand, as a level would show them.
		Scene.Fill(fuel);
		foreach (var shown in new[] { fuel.helathMain, fuel.fuel_btn, fuel.healthMain2, fuel.fuel_btn2 })
			shown.SetActive(true);
		Host.Frame(0.02f);
		return fuel;
	}

	[Fact]
	public void Filling_up_on_level_3_hides_the_fuel_UI_and_succeeds_after_the_wait()
	{
		var fuel = FuelStop(3);
		fuel.OnPress();
		Assert.True(fuel.oil_particles.activeSelf);
		// RunUntil caps the fill at 30 s (1500 frames). It returns false if the fuel UI never
		// hides, so the assertion fails instead of hanging.
		Assert.True(Scene.RunUntil(() => !fuel.helathMain.activeSelf, 30));
		Assert.True(fuel.health.transform.localScale.x >= 0.97f);
		Assert.False(fuel.fuel_btn.activeSelf || fuel.oil_particles.activeSelf);
		Assert.True(fuel.fuel_filled.activeSelf);
		Assert.False(Dialogs.success.activeSelf);
		// The success dialog is expected only after a wait of about five seconds, so the run goes
		// just past it.
		Scene.Run(5.1f);
		Assert.False(fuel.fuel_filled.activeSelf);
		Assert.True(Dialogs.success.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("PocketMoney"));
	}

	[Fact]
	public void Draining_on_level_4_succeeds_with_the_earning()
	{
		var fuel = FuelStop(4);
		fuel.OnPress2();
		Assert.True(Scene.RunUntil(() => Dialogs.success.activeSelf, 30));
		Assert.True(fuel.health.transform.localScale.x <= 0.1f);
		Assert.False(fuel.helathMain.activeSelf);
		Assert.True(fuel.earning.activeSelf);
	}

	[Fact]
	public void Level_5_drains_in_two_stages_with_a_drive_between()
	{
		var fuel = FuelStop(5);
		var truck = GameObject.FindWithTag("truck");
		fuel.OnPress3();
		Assert.True(Scene.RunUntil(() => !fuel.fuel_btn.activeSelf, 30));
		// The first press drains only about halfway; the second stage finishes the drain.
		Assert.InRange(fuel.health.transform.localScale.x, 0.54f, 0.55f);
		Scene.Run(4.1f);
		Assert.True(truck.GetComponent<CarController>().enabled);
		Assert.False(truck.GetComponent<Rigidbody>().isKinematic);
		// The default enginePower is 20, so 50 shows that the stop set the truck up for the drive.
		Assert.Equal(50, truck.GetComponent<CarController>().enginePower);
		Assert.True(fuel.truck_park.activeSelf && fuel.position.activeSelf);
		// 400 = 100 × (3 + 1), so the camera now follows targets[3].
		Assert.Equal(400, CameraAt.x);
		Assert.False(Dialogs.success.activeSelf);
		fuel.OnPress3();
		Assert.True(Scene.RunUntil(() => Dialogs.success.activeSelf, 30));
		Assert.True(fuel.health.transform.localScale.x <= 0.1f);
		Assert.True(fuel.earning.activeSelf);
	}

	[Fact]
	public void Level_6_fills_the_truck_drives_on_and_the_trailer_drains_to_success()
	{
		var fuel = FuelStop(6);
		fuel.OnPress();
		// On level 6, filling ends with the move-ahead prompt rather than success.
		Assert.True(Scene.RunUntil(() => fuel.move_Ahead.activeSelf, 30));
		Scene.Run(5.1f);
		Assert.False(fuel.move_Ahead.activeSelf);
		Assert.True(GameObject.FindWithTag("truck").GetComponent<CarController>().enabled);
		Assert.True(GameObject.FindWithTag("truck_back").GetComponent<CarController>().enabled);
		Assert.True(fuel.controls1.All(c => c.activeSelf) && fuel.truck_park.activeSelf);
		Assert.Equal(400, CameraAt.x);
		Assert.False(Dialogs.success.activeSelf);
		fuel.OnPress4();
		Assert.True(Scene.RunUntil(() => Dialogs.success.activeSelf, 30));
		Assert.False(fuel.healthMain2.activeSelf);
	}

	[Fact]
	public void Level_7_drains_the_trailer_in_two_stages_with_a_drive_between()
	{
		var fuel = FuelStop(7);
		// Level 7 uses the trailer's bar (healthB2) and second button, pressed once for each
		// stage.
		fuel.OnPress5();
		Assert.True(Scene.RunUntil(() => !fuel.fuel_btn2.activeSelf, 30));
		Scene.Run(4.1f);
		Assert.True(GameObject.FindWithTag("truck").GetComponent<CarController>().enabled);
		Assert.True(fuel.truck_park3.activeSelf);
		Assert.False(Dialogs.success.activeSelf);
		fuel.OnPress5();
		Assert.True(Scene.RunUntil(() => Dialogs.success.activeSelf, 30));
		Assert.True(fuel.healthB2.transform.localScale.x <= 0.1f);
		Assert.True(fuel.earning.activeSelf);
	}

	[Fact]
	public void The_camera_button_steps_through_three_angles_the_truck_and_the_cab()
	{
		Level(3);
		var truck = Vehicle("truck");
		var angles = Scene.Object("angles").AddComponent<CAMERA_ANGLES>();
		angles.cars = new[] { truck, truck, truck };
		Scene.Fill(angles);
		// The target is set before the presses; the first three presses then step the camera
		// height through views 0, 1 and 2.
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
		var heights = new List<float>();
		for (int press = 0; press < 3; press++)
		{
			angles.CAMERA();
			// 0.04 s is about two frames, so the camera can move to the new view.
			Scene.Run(0.04f);
			heights.Add(CameraAt.y);
		}
		Assert.Equal(new[] { 10f, 20f, 30f }, heights);
		// 200 is targets[1], and the fourth press moves to targets[0] at 100.
		Assert.Equal(200, CameraAt.x);
		angles.CAMERA();
		Scene.Run(0.04f);
		Assert.Equal(100, CameraAt.x);
		// The fifth press enters the cab view, swapping Rotation for Rotation3. The sixth leaves
		// it, and the seventh restarts at view 0 (y = 10).
		angles.CAMERA();
		Host.Frame(0.02f);
		Assert.True(angles.internal_view1.activeSelf && angles.inner_view.activeSelf);
		Assert.False(truck.GetComponent<Rotation>().enabled);
		Assert.True(truck.GetComponent<Rotation3>().enabled);
		angles.CAMERA();
		Host.Frame(0.02f);
		Assert.False(angles.internal_view1.activeSelf || angles.inner_view.activeSelf);
		Assert.True(truck.GetComponent<Rotation>().enabled);
		Assert.False(truck.GetComponent<Rotation3>().enabled);
		angles.CAMERA();
		Scene.Run(0.04f);
		Assert.Equal(10, CameraAt.y);
	}

	[Fact]
	public void The_cab_buttons_toggle_the_cab_cameras_and_steering()
	{
		// truckNo selects which cab view truck_select shows; the test expects internal_view3 for
		// the value 2.
		PlayerPrefs.SetInt("truckNo", 2);
		Level(3);
		var truck = Vehicle("truck");
		var cab = Scene.Object("cab").AddComponent<Button>();
		cab.truck = truck;
		Scene.Fill(cab);
		var select = Scene.Fill(Scene.Object("select").AddComponent<truck_select>());
		Host.Frame(0.02f);
		cab.OnButtonPressed();
		select.OnButtonPressed();
		Assert.True(cab.newcamera[0].activeSelf && cab.newcamera[1].activeSelf);
		Assert.True(truck.GetComponent<Rotation3>().enabled);
		Assert.False(truck.GetComponent<Rotation>().enabled);
		Assert.True(select.internal_view3.activeSelf && select.inner_view.activeSelf);
		cab.OnButtonPressed();
		select.OnButtonPressed();
		Assert.False(cab.newcamera[0].activeSelf || cab.newcamera[1].activeSelf);
		Assert.True(truck.GetComponent<Rotation>().enabled);
		Assert.False(truck.GetComponent<Rotation3>().enabled);
		Assert.False(select.internal_view3.activeSelf || select.inner_view.activeSelf);
	}

	[Fact]
	public void The_chosen_truck_and_helicopter_are_shown_followed_and_driven()
	{
		PlayerPrefs.SetInt("truckNo", 1);
		Level(3);
		var select = Scene.Fill(Scene.Object("select").AddComponent<truck_select>());
		var helicopters = Scene.Object("helicopters").AddComponent<helli_run>();
		helicopters.selected_player = new[] { Scene.Object("helicopter0"), Scene.Object("helicopter1"), Scene.Object("helicopter2") };
		helicopters.playerJoyStick = Scene.Object("stick").AddComponent<EasyJoystick>();
		helicopters.playerJoyStick2 = Scene.Object("stick2").AddComponent<EasyJoystick>();
		Host.Frame(0.02f);
		Time.timeScale = 0.5f;
		Host.Frame(0.02f);
		Assert.Equal(new[] { false, true, false }, select.car.Select(c => c.activeSelf));
		// truckNo 1 picks index 1 of each list, and the camera follows targets[1] at x = 100 × 2.
		Assert.Equal(200, CameraAt.x);
		Assert.Equal(new[] { false, true, false }, helicopters.selected_player.Select(h => h.activeSelf));
		Input.Press(KeyCode.UpArrow);
		Scene.Run(1);
		Assert.True(helicopters.selected_player[1].transform.position.z > 0);
		Assert.Equal(0.5f, Time.timeScale);
		Scene.Run(3.2f);
		// Time.timeScale is set to 0.5 and is still 0.5 after one second. The test expects it back
		// at 1 once about four seconds in all have passed.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void The_driven_vehicle_moves_with_the_throttle_and_turns_with_the_steering()
	{
		var truck = Vehicle("truck");
		var engine = truck.GetComponent<CarController>();
		Input.Press(KeyCode.UpArrow);
		Input.Press(KeyCode.RightArrow);
		Scene.Run(1);
		// Rotation turns 60°/s at full steering, so one second gives 60°. The range allows for
		// float sums over 50 frames. Because the engine drives along the turning heading, both x
		// and z grow.
		Assert.InRange(truck.transform.rotation.eulerAngles.y, 59.9f, 60.1f);
		Assert.True(truck.transform.position.x > 0 && truck.transform.position.z > 0);
		var at = truck.transform.position;
		engine.Pause(true);
		truck.GetComponent<Rotation>().enabled = false;
		Scene.Run(1);
		Assert.Equal(at, truck.transform.position);
		Assert.InRange(truck.transform.rotation.eulerAngles.y, 59.9f, 60.1f);
		engine.Pause(false);
		// Unpausing alone would move the truck again, so the engine is also disabled. Rotation3 is
		// the only steering left, adding another 60° for 120° in all.
		engine.enabled = false;
		truck.GetComponent<Rotation3>().enabled = true;
		Scene.Run(1);
		Assert.Equal(at, truck.transform.position);
		Assert.InRange(truck.transform.rotation.eulerAngles.y, 119.9f, 120.1f);
	}

	[Fact]
	public void Control_and_camera_go_to_the_vehicles_that_the_scripts_name()
	{
		Level(3);
		var cars = new[] { Vehicle("dumper"), Vehicle("excavator"), Vehicle("truck") };
		var camera = GameObject.FindWithTag("MainCamera");
		var control = camera.GetComponent<VehicleController>();
		control.cars = cars;
		// cars[1] is paused first, so its moving under the throttle shows that finalCar resumes
		// it.
		cars[1].GetComponent<CarController>().Pause(true);
		control.finalCar();
		Assert.Equal(new[] { false, true, false }, cars.Select(c => c.GetComponent<CarController>().enabled && c.GetComponent<Rotation>().enabled));
		Input.Press(KeyCode.UpArrow);
		Scene.Run(0.5f);
		Assert.True(cars[1].transform.position.z > 0);
		Assert.Equal(0, cars[0].transform.position.z);
		control.SecondCar();
		Assert.Equal(new[] { false, false, true }, cars.Select(c => c.GetComponent<CarController>().enabled));
		control.ChangeCar();
		Assert.Equal(new[] { true, false, false }, cars.Select(c => c.GetComponent<CarController>().enabled));
		camera.SendMessageUpwards("SetTar2");
		Host.Frame(0.02f);
		Assert.Equal(400, CameraAt.x);
		camera.SendMessageUpwards("target5");
		camera.SendMessageUpwards("view2");
		Host.Frame(0.02f);
		// The camera follows targets[4] at x = 500 and view index 1 at y = 20.
		Assert.Equal(new Vector3(500, 20, 0), CameraAt);
	}
}
