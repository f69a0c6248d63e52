/*
 * These tests each check one small component: the light toggle, per-frame spinners, the level
 * banner and an object kept across level loads.
 */
using UnityEngine;
using Xunit;

// The lights, the spinning parts, the level banner and the persistent object.
public class PartsTests : GameTest
{
	[Fact]
	public void The_light_button_toggles_the_light()
	{
		var button = Scene.Fill(Scene.Object("lights").AddComponent<lights>());
		button.OnPress();
		// A frame after each press lets the toggle take effect before it is checked.
		Host.Frame(0.02f);
		Assert.True(button.light.activeSelf);
		button.OnPress();
		Host.Frame(0.02f);
		Assert.False(button.light.activeSelf);
		button.OnPress();
		Host.Frame(0.02f);
		Assert.True(button.light.activeSelf);
	}

	[Fact]
	public void Spinning_parts_turn_every_frame()
	{
		var wheel = Scene.Object("wheel").AddComponent<rotate>();
		var arm = Scene.Object("arm").AddComponent<rotationexcavator>();
		var tyre = Scene.Object("tyre").AddComponent<tyrerotate>();
		tyre.speed = 5;
		var rotor = Scene.Object("rotor").AddComponent<Hellicopter_Rotation>();
		rotor.rotate = 7;
		var tail = Scene.Object("tail rotor").AddComponent<helliCopter_Rotation2>();
		tail.rotate = 3;
		Scene.Run(1);
		Assert.InRange(wheel.transform.rotation.eulerAngles.x, 99.9f, 100.1f);
		Assert.InRange(arm.transform.rotation.eulerAngles.y, 17.9f, 18.1f);
		// The expected angles are fifty times each rate set above (5 gives 250, 7 gives 350, 3
		// gives 150), the turn over one second of frames.
		Assert.Equal(250, tyre.transform.rotation.eulerAngles.x);
		Assert.Equal(350, rotor.transform.rotation.eulerAngles.y);
		Assert.Equal(150, tail.transform.rotation.eulerAngles.x);
	}

	[Fact]
	public void The_level_banner_shows_the_levels_sprite_and_Dell_removes_it()
	{
		Application.LoadLevel(5);
		var banner = Scene.Object("banner");
		banner.AddComponent<SpriteRenderer>();
		var display = banner.AddComponent<LevelDisplay>();
		Host.Frame(0.02f);
		Assert.Equal("levels/3", banner.GetComponent<SpriteRenderer>().sprite.name);
		display.Dell();
		// The banner still exists at 0.9 seconds and is gone by 1.1, so `Dell` destroys it after
		// about one second.
		Scene.Run(0.9f);
		// A destroyed Unity object compares as false, which these asserts rely on.
		Assert.True(banner);
		Scene.Run(0.2f);
		Assert.False(banner);
	}

	[Fact]
	public void The_first_persistent_object_survives_level_loads_and_a_later_one_destroys_itself()
	{
		var first = Scene.Object("music").AddComponent<Forever>();
		Application.LoadLevel(2);
		// The second copy, made after the load, destroys itself while the first one survives.
		var second = Scene.Object("music").AddComponent<Forever>();
		Assert.True(first.gameObject);
		Assert.False(second.gameObject);
	}
}
