/*
 * These tests drive each mission script through the scene helpers: a setup method builds the
 * level, vehicles and script, then `Touch`, `Click` and `Scene.Run` stand in for collisions, taps
 * and time passing. The asserts read the resulting object states, positions and camera. Timed
 * steps are checked on both sides of their delay, for example at 2.9 and 3.1 seconds, which pins
 * the delay to about three seconds. The static `Dialogs` lookup and the `VehicleController` list
 * tie each mission to the level's shared camera object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The flying-car mission, multi-vehicle parking, digging, the man pick-up, trailer
// parking and the police chase.
public class MissionTests : GameTest
{
	/// <summary>
	/// Looked up on every use, so each test gets the dialogs of the level it loaded.
	/// </summary>
	static GameDialogs Dialogs => GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>();

	// The flying car on level n with its wings folded, the police car waiting 50 units behind,
	// and the fuel markers fuel1 ... fuel5.
	static Detection3 FlyingCar(int level)
	{
		Level(level);
		var car = Vehicle("flying car");
		var mission = car.AddComponent<Detection3>();
		// The same car fills every slot, so any index the mission reads from the array gives this
		// car.
		mission.cars = new[] { car, car, car };
		mission.failSound1 = new AudioClip { name = "fail" };
		mission.left_wing = Scene.Object("left wing");
		mission.right_wings = Scene.Object("right wing");
		foreach (var wing in new[] { mission.left_wing, mission.right_wings })
		{
			// An x scale of zero is the folded state; the wing test later expects at least 8 when
			// open and at most 0 when closed.
			wing.transform.localScale = new Vector3(0, 1, 1);
			wing.AddComponent<TweenRotation>().enabled = false;
		}
		// The police car waits disabled until a chase enables its `move_towards`.
		mission.police_car = Place(Scene.Object("PoliceCar"), 0, -50);
		var police = mission.police_car.AddComponent<move_towards>();
		police.cars = new[] { car.transform, car.transform, car.transform };
		police.enabled = false;
		Scene.Fill(mission);
		// Each fuel marker carries its own name as tag, so tests can check its removal with
		// `FindWithTag`.
		for (int i = 1; i <= 5; i++)
			Scene.Object("fuel" + i, "fuel" + i);
		// One frame lets the new components run once before the test acts.
		Host.Frame(0.02f);
		return mission;
	}

	[Fact]
	public void Fuel_loops_refill_the_bar_and_reaching_detection2_parks_the_car_and_succeeds()
	{
		var mission = FlyingCar(4);
		var car = mission.gameObject;
		Touch(car, "loops");
		Assert.True(mission.health_main.activeSelf);
		Assert.Null(GameObject.FindWithTag("fuel1"));
		Scene.Run(1);
		// After one second the first loop has set the bar to 1.68.
		Assert.Equal(1.68f, mission.health_bar.transform.localScale.x);
		// The bar is reset to 1 so the next loop's 1.68 is measured from a known start.
		mission.health_bar.transform.localScale = new Vector3(1, 1, 1);
		Touch(car, "loops3");
		Scene.Run(1);
		Assert.Equal(1.68f, mission.health_bar.transform.localScale.x);
		Assert.Null(GameObject.FindWithTag("fuel2"));
		Assert.False(mission.destination.activeSelf);
		Touch(car, "loops3");
		Scene.Run(1);
		Assert.Null(GameObject.FindWithTag("fuel3"));
		// Only the third loop brings the destination, arrow and message.
		Assert.True(mission.destination.activeSelf && mission.arrow.activeSelf && mission.message2.activeSelf);
		Scene.Run(4);
		Assert.False(mission.message2.activeSelf);
		// `detection2` snaps the car onto `car_park`, so a spot away from the car proves the move.
		Place(mission.car_park, 40, 40);
		Touch(car, "detection2");
		Assert.Equal(new Vector3(40, 0, 40), car.transform.position);
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		Assert.False(mission.arrow.activeSelf || mission.destination.activeSelf);
		Assert.True(mission.success_message.activeSelf);
		Assert.False(car.GetComponent<Rotation>().enabled);
		Scene.Run(4.3f);
		Assert.False(mission.success_message.activeSelf);
		Assert.True(mission.earning.activeSelf && Dialogs.success.activeSelf);
	}

	[Fact]
	public void Once_the_bar_drains_empty_the_police_chase_at_the_levels_speed()
	{
		// Level 5 is used because the police speed asserted below depends on the level.
		var mission = FlyingCar(5);
		var car = mission.gameObject;
		// A nearly empty bar lets one touch of `next_collider` drain it within the next 1.5
		// seconds.
		mission.health_bar.transform.localScale = new Vector3(0.01f, 1, 1);
		mission.health_main.SetActive(true);
		mission.joyStick.SetActive(true);
		Touch(car, "next_collider");
		Scene.Run(1.5f);
		Assert.False(mission.health_main.activeSelf || mission.joyStick.activeSelf);
		var police = mission.police_car.GetComponent<move_towards>();
		Assert.True(police.enabled);
		Assert.Equal(83, police.speed);
		// The police car is expected to be moved onto the car itself, not to drive there.
		Assert.Equal(car.transform.position, mission.police_car.transform.position);
		Assert.True(car.GetComponent<CarController>().enabled);
		// The car's controller is still on at 1.5 seconds and off by 8, so the stop follows the
		// chase by a delay.
		Scene.Run(6.5f);
		Assert.False(car.GetComponent<CarController>().enabled);
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void The_wings_open_close_and_reopen()
	{
		var mission = FlyingCar(3);
		var car = mission.gameObject;
		var left = mission.left_wing;
		mission.wing_open();
		Assert.False(car.GetComponent<CarController>().enabled || car.GetComponent<Rotation>().enabled);
		// Opening freezes position and yaw, leaving the other two rotation axes free.
		Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY, car.GetComponent<Rigidbody>().constraints);
		Assert.True(mission.joyStick.activeSelf);
		Scene.Run(5);
		Assert.True(left.activeSelf && mission.particles.activeSelf);
		Assert.True(left.transform.localScale.x >= 8 && left.GetComponent<TweenRotation>().enabled);
		// `stop_collider` folds the wings and stops their tween; `resume_collider` brings back
		// both.
		Touch(car, "stop_collider");
		Scene.Run(5);
		Assert.True(left.transform.localScale.x <= 0);
		Assert.False(left.GetComponent<TweenRotation>().enabled);
		Touch(car, "resume_collider");
		Scene.Run(5);
		Assert.True(left.transform.localScale.x >= 8 && left.GetComponent<TweenRotation>().enabled);
	}

	[Theory]
	[InlineData("truck", "car")]
	[InlineData("PoliceCar", "Untagged")]
	[InlineData("ring1", "Untagged")]
	public void Hitting_a_car_the_police_or_a_ring_fails_the_level(string name, string tag)
	{
		var mission = FlyingCar(3);
		// `trigger: false` makes these solid collisions; the truck case also needs the "car" tag
		// to count.
		Touch(mission.gameObject, name, tag, trigger: false);
		Assert.True(Played(mission, "fail"));
		Assert.False(Dialogs.GetComponent<AudioSource>().enabled);
		Scene.Run(3.5f);
		// The failed dialog is still hidden at 3.5 seconds and shown by 6, and play is frozen
		// through `timeScale`.
		Assert.False(Dialogs.failed.activeSelf);
		Scene.Run(2.5f);
		Assert.True(Dialogs.failed.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	// Three vehicles to park in turn, each with its parking script, apart from each other.
	static GameObject[] Fleet()
	{
		Level(3);
		// The vehicles stand 20 units apart along x, and their order is the hand-over order of
		// `VehicleController`.
		var cars = new[] { Vehicle("dumper"), Place(Vehicle("excavator"), 20), Place(Vehicle("truck"), 40) };
		GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().cars = cars;
		foreach (var car in cars)
			Scene.Fill(car.AddComponent<Detection4>());
		Host.Frame(0.02f);
		return cars;
	}

	[Fact]
	public void Parking_snaps_the_vehicle_in_and_hands_over_after_3_seconds()
	{
		var cars = Fleet();
		var parking = cars[0].GetComponent<Detection4>();
		// A spot away from the origin and turned 90 degrees shows that both position and yaw are
		// copied.
		Place(parking.parkingRef0, 5, 7).transform.rotation = Quaternion.Euler(0, 90, 0);
		Touch(cars[0], "Parking0");
		Assert.Equal(new Vector3(5, 0, 7), cars[0].transform.position);
		Assert.Equal(90, cars[0].transform.rotation.eulerAngles.y);
		Assert.True(cars[0].GetComponent<Rigidbody>().isKinematic);
		Assert.True(parking.parking0.activeSelf && parking.parking1.activeSelf);
		// Throttle held through the wait must not move the snapped, kinematic vehicle even though
		// its controller is still on.
		Input.Press(KeyCode.UpArrow);
		Scene.Run(2.9f);
		Assert.Equal(new Vector3(5, 0, 7), cars[0].transform.position);
		Assert.True(cars[0].GetComponent<CarController>().enabled);
		Scene.Run(0.2f);
		// After three seconds only the next vehicle in the list can drive.
		Assert.Equal(new[] { false, true, false }, cars.Select(c => c.GetComponent<CarController>().enabled));
		Assert.Equal(200, CameraAt.x);
	}

	[Fact]
	public void Parking1_swaps_the_rods_for_the_third_vehicle_and_Parking3_succeeds()
	{
		var cars = Fleet();
		var second = cars[1].GetComponent<Detection4>();
		// `rod1` is switched on first so its removal by `Parking1` can be seen.
		second.rod1.SetActive(true);
		Touch(cars[1], "Parking1");
		Scene.Run(3.1f);
		Assert.False(second.rod1.activeSelf);
		Assert.True(second.rod2.activeSelf);
		Assert.Equal(new[] { false, false, true }, cars.Select(c => c.GetComponent<CarController>().enabled));
		Assert.Equal(300, CameraAt.x);
		Touch(cars[2], "Parking3");
		// `Parking3` pauses the game at once; the success dialog follows about three seconds
		// later.
		Assert.True(TimeController.isGamePaused);
		Scene.Run(3.1f);
		Assert.True(Dialogs.success.activeSelf);
	}

	[Fact]
	public void A_knock_plays_the_crash_sound_once_until_the_bodies_part()
	{
		var truck = Fleet()[0];
		var sounds = truck.GetComponent<AudioSource>().played;
		// Touching the ground is silent.
		Touch(truck, "ground", "ground", trigger: false);
		Assert.Empty(sounds);
		var cone = Touch(truck, "cone", trigger: false);
		// The wall touch comes while the cone is still in contact, so it adds no second sound.
		Touch(truck, "wall", trigger: false);
		Assert.Equal(new[] { "collides" }, sounds.Select(s => s.name));
		// Moving the cone away and back, with a frame after each move, ends the contact and starts
		// a new one, which plays the sound again.
		Place(cone, 100);
		Host.Frame(0.02f);
		Place(cone, 0);
		Host.Frame(0.02f);
		Assert.Equal(2, sounds.Count);
	}

	// The excavator with its lever ahead of the cab camera, and the dumper to hand over to.
	static excavatormovement Excavator()
	{
		Level(3);
		// The dumper, placed at x 50, is the only car in the list to hand over to.
		GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().cars = new[] { Place(Vehicle("dumper"), 50) };
		var excavator = Scene.Object("excavator");
		// The dig clip lasts 3 seconds, which sets the 0.5 and 3.1 second checks below.
		excavator.AddComponent<Animation>()["Take 001"].length = 3;
		var digging = excavator.AddComponent<excavatormovement>();
		digging.hcamera = Scene.Object("cab camera").AddComponent<Camera>();
		digging.joystick = Clickable("lever", 0);
		digging.joyForward = new Sprite();
		digging.joyReverse = new Sprite();
		Scene.Fill(digging);
		Host.Frame(0.02f);
		return digging;
	}

	[Fact]
	public void A_click_on_the_lever_digs_and_hands_over_to_the_dumper()
	{
		var digging = Excavator();
		var lever = digging.joystick.GetComponent<SpriteRenderer>();
		Click(0);
		Assert.True(digging.animation.IsPlaying("Take 001"));
		// While digging, the lever shows its reverse sprite.
		Assert.Same(digging.joyReverse, lever.sprite);
		Scene.Run(0.5f);
		Assert.True(digging.excavatorinsand.activeSelf);
		Assert.NotEqual(0, digging.excavatorbody.transform.rotation.eulerAngles.y);
		// At 3.1 seconds the clip has ended, so the sand has moved from the bucket to the dumper.
		Scene.Run(2.6f);
		Assert.False(digging.excavatorinsand.activeSelf);
		Assert.True(digging.sandindumper.activeSelf);
		Assert.True(digging.dumperArrow.activeSelf);
		Assert.False(digging.joystick.activeSelf);
		Assert.True(GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().cars[0].GetComponent<CarController>().enabled);
		Assert.Equal(100, CameraAt.x);
	}

	[Fact]
	public void Before_the_last_pick_fill_again_shows_and_the_next_pick_adds_sand()
	{
		var digging = Excavator();
		// With two picks needed, the first pick ends with the fill-again prompt instead of the
		// hand-over.
		digging.howManyTimesPick = 2;
		// A click at 30 misses the lever placed at 0 and starts nothing.
		Click(30);
		Assert.False(digging.animation.IsPlaying("Take 001"));
		Click(0);
		Scene.Run(3.1f);
		Assert.True(digging.fillAgainTextMesh.activeSelf);
		Assert.False(digging.dumperArrow.activeSelf);
		Assert.Same(digging.joyForward, digging.joystick.GetComponent<SpriteRenderer>().sprite);
		Scene.Run(3);
		float sand = digging.sandindumper.transform.localScale.y;
		Click(0);
		Assert.False(digging.fillAgainTextMesh.activeSelf);
		Scene.Run(3.1f);
		// Each later pick adds 0.5 to the y scale of the sand in the dumper.
		Assert.Equal(sand + 0.5f, digging.sandindumper.transform.localScale.y);
		Assert.True(digging.dumperArrow.activeSelf);
	}

	[Fact]
	public void The_man_reaching_detection_is_picked_up_and_the_chase_begins()
	{
		var dialogs = Level(3);
		var truck = Vehicle("truck");
		// Rotation starts off so the test can see the chase switch it back on.
		truck.GetComponent<Rotation>().enabled = false;
		var civilians = Scene.Object("civilians");
		var crowd = Scene.Object("crowd", parent: civilians);
		var man = Scene.Object("man", "Player", civilians);
		man.AddComponent<Animation>();
		// The man's only waypoint is a door 100 units away.
		man.AddComponent<hoMove>().waypoints = new[] { Place(Scene.Object("door"), 0, 100).transform };
		var driver = Scene.Object("driver", "Player");
		var police = Scene.Object("police").AddComponent<move_towards>();
		police.cars = new[] { truck.transform, truck.transform, truck.transform };
		police.enabled = false;
		var pickup = truck.AddComponent<man_detection>();
		pickup.controls = dialogs;
		pickup.cars = new[] { truck, truck, truck };
		pickup.police_Car = police.gameObject;
		Scene.Fill(pickup).destination.SetActive(true);
		Scene.Object("stop").AddComponent<stop>().civilians = civilians;
		// One second of play passes before the truck reaches the man.
		Scene.Run(1);
		Touch(truck, "detection");
		Assert.False(pickup.destination.activeSelf);
		Assert.True(pickup.alert.activeSelf);
		Assert.True(man.GetComponent<Animation>().IsPlaying("Idle_Combat_Base"));
		Assert.False(crowd.activeSelf);
		var at = man.transform.position;
		Scene.Run(3.9f);
		// The man stays put for the 3.9 seconds of the alert.
		Assert.Equal(at, man.transform.position);
		Assert.True(civilians.activeSelf);
		Scene.Run(0.2f);
		// At about four seconds the alert and the civilians go and the driving controls come back.
		Assert.False(pickup.alert.activeSelf || civilians.activeSelf);
		Assert.True(new[] { dialogs.gearpad, dialogs.breakpad, dialogs.racepad, dialogs.CAMERA, dialogs.btn_Paused, pickup.user_btn }.All(c => c.activeSelf));
		Assert.True(police.enabled && truck.GetComponent<Rotation>().enabled);
		Assert.True(driver.activeSelf);
		Scene.Run(2.1f);
		Assert.False(driver.activeSelf);
		Assert.Equal(500, CameraAt.x);
		// `ChangeTarget` sent to the camera moves it to another target, checked by the camera x
		// going from 500 to 100.
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
		Scene.Run(0.1f);
		Assert.Equal(100, CameraAt.x);
	}

	// A truck on level n with both trailer-parking scripts, its trailer, and the spots to park in.
	static (truck_detection2, truck_dec3) TrailerParking(int level)
	{
		Level(level);
		var truck = Vehicle("truck", "truck");
		var trailer = Vehicle("trailer");
		var first = truck.AddComponent<truck_detection2>();
		var second = truck.AddComponent<truck_dec3>();
		// Both scripts share one trailer, so the trailer's position shows which spot was used
		// last.
		first.back_truck = second.back_truck = trailer;
		Scene.Fill(first);
		Scene.Fill(second);
		// Each spot pair sits 5 units either side of z 0, the truck in front and the trailer
		// behind.
		Place(first.front_truck_parked, 30, 5);
		Place(first.back_truck_parked, 30, -5);
		Place(second.front_truck_parked, 60, 5);
		Place(second.back_truck_parked, 60, -5);
		// Every control starts active so the tests can see parking hide them.
		foreach (var control in first.controls.Concat(second.controls))
			control.SetActive(true);
		Host.Frame(0.02f);
		return (first, second);
	}

	[Fact]
	public void Reaching_the_trailer_parkings_parks_truck_and_trailer_then_brings_the_fuel_button()
	{
		var (first, second) = TrailerParking(6);
		var truck = first.gameObject;
		var trailer = first.back_truck;
		var spot = Touch(truck, "truckparking2");
		Assert.False(spot.activeSelf);
		Assert.Equal(new Vector3(30, 0, 5), truck.transform.position);
		Assert.Equal(new Vector3(30, 0, -5), trailer.transform.position);
		Assert.True(truck.GetComponent<Rigidbody>().isKinematic && trailer.GetComponent<Rigidbody>().isKinematic);
		// Both vehicles are held still: kinematic, and with their controllers and rotation off.
		Assert.False(truck.GetComponent<CarController>().enabled || truck.GetComponent<Rotation>().enabled || trailer.GetComponent<CarController>().enabled);
		Assert.DoesNotContain(first.controls, c => c.activeSelf);
		Assert.True(first.sale2.activeSelf);
		Scene.Run(3.1f);
		Assert.False(first.sale2.activeSelf);
		// On level 6 the first parking ends, after about three seconds, with the health bar and
		// fuel button.
		Assert.True(first.health2.activeSelf && first.fuel_btn2.activeSelf);
		Touch(truck, "truckparking3");
		Assert.Equal(new Vector3(60, 0, 5), truck.transform.position);
		Assert.Equal(new Vector3(60, 0, -5), trailer.transform.position);
		Assert.DoesNotContain(second.controls, c => c.activeSelf);
		Assert.True(second.sale.activeSelf);
		// The second parking waits about five seconds before swapping the sale for the fuel
		// button.
		Scene.Run(5.1f);
		Assert.False(second.sale.activeSelf);
		Assert.True(second.fuel_btn2.activeSelf);
	}

	[Fact]
	public void On_level_5_the_first_trailer_parking_shows_the_sale_but_no_fuel_button()
	{
		var (first, _) = TrailerParking(5);
		Touch(first.gameObject, "truckparking2");
		Assert.True(first.sale2.activeSelf);
		Scene.Run(3.1f);
		// On level 5 the sale still shows and goes, but the fuel button never appears.
		Assert.False(first.sale2.activeSelf || first.fuel_btn2.activeSelf);
	}

	[Fact]
	public void The_police_car_closes_in_on_the_selected_truck_at_its_speed()
	{
		// `truckNo` 2 selects the third truck, the one 100 units ahead along z.
		PlayerPrefs.SetInt("truckNo", 2);
		var police = Scene.Object("police").AddComponent<move_towards>();
		police.cars = new[] { Place(Scene.Object("truck0"), -50), Place(Scene.Object("truck1"), 50), Place(Scene.Object("truck2"), 0, 100) }.Select(t => t.transform).ToArray();
		police.speed = 10;
		Scene.Run(1);
		Assert.Equal(0, police.transform.position.x);
		// At speed 10 the police car covers about 10 units in one second straight toward that
		// truck, so x stays 0; the range allows float error.
		Assert.InRange(police.transform.position.z, 9.99f, 10.01f);
	}
}
