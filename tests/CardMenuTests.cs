using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class CardMenuTests
{
	[Fact]
	public void help_opens_and_closes_the_link_opens_its_url_and_quit_quits()
	{
		App.Start(2);
		App.Do("click help_but");
		Assert.True(App.Shown("help_ui"));
		Assert.False(App.Shown("wel_ui"));
		App.Do("click openurl", "click close_but");
		Assert.Contains("open URL http://ar-portal.example/ar/two.jsp", App.Out);
		Assert.False(App.Shown("help_ui"));
		Assert.True(App.Shown("wel_ui"));
		App.Do("click quit_but");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void a_card_code_is_posted_refused_and_the_next_scan_rearmed()
	{
		App.Start(2);
		// The wait indicator is still up 0.5 s after the scan and gone 1.5 s later, so the refusal
		// arrives between the two checks.
		App.Do("net wifi", "click singlecard_but", "scan 1", "wait 0.5");
		Assert.True(App.Shown("wait_load"));
		App.Do("wait 1.5");
		Assert.False(App.Shown("wait_load"));
		Assert.True(App.Shown("activation_noexit"));
		Assert.Equal(1, PlayerPrefs.GetInt("B_i"));
		App.Do("click Enter_but");
		Assert.False(App.Shown("activation_noexit") || App.Shown("Enter_but"));
		App.Do("click doublecard_bud", "scan 2", "wait 2");
		Assert.True(App.Shown("activation_noexit"));
	}

	[Fact]
	public void the_card_code_is_posted_with_its_type_and_a_limit_reply_shows_its_panel()
	{
		// A private server on its own port that returns the limit reply to every request; posted
		// collects each request as path, space, body.
		var posted = App.Answering("http://127.0.0.1:18484", "该验证码已到达验证上限");
		App.Start(2, null, "http://127.0.0.1:18484");
		App.Do("net carrier", "click doublecard_bud", "scan 9", "wait 2");
		Assert.True(App.Shown("activation_limt"));
		Assert.Equal(1, PlayerPrefs.GetInt("B_i"));
		Assert.StartsWith("/ArServer/user/arCheck ", posted[0]);
		Assert.Contains("\"type\":\"B_android\"", posted[0]);
	}

	[Fact]
	public void without_network_the_network_panel_shows()
	{
		App.Start(2);
		App.Do("click singlecard_but");
		Assert.True(App.Shown("network_ui"));
		Assert.DoesNotContain("scanner open", App.Out);
	}

	[Fact]
	public void the_free_card_loads_level_7_once_the_progress_count_reaches_100()
	{
		App.Start(2);
		App.Do("click freecard_but");
		Assert.True(App.Shown("load_ui"));
		App.Do("wait 3");
		Assert.DoesNotContain("level 7 asked for", App.Out);
		App.Do("wait 0.5");
		Assert.Contains("level 7 asked for", App.Out);
	}

	[Fact]
	public void escape_shows_the_fading_tip_and_again_in_a_later_second_quits()
	{
		App.Start(2);
		while (DateTime.Now.Second == 59 || DateTime.Now.Millisecond > 700) Thread.Sleep(20);
		App.Do("key Escape", "wait 0.2");
		Assert.True(App.Shown("text_ani"));
		Assert.True(App.Get("tishi_text").GetComponent<UILabel>().gradientTop.a < 1);
		Assert.False(Engine.quit);
		int second = DateTime.Now.Second;
		while (DateTime.Now.Second == second) Thread.Sleep(20);
		App.Do("key Escape");
		Assert.True(Engine.quit);
	}
}
