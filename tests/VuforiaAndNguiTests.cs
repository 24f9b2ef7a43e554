/*
 * Checks scene 1's AR camera setup and its target handlers, and scene 3's inventory example. Each
 * test launches its scene through App, then inspects components, equipment slots, materials and
 * console lines. The trackable cases drive found and lost events with action lines.
 */
using UnityEngine;
using Vuforia;
using Xunit;

public class VuforiaAndNguiTests
{
	[Theory]
	[InlineData(RuntimePlatform.Android, typeof(AndroidUnityPlayer))]
	[InlineData(RuntimePlatform.IPhonePlayer, typeof(IOSUnityPlayer))]
	[InlineData(RuntimePlatform.LinuxPlayer, typeof(NullUnityPlayer))]
	public void QCARBehaviour_picks_the_platform_player_and_the_factory_is_set(RuntimePlatform platform, System.Type player)
	{
		// The platform must be set before Start, because the player type is picked during startup.
		// It is put back to Android right after, so later tests run as Android.
		Application.platform = platform;
		// Cleared so the last assertion proves this launch set the factory, not an earlier test.
		BehaviourComponentFactory.Instance = null;
		App.Start(1);
		Application.platform = RuntimePlatform.Android;
		GameObject camera = App.Get("ARCamera");
		Assert.IsType(player, camera.GetComponent<QCARBehaviour>().unityPlayer);
		Assert.NotNull(camera.GetComponent<ComponentFactoryStarterBehaviour>());
		Assert.IsType<VuforiaBehaviourComponentFactory>(BehaviourComponentFactory.Instance);
	}

	[Fact]
	public void the_handlers_show_and_hide_what_is_under_their_target()
	{
		App.Start(1);
		// Losing both targets first makes the found checks show a change. Lost turns off the
		// renderer and collider, plus the wireframe behaviour or the handler's imesh flag.
		App.Do("lost wireframe", "lost denglongyu");
		GameObject wire = App.Get("wireframe_model"), model = App.Get("denglongyu_model");
		Assert.False(wire.renderer.enabled || wire.GetComponent<Collider>().enabled || wire.GetComponent<WireframeBehaviour>().enabled);
		Assert.False(model.renderer.enabled || model.GetComponent<Collider>().enabled || App.Get("denglongyu").GetComponent<DefaultTrackableEventHandler>().imesh);
		App.Do("found wireframe", "found denglongyu");
		Assert.True(wire.renderer.enabled && wire.GetComponent<Collider>().enabled && wire.GetComponent<WireframeBehaviour>().enabled);
		Assert.True(model.renderer.enabled && model.GetComponent<Collider>().enabled && App.Get("denglongyu").GetComponent<DefaultTrackableEventHandler>().imesh);
		// Found also turns on the renderer of denglongyu_cube1.
		Assert.True(App.Get("denglongyu_cube1").renderer.enabled);
	}

	[Fact]
	public void with_the_tracker_on_the_mask_is_put_on_and_the_meshes_and_text_removed()
	{
		App.Start(1);
		Assert.Equal("mask", App.Get("mask").renderer.sharedMaterial.name);
		Assert.Null(App.Get("turnoff").GetComponent<MeshRenderer>());
		Assert.Null(App.Get("turnoff").GetComponent<MeshFilter>());
		Assert.Null(App.Get("word").GetComponent<MeshRenderer>());
		Assert.Null(App.Get("word").transform.FindChild("Text"));
	}

	[Fact]
	public void EquipItems_equips_the_listed_items_warns_of_an_unknown_id_and_removes_itself()
	{
		App.Start(3);
		GameObject character = App.Get("character");
		InvGameItem sword = character.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon);
		Assert.Equal("Sword", sword.baseItem.name);
		// The level stays inside the base item's own bounds, and the quality casts to 0 through
		// 11.
		Assert.InRange(sword.itemLevel, sword.baseItem.minItemLevel, sword.baseItem.maxItemLevel);
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.Equal("Shield", character.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Shield).baseItem.name);
		// ID 99 is listed but unknown; it only logs a warning, and the component still removes
		// itself afterwards.
		Assert.Contains("Can't resolve the item ID of 99", App.Out);
		Assert.Null(character.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItem_equips_a_random_item_of_the_first_database_on_click()
	{
		App.Start(3);
		InvEquipment equipment = App.Get("character").GetComponent<InvEquipment>();
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head };
		// Clearing the three slots first means the count below sees only what the click equipped.
		// That must be exactly one item, taken from the first database.
		foreach (InvBaseItem.Slot slot in slots) equipment.Replace(slot, null);
		App.Do("click random_item");
		int equipped = 0;
		foreach (InvBaseItem.Slot slot in slots)
			if (equipment.GetItem(slot) != null)
			{
				equipped++;
				Assert.Contains(equipment.GetItem(slot).baseItem, InvDatabase.list[0].items);
			}
		Assert.Equal(1, equipped);
	}

	[Fact]
	public void a_slot_shows_its_item_and_a_click_swaps_it_with_the_held_item()
	{
		App.Start(3);
		App.Do("wait 0.1");
		InvEquipment equipment = App.Get("character").GetComponent<InvEquipment>();
		InvGameItem sword = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Contains("Weapon_slot shows " + sword.name, App.Out);
		// The first click lifts the sword into the held item and leaves the slot empty. The second
		// click swaps it back, and Assert.Same checks that the very same instance returns.
		App.Do("click Weapon_slot");
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Contains("Weapon_slot shows nothing", App.Out);
		App.Do("click Weapon_slot");
		Assert.Same(sword, equipment.GetItem(InvBaseItem.Slot.Weapon));
	}
}
