using System.IO;
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;
using Xunit;

public class ARSceneTests
{
	/// <summary>
	/// The tap clip of each animal, in the same order as Scenes.animals; the loops index both
	/// arrays with the same i, so the two must stay aligned.
	/// </summary>
	static readonly string[] taps = { "denglongyu50-380", "gongji24-299", "songshu36-200", "qie30-310", "qixingpiaochong30-152", "yezhu32-132", "maomaochong81-446", "guifuquan1-150", "xiaolongxia130-520", "eyu40-205" };

	/// <summary>
	/// Counts literal occurrences of text in the output log; Escape keeps characters such as '.'
	/// from acting as regex syntax.
	/// </summary>
	static int Count (string text) { return Regex.Matches(App.Out, Regex.Escape(text)).Count; }

	[Fact]
	public void each_page_shows_green_captures_the_screen_onto_its_page_and_swaps_in_its_animal()
	{
		App.Start(1);
		foreach (string a in Scenes.animals)
		{
			// The green frame must show within half a second; the further 1.5 s lets the capture
			// and the swap to the model finish before the page is inspected.
			App.Do("found " + a, "wait 0.5");
			Assert.True(App.Shown(a + "_green"), a);
			App.Do("wait 1.5");
			Material page = App.Get(a + "_page").renderer.material;
			Assert.StartsWith("screen 1280x720", page.mainTexture.name);
			// A non-zero [3,2] element shows that a projection matrix was written to the page
			// material rather than left unset.
			Assert.NotEqual(0, page.GetMatrix("_MATRIX_MVP")[3, 2]);
			Assert.True(App.Shown(a + "_page") && App.Shown(a + "_model"), a);
			Assert.False(App.Shown(a + "_cameras") || App.Shown(a + "_green"), a);
			Texture first = page.mainTexture;
			App.Do("click congxinshibie_but", "wait 2");
			// Unity's == reports a destroyed texture as null, so re-recognise must destroy the
			// captured texture while the model stays shown.
			Assert.True(first == null && App.Shown(a + "_model"), a);
		}
	}

	[Fact]
	public void a_corner_out_of_view_shows_red_once_and_the_capture_waits_for_it()
	{
		App.Start(1);
		// Hiding one corner cube before the target is found holds the capture back until the cube
		// is in view again.
		App.Do("view songshu_cube3 off", "wait 0.1", "found songshu", "wait 2");
		Assert.True(App.Shown("songshu_red"));
		Assert.False(App.Shown("songshu_green") || App.Shown("songshu_model"));
		// Exactly one log line: the red state is announced once, although the corner stays out of
		// view for two seconds.
		Assert.Equal(1, Count("songshu_red shown"));
		App.Do("view songshu_cube3 on", "wait 2");
		Assert.False(App.Shown("songshu_red"));
		Assert.True(App.Shown("songshu_model"));
	}

	[Fact]
	public void lost_before_the_animal_shows_resets_the_page()
	{
		App.Start(1);
		// Losing the target at 0.5 s, before the model appears, must leave no model, frame or copy
		// and bring back the camera view.
		App.Do("found yezhu", "wait 0.5", "lost yezhu", "wait 2");
		Assert.False(App.Shown("yezhu_model") || App.Shown("yezhu_green") || App.Shown("yezhu_copy"));
		Assert.True(App.Shown("yezhu_cameras"));
		App.Do("found yezhu", "wait 2");
		Assert.True(App.Shown("yezhu_model"));
	}

	[Fact]
	public void the_animal_loops_idle_and_a_tap_plays_its_clip_and_sound_once_until_the_clip_ends()
	{
		App.Start(1);
		App.Do("found gongji", "wait 2");
		GameObject model = App.Get("gongji_model");
		Assert.Equal("gongji0-24", model.animation.current);
		// The second tap comes one second later, while the clip still plays, so the clip and its
		// sound must start only once.
		App.Do("tap gongji_model", "wait 1", "tap gongji_model");
		Assert.Equal("gongji24-299", model.animation.current);
		// The tag is Player while the tap clip plays; it reverts to the animal name when idle, and
		// this acts as the latch.
		Assert.Equal("Player", model.tag);
		Assert.Equal(1, Count("gongji sounds gongji_dj"));
		// Nine seconds outlasts the tap clip, so idle and the original tag must be back.
		App.Do("wait 9");
		Assert.Equal("gongji0-24", model.animation.current);
		Assert.Equal("gongji", model.tag);
		App.Get("gongji").GetComponent<gongji>().again();
		Assert.False(model.activeSelf);
		Assert.True(App.Shown("gongji_cameras"));
	}

	[Fact]
	public void only_a_tap_on_the_animal_plays_its_clip()
	{
		App.Start(1);
		for (int i = 0; i < Scenes.animals.Length; i++)
		{
			string a = Scenes.animals[i];
			// A bare tap hits nothing, so the model keeps playing something other than its tap
			// clip.
			App.Do("found " + a, "wait 2", "tap");
			Animation model = App.Get(a + "_model").animation;
			Assert.True(model.isPlaying && model.current != taps[i], a);
			App.Do("tap " + a + "_model");
			Assert.Equal(taps[i], model.current);
		}
	}

	[Fact]
	public void Manger_selects_by_name_plays_bj_keeps_a_lost_animal_as_its_copy_and_resets_the_others()
	{
		App.Start(1);
		// Once eyu has shown, losing it leaves its copy; finding another animal must then clear
		// both eyu's model and its copy.
		App.Do("found eyu", "wait 2", "lost eyu", "wait 0.1");
		Assert.True(App.Shown("eyu_copy"));
		App.Do("found songshu", "wait 2");
		Assert.False(App.Shown("eyu_model") || App.Shown("eyu_copy"));
		// A tap on empty space plays bj through Manger.
		App.Do("tap");
		Assert.Contains("Manger sounds bj", App.Out);
		// The lost animal's model stays active and shows as its copy until the same target is
		// found again.
		App.Do("lost songshu", "wait 0.2");
		Assert.True(App.Get("songshu_model").activeSelf);
		Assert.True(App.Shown("songshu_copy"));
		App.Do("found songshu", "wait 0.1");
		Assert.False(App.Shown("songshu_copy"));
	}

	[Fact]
	public void each_copy_loops_idle_and_reacts_to_a_tap()
	{
		App.Start(1);
		for (int i = 0; i < Scenes.animals.Length; i++)
		{
			string a = Scenes.animals[i];
			App.Do("found " + a, "wait 2", "lost " + a, "wait 0.2");
			Animation copy = App.Get(a + "_copy").animation;
			App.Do("tap");
			Assert.True(copy.isPlaying && copy.current != taps[i], a);
			App.Do("tap " + a + "_copy");
			Assert.Equal(taps[i], copy.current);
		}
	}

	[Fact]
	public void a_copy_whose_tag_latches_ignores_a_second_tap()
	{
		App.Start(1);
		// The second tap comes one second in, while the latched tag still blocks it, so the sound
		// is logged once.
		App.Do("found xiaolongxia", "wait 2", "lost xiaolongxia", "wait 0.2", "tap xiaolongxia_copy", "wait 1", "tap xiaolongxia_copy");
		Assert.Equal(1, Count("xiaolongxia_copy sounds xiaolongxia_dj"));
	}

	[Fact]
	public void the_scan_frame_hides_while_an_animal_or_copy_shows()
	{
		App.Start(1);
		Assert.True(App.Shown("kuang"));
		App.Do("found qie", "wait 2");
		Assert.False(App.Shown("kuang"));
		App.Do("lost qie", "wait 0.2");
		// The frame stays hidden while the copy shows and returns only on re-recognise.
		Assert.False(App.Shown("kuang"));
		App.Do("click congxinshibie_but");
		Assert.True(App.Shown("kuang"));
	}

	[Fact]
	public void the_photo_sounds_the_shutter_is_saved_to_the_album_and_previewed_after_a_second()
	{
		App.Start(1);
		App.Do("click paizhao_but");
		Assert.Contains("demo1 sounds paizhao", App.Out);
		Assert.Contains("shutter sounds shutter", App.Out);
		Assert.False(App.Shown("pic_forward"));
		App.Do("wait 0.5");
		demo1 ui = App.Get("demo1").GetComponent<demo1>();
		Assert.Equal(137, File.ReadAllBytes(ui.path_android)[0]);
		Assert.StartsWith(Application.persistentDataPath, ui.path_android);
		Assert.False(App.Shown("pic_sence"));
		App.Do("wait 0.6");
		Assert.True(App.Shown("pic_sence"));
		Assert.Equal("picshot", ui.pic.mainTexture.name);
		App.Do("click guanbi_but");
		Assert.False(App.Shown("pic_sence"));
		Assert.True(App.Shown("pic_forward"));
	}

	[Fact]
	public void the_share_menu_gets_the_saved_image_path_and_the_result_is_printed()
	{
		App.Start(1);
		App.Do("click paizhao_but", "wait 1.2", "click fenxiang_but");
		string result = App.Out.Substring(App.Out.IndexOf("share result :")).Split('\n')[1];
		Assert.Equal(App.Get("demo1").GetComponent<demo1>().path_android, (string)JsonMapper.ToObject(result)["image"]);
		Assert.True(App.Shown("pic_forward"));
		Assert.False(App.Shown("pic_sence"));
	}

	[Fact]
	public void re_recognise_resets_every_slot_and_back_reloads_scene_0()
	{
		App.Start(1);
		App.Do("found gongji", "wait 2", "tap gongji_model", "lost gongji", "wait 0.2");
		Assert.True(App.Get("gongji").audio.isPlaying);
		App.Do("click congxinshibie_but");
		Assert.False(App.Get("gongji").audio.isPlaying);
		Assert.False(App.Shown("gongji_model") || App.Shown("gongji_copy"));
		Assert.True(App.Shown("gongji_cameras"));
		App.Do("click fanhui_but");
		Assert.Contains("scene 0 loaded", App.Out);
		Assert.True(App.Shown("start_but"));
	}

	[Fact]
	public void escape_closes_the_share_menu_and_a_first_touch_sets_continuous_autofocus()
	{
		App.Start(1);
		App.Do("click paizhao_but", "wait 1.2", "click fenxiang_but", "key Escape");
		Assert.Contains("share menu closed", App.Out);
		App.Do("tap");
		Assert.Contains("camera focus FOCUS_MODE_CONTINUOUSAUTO", App.Out);
	}

	[Fact]
	public void a_swipe_turns_the_models_and_a_pinch_scales_one()
	{
		App.Start(1);
		App.Do("swipe 300 200");
		Assert.Equal(2, App.Get("touch_model").transform.eulerAngles.y);
		Assert.Equal(2, App.Get("piaochong_model").transform.eulerAngles.z);
		App.Do("swipe 200 300");
		Assert.Equal(0, App.Get("touch_model").transform.eulerAngles.y);
		App.Do("pinch 100 300");
		Assert.Equal(0.5f, App.Get("piaochong_model").transform.localScale.x, 3);
	}
}
