using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartSceneTests
{
	[Fact]
	public void a_scanned_code_is_refused_by_the_server_stand_in()
	{
		App.Start(0);
		App.Do("net wifi", "click start_but", "scan 12345", "wait 2");
		Assert.Contains("scanner open", App.Out);
		Assert.True(App.Shown("activation_noexit"));
		Assert.True(App.Shown("enter_but"));
		Assert.False(App.Shown("activation_success") || App.Shown("activation_aready"));
		Assert.Equal(1, PlayerPrefs.GetInt("dx_color"));
	}

	[Fact]
	public void a_limit_reply_shows_its_panel_and_rearms_the_scan_with_the_code_and_device_posted()
	{
		List<string> posted = App.Answering("http://127.0.0.1:18483", "该验证码已到达验证上限");
		App.Start(0, null, "http://127.0.0.1:18483");
		App.Do("net carrier", "click start_but", "scan 111", "wait 2");
		Assert.True(App.Shown("activation_limt"));
		Assert.Equal(1, PlayerPrefs.GetInt("dx_color"));
		App.Do("click enter_but", "click start_but", "scan 222", "wait 2");
		// Only check posts are kept, and any other request the server received is dropped; the
		// second post must carry code 222, which shows the scan was rearmed after enter.
		posted = posted.FindAll(p => p.StartsWith("/ArServer/user/arCheckOfColour "));
		Assert.Equal(2, posted.Count);
		Assert.Contains("\"code\":\"222\"", posted[1]);
		Assert.Contains("\"imei\":\"" + SystemInfo.deviceUniqueIdentifier + "\"", posted[1]);
	}

	[Fact]
	public void without_network_the_network_panel_shows_and_no_scanner()
	{
		App.Start(0);
		App.Do("click start_but");
		Assert.True(App.Shown("network_ui"));
		Assert.True(App.Shown("enter_but"));
		Assert.DoesNotContain("scanner open", App.Out);
	}

	[Fact]
	public void a_server_that_does_not_answer_leaves_the_panels_shut_and_the_loop_running()
	{
		// App starts no server at Silent, so the post never gets an answer.
		App.Start(0, null, App.Silent);
		App.Do("net wifi", "click start_but", "scan 12345", "wait 2");
		int frame = Time.frameCount;
		App.Do("wait 1");
		// Frames advance at 30 per simulated second, so one more second of waiting adds exactly 30
		// frames; this shows the update loop kept running after the logged exception.
		Assert.Equal(frame + 30, Time.frameCount);
		Assert.Contains("NullReferenceException", App.Out);
		Assert.False(App.Shown("activation_noexit") || App.Shown("enter_but"));
	}

	[Fact]
	public void enter_closes_every_panel_and_a_refused_start_does_not_load()
	{
		App.Start(0);
		App.Do("net wifi", "click start_but", "scan 1", "wait 2", "click enter_but");
		foreach (string panel in new[] { "activation_aready", "activation_noexit", "activation_limt", "activation_success", "network_ui", "enter_but" })
			Assert.False(App.Shown(panel), panel);
		App.Do("click start_but", "wait 4");
		Assert.False(App.Shown("load_ui"));
		Assert.DoesNotContain("scene 1 loaded", App.Out);
	}

	[Fact]
	public void the_help_page_shows_until_closed_and_stays_closed_on_the_next_start()
	{
		App.Start(0);
		App.Do("wait 0.5");
		Assert.True(App.Shown("help_page"));
		App.Do("click help_close");
		Assert.Contains("open URL http://www.pelveto.com/ar/auditofcolour.jsp", App.Out);
		Assert.False(App.Shown("help_page"));
		// Restarting on the same data folder stands for a second launch, so whatever closing the
		// page stored must keep it hidden.
		App.Start(0, Application.persistentDataPath);
		App.Do("wait 0.1");
		Assert.False(App.Shown("help_page"));
	}

	[Fact]
	public void an_older_version_shows_the_update_dialog_whose_buttons_open_the_url_and_hide_it()
	{
		App.Start(0);
		App.Do("wait 1.5");
		Assert.True(App.Shown("update_dialog"));
		App.Do("click update_yes");
		Assert.Contains("open URL http://127.0.0.1:8081/colour.apk", App.Out);
		App.Do("click update_no", "wait 0.5");
		Assert.False(App.Shown("update_dialog"));
	}

	[Fact]
	public void the_newest_version_logs_no_new_version()
	{
		// OldVersion is started with version 1, so no dialog opens and only the log line appears.
		App.Start(0, null, App.OldVersion);
		App.Do("wait 1.5");
		Assert.Contains("未更新", App.Out);
		Assert.False(App.Shown("update_dialog"));
	}

	[Fact]
	public void the_start_screen_textures_cycle_eight_and_four_times_a_second()
	{
		App.Start(0);
		App.Do("wait 0.3");
		// The frame index is the whole part of time × rate, modulo the frame count. At t = 0.3 s
		// that gives ani2 (2.4 → 2) and jiemian1 (1.2 → 1).
		Assert.Equal("ani" + (int)(Time.time * 8) % 8, App.Get("ani_texture").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("jiemian" + (int)(Time.time * 4) % 4, App.Get("jiemian_texture").GetComponent<UITexture>().mainTexture.name);
		App.Do("wait 0.5");
		Assert.Equal("ani" + (int)(Time.time * 8) % 8, App.Get("ani_texture").GetComponent<UITexture>().mainTexture.name);
	}
}
