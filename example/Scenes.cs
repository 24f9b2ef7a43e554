// The scene data that Unity's scene files would hold, for the host: objects, names, hierarchy, public
// field values and placeholder art (blank textures, silent clips, animation clips whose lengths follow
// the frame range in their names at 30 frames a second). Every object stands 100 in front of the AR
// camera at the origin, in its view; what a tap must hit has a collider.
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Vuforia;

public static class Scenes
{
	/// <summary>
	/// The index into this array is the slot number shared by clips, sounds and the arrays built in
	/// AR; it also fixes each animal's x position.
	/// </summary>
	public static readonly string[] animals = { "denglongyu", "gongji", "songshu", "qie", "qixingpiaochong", "yezhu", "maomaochong", "guifuquan", "xiaolongxia", "eyu" };
	/// <summary>
	/// There are two clips per slot, in the same order as animals; Anim turns each trailing range
	/// into a length, so denglongyu0-50 lasts 50 / 30, about 1.67 seconds.
	/// </summary>
	static readonly string[][] clips = {
		new[] { "denglongyu0-50", "denglongyu50-380" }, new[] { "gongji0-24", "gongji24-299" }, new[] { "songshu0-36", "songshu36-200" },
		new[] { "qie0-30", "qie30-310" }, new[] { "qixingpiaochong0-30", "qixingpiaochong30-152" }, new[] { "yezhu0-32", "yezhu32-132" },
		new[] { "maomaochong0-80", "maomaochong81-446" }, new[] { "guifuqian151-294", "guifuquan1-150" }, new[] { "xiaolongxia0-130", "xiaolongxia130-520" },
		new[] { "eyu0-40", "eyu40-205" } };
	// The slots whose page script and copy play a sound on a tap.
	static readonly bool[] sounds = { true, true, false, false, true, true, false, true, true, false };

	/// <summary>
	/// Returns the builder for a level number; any other number gives null.
	/// </summary>
	public static Action Get (int level)
	{
		switch (level)
		{
		case 0: return Start;
		case 1: return AR;
		case 2: return Cards;
		case 3: return Equipment;
		default: return null;
		}
	}

	/// <summary>
	/// Every object gets z = 100 in world space, set after parenting; callers that need another
	/// place, like the AR camera, overwrite it.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 100);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The renderer gives Describe and the scripts a material to reach; the optional Collider is
	/// what Physics.Raycast tests, as a box of the object's scale.
	/// </summary>
	static GameObject Shape (string name, GameObject parent, bool active, float x, float y, bool collider = false)
	{
		GameObject go = Obj(name, parent, active, x, y);
		go.AddComponent<MeshRenderer>();
		if (collider) go.AddComponent<Collider>();
		return go;
	}

	static void Set (object target, string field, object value)
	{
		// Fields are written by name, public or not, so scripts known only through Add can be
		// filled; a field the type lacks makes GetField return null, and the SetValue call then
		// throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	static Texture2D Tex (string name) { return new Texture2D(1, 1) { name = name }; }

	/// <summary>
	/// Every sound lasts half a second.
	/// </summary>
	static AudioClip Sound (string name) { return new AudioClip(name, 0.5f); }

	static Animation Anim (GameObject go, params string[] names)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach (string clip in names)
		{
			Match range = Regex.Match(clip, @"(\d+)-(\d+)$");
			// The length in seconds is (end - start) / 30, or 1 without a range: bingkuai45-300
			// gives 255 / 30 = 8.5 and tishi gives 1; the whole clip name is the key that Play
			// looks up.
			anim.clips[clip] = range.Success ? (int.Parse(range.Groups[2].Value) - int.Parse(range.Groups[1].Value)) / 30f : 1;
		}
		return anim;
	}

	static Texture2D[] Frames (string name, int count)
	{
		Texture2D[] frames = new Texture2D[count];
		// Names run from name0 upward, so jiemian gives jiemian0 to jiemian3.
		for (int i = 0; i < count; i++) frames[i] = Tex(name + i);
		return frames;
	}

	// 0: activation, version check, help page and the animated start screen.
	static void Start ()
	{
		// Panels that the script shows later are made inactive; start_but and luobutou_ui begin
		// active.
		Loading loading = Obj("Loading").AddComponent<Loading>();
		loading.but = Obj("start_but");
		loading.load_ui = Obj("load_ui", null, false);
		loading.luobutou_ui = Obj("luobutou_ui");
		loading.activation_aready = Obj("activation_aready", null, false);
		loading.activation_noexit = Obj("activation_noexit", null, false);
		loading.activation_limt = Obj("activation_limt", null, false);
		loading.activation_success = Obj("activation_success", null, false);
		loading.network_ui = Obj("network_ui", null, false);
		loading.enter_but = Obj("enter_but", null, false);

		First_show help = Obj("First_show").AddComponent<First_show>();
		help.show = Obj("help_page");
		help.but = Obj("help_close", help.show);

		IsUpdate update = Obj("IsUpdate").AddComponent<IsUpdate>();
		update.resquet = "";
		update.Update_obj = Obj("update_dialog", null, false);
		update.yes_but = Obj("update_yes", update.Update_obj);
		update.no_but = Obj("update_no", update.Update_obj);

		jiemianAI jiemian = Obj("jiemianAI").AddComponent<jiemianAI>();
		jiemian.obj = Obj("jiemian_texture");
		jiemian.obj.AddComponent<UITexture>();
		jiemian.imgs = Frames("jiemian", 4);

		Ani ani = Obj("Ani").AddComponent<Ani>();
		ani.obj = Obj("ani_texture");
		ani.obj.AddComponent<UITexture>();
		ani.imgs = Frames("ani", 8);
	}

	// 1: the AR camera, the ten pages with their animals and in-camera copies, and the camera UI.
	static void AR ()
	{
		// The camera is moved back to the origin so that every other object, at z = 100, lies in
		// front of it; the MainCamera tag makes it Camera.main.
		GameObject camera = Obj("ARCamera");
		camera.transform.position = Vector3.zero;
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<QCARBehaviour>();

		GameObject[] targets = new GameObject[animals.Length], models = new GameObject[animals.Length], copies = new GameObject[animals.Length];
		for (int i = 0; i < animals.Length; i++)
		{
			string a = animals[i];
			// Slots are 20 apart and centred on 0: slot 0 at -90, slot 9 at 90.
			float x = (i - 4.5f) * 20;
			targets[i] = Obj(a, null, true, x, 0);
			// TrackableName equals the animal name, which the host's found and lost look up and
			// DefaultTrackableEventHandler passes to Manger.receive.
			targets[i].AddComponent<TrackableBehaviour>().TrackableName = a;
			targets[i].AddComponent<DefaultTrackableEventHandler>();
			targets[i].AddComponent<AudioSource>();
			// The model hangs under its target and starts inactive with a collider, and its tag is
			// the animal name.
			models[i] = Shape(a + "_model", targets[i], false, x, 0, true);
			models[i].tag = a;
			Anim(models[i], clips[i]);
			// The copy hangs under the camera, 40 above its model, with the same tag and clips.
			copies[i] = Shape(a + "_copy", camera, false, x, 40, true);
			copies[i].tag = a;
			Anim(copies[i], clips[i]);
			copies[i].AddComponent<AudioSource>();
			// The copy's script type is found by name, Color_Obj_Animation_ plus the animal, and
			// the page script's type is the animal name itself.
			Component copy = Add(copies[i], "Color_Obj_Animation_" + a);
			Set(copy, "obj", copies[i]);
			if (sounds[i]) Set(copy, "dj", Sound(a + "_dj"));

			Component page = Add(targets[i], a);
			Set(page, "ImageTarget", targets[i]);
			Set(page, "obj", models[i]);
			Set(page, "color_obj", copies[i]);
			GameObject cameras = Obj(a + "_cameras", targets[i], true, x, 0);
			Set(page, "cameras", cameras);
			for (int c = 1; c <= 4; c++)
			{
				// Four cubes surround the target: c = 1 at (x - 3, -3), 2 at (x + 3, -3), 3 at (x
				// - 3, 3) and 4 at (x + 3, 3), filling cube01 to cube04.
				GameObject cube = Shape(a + "_cube" + c, cameras, true, x + (c % 2 == 0 ? 3 : -3), c > 2 ? 3 : -3);
				cube.AddComponent<is_render>();
				Set(page, "cube0" + c, cube);
			}
			Set(page, "plane_red", Shape(a + "_red", targets[i], false, x, 0));
			Set(page, "plane_green", Shape(a + "_green", targets[i], false, x, 0));
			GameObject gl = Shape(a + "_page", targets[i], false, x, 0);
			gl.renderer.material = new Material(a + "_page");
			Set(page, "OpenGL", gl);
			// Only slots flagged in sounds get a DjAudio clip, matching the copy's dj above.
			if (sounds[i]) Set(page, "DjAudio", Sound(a + "_dj"));
		}
		// Slot 3, qie, also has a BingKuai child on its model and on its copy, each with its own
		// two clips.
		GameObject bingkuai = Shape("BingKuai", models[3], true, models[3].transform.position.x, 0);
		Anim(bingkuai, "bingkuai0-30", "bingkuai45-300");
		Set(targets[3].GetComponent<qie>(), "BingKuai", bingkuai);
		GameObject copyBingkuai = Shape("BingKuai_copy", copies[3], true, copies[3].transform.position.x, 40);
		Anim(copyBingkuai, "bingkuai0-30", "bingkuai45-300");
		copies[3].GetComponent<Color_Obj_Animation_qie>().BingKuai = copyBingkuai;

		// Manger, demo1 and saomiaokuang receive the same arrays, so index i means the same animal
		// in each.
		Manger manger = Obj("Manger").AddComponent<Manger>();
		manger.gameObject.AddComponent<AudioSource>();
		manger.objs = models;
		manger.imagtargets = targets;
		manger.objs_inARcamera = copies;
		manger.bj = Sound("bj");

		demo1 ui = Obj("demo1").AddComponent<demo1>();
		ui.gameObject.AddComponent<AudioSource>();
		ui.paizhao = Sound("paizhao");
		ui.pic_forward = Obj("pic_forward");
		ui.paizhao_but = Obj("paizhao_but", ui.pic_forward);
		ui.fanhui_but = Obj("fanhui_but", ui.pic_forward);
		ui.congxinshibie_but = Obj("congxinshibie_but", ui.pic_forward);
		ui.pic_sence = Obj("pic_sence");
		ui.pic = Obj("pic", ui.pic_sence).AddComponent<UITexture>();
		ui.guanbi_but = Obj("guanbi_but", ui.pic_sence);
		ui.fenxiang_but = Obj("fenxiang_but", ui.pic_sence);
		ui.audio_pic = Obj("shutter").AddComponent<AudioSource>();
		ui.audio_pic.clip = Sound("shutter");
		// picshot and the objects below stand at x = 0, going down from y = -20 in steps of 20,
		// away from the animals at y 0 and the copies at y 40.
		ui.picshot = Shape("picshot", null, true, 0, -20);
		ui.picshot.renderer.material.mainTexture = Tex("picshot");
		ui.imagetarger = targets;
		ui.color_OBJ = copies;
		ui.obj = models;

		saomiaokuang frame = Obj("saomiaokuang").AddComponent<saomiaokuang>();
		frame.obj = models;
		frame.color_obj = copies;
		frame.kuang = Obj("kuang");

		GameObject turned = Shape("touch_model", null, true, 0, -40);
		// These scripts get their object through a field named collider, written by Set.
		Set(Obj("Touch_model").AddComponent<Touch_model>(), "collider", turned);
		GameObject piaochong = Shape("piaochong_model", null, true, 0, -60);
		piaochong.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		Set(Obj("rotate_piaochong").AddComponent<rotate_piaochong>(), "collider", piaochong);

		GameObject wireframe = Obj("wireframe", null, true, 0, -80);
		// The wireframe has its own trackable name, separate from the ten pages.
		wireframe.AddComponent<TrackableBehaviour>().TrackableName = "wireframe";
		wireframe.AddComponent<WireframeTrackableEventHandler>();
		Shape("wireframe_model", wireframe, true, 0, -80, true).AddComponent<WireframeBehaviour>();

		Shape("mask", null, true, 0, -100).AddComponent<MaskOutBehaviour>().maskMaterial = new Material("mask");
		GameObject turnOff = Shape("turnoff", null, true, 0, -120);
		turnOff.AddComponent<MeshFilter>();
		turnOff.AddComponent<TurnOffBehaviour>();
		GameObject word = Shape("word", null, true, 0, -140);
		Obj("Text", word);
		word.AddComponent<TurnOffWordBehaviour>();
	}

	// 2: the card menu, whose scene data has is_activate on.
	static void Cards ()
	{
		EasyCodeScanner1 menu = Obj("EasyCodeScanner1").AddComponent<EasyCodeScanner1>();
		menu.is_activate = true;
		menu.wel_ui = Obj("wel_ui");
		menu.help_but = Obj("help_but", menu.wel_ui);
		menu.doublecard_bud = Obj("doublecard_bud", menu.wel_ui);
		menu.singlecard_but = Obj("singlecard_but", menu.wel_ui);
		menu.freecard_but = Obj("freecard_but", menu.wel_ui);
		menu.quit_but = Obj("quit_but", menu.wel_ui);
		menu.help_ui = Obj("help_ui", null, false);
		menu.close_but = Obj("close_but", menu.help_ui);
		menu.openurl = Obj("openurl", menu.help_ui);
		menu.Enter_but = Obj("Enter_but", null, false);
		menu.load_ui = Obj("load_ui", null, false);
		menu.wait_load = Obj("wait_load", null, false);
		menu.activation_aready = Obj("activation_aready", null, false);
		menu.activation_noexit = Obj("activation_noexit", null, false);
		menu.activation_limt = Obj("activation_limt", null, false);
		menu.activation_success = Obj("activation_success", null, false);
		menu.network_ui = Obj("network_ui", null, false);
		menu.text_ani = Obj("text_ani", null, false);
		// The tishi clip has no frame range, so it lasts 1 second.
		Anim(menu.text_ani, "tishi");
		menu.text = Obj("tishi_text", menu.text_ani).AddComponent<UILabel>();
	}

	// 3: NGUI's equipment example.
	static void Equipment ()
	{
		// There are three item kinds, one per slot, with ids 1 to 3.
		InvDatabase db = Obj("database").AddComponent<InvDatabase>();
		db.items.Add(new InvBaseItem { id16 = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon });
		db.items.Add(new InvBaseItem { id16 = 2, name = "Shield", slot = InvBaseItem.Slot.Shield });
		db.items.Add(new InvBaseItem { id16 = 3, name = "Helmet", slot = InvBaseItem.Slot.Head });
		GameObject character = Obj("character");
		InvEquipment equipment = character.AddComponent<InvEquipment>();
		// Id 99 matches no item in the database, so InvDatabase.FindByID gives null for it.
		character.AddComponent<EquipItems>().itemIDs = new[] { 1, 2, 99 };
		Obj("random_item").AddComponent<EquipRandomItem>().equipment = equipment;
		foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head })
		{
			// Objects are named after the slot, such as Weapon_slot.
			UIEquipmentSlot ui = Obj(slot + "_slot").AddComponent<UIEquipmentSlot>();
			ui.equipment = equipment;
			ui.slot = slot;
		}
	}

	static Component Add (GameObject go, string type)
	{
		// The type is looked up by name in the assembly holding Manger, and AddComponent is made
		// generic for it; a name with no such type passes null to MakeGenericMethod, which throws.
		MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(typeof(Manger).Assembly.GetType(type));
		return (Component)add.Invoke(go, null);
	}
}
