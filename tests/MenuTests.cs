/*
 * Tests the menus through click commands and Host.Level. It covers gold paid for time away and its
 * blocking popup, the scene each button leads to, the first-run story, blocked buttons, the sound
 * switch, the help window, the costume room and some event-driven panels. k_startDateTime holds
 * DateTime ticks as a string; Ago produces that string, and quitting writes it.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Returns the ticks of the moment that many seconds ago, as the string k_startDateTime holds.
	/// </summary>
	static string Ago(double seconds)
	{
		return DateTime.Now.AddSeconds(-seconds).Ticks.ToString();
	}

	[Fact]
	public void GoldEarnedAwayIsPaidInAPopupThatBlocksTheMenuUntilClosed()
	{
		using (Game game = new Game(Game.Saved(new { main_tuto = 100, k_startDateTime = Ago(600) })))
		{
			game.Run("scene main");
			Assert.True(Game.Shown("au_p"));
			// Ten minutes away pays 120 gold, which the popup shows and which is saved at once.
			Assert.Equal("120", Game.Text("au_point"));
			Assert.Equal(120, Game.Pref("gold_t"));
			// All these clicks land while the popup is up, so a second later the level is still
			// main.
			game.Run("click shop_b", "click ranking", "click retun_t", "wait 1");
			Assert.Equal("main", Host.Level);
			game.Run("click ok_poi");
			Assert.False(Game.Shown("au_p"));
			game.Run("click shop_b", "wait 1");
			Assert.Equal("shop_main", Host.Level);
			game.Run("click retun", "wait 0.5");
			Assert.Equal("main", Host.Level);
			Assert.False(Game.Shown("au_p"));
			// Coming back from the shop neither reopens the popup nor pays again.
			Assert.Equal(120, Game.Pref("gold_t"));
		}
	}

	[Theory]
	[InlineData(-1, 0)]
	[InlineData(5, 0)]
	[InlineData(5 * 3600, 3000)]
	public void AwayGoldNeedsARecordedTimeAndTenSecondsAndStopsAtFourHours(int away, int paid)
	{
		// -1 leaves the time key unwritten, 5 s is under the ten-second minimum, and five hours
		// away is paid the capped 3000.
		using (Game game = new Game(away < 0 ? Game.Saved(new { main_tuto = 100 }) : Game.Saved(new { main_tuto = 100, k_startDateTime = Ago(away) })))
		{
			game.Run("scene main");
			Assert.Equal(paid, game.Score.gold_t);
			Assert.Equal(paid > 0, Game.Shown("au_p"));
		}
	}

	[Fact]
	public void QuittingRecordsTheTime()
	{
		using (Game game = new Game())
		{
			game.Run("quit");
			long ticks = long.Parse(PlayerPrefs.GetString("k_startDateTime"));
			// The saved time must fall between one minute ago and now.
			Assert.InRange(DateTime.Now.Ticks - ticks, 0, TimeSpan.TicksPerMinute);
		}
	}

	[Fact]
	public void TheMenuButtonsGoWhereTheyName()
	{
		using (Game game = new Game(Game.Home(new { saisyo = 1 })))
		{
			game.Run("click start", "wait 0.1");
			Assert.Equal("main", Host.Level);
			Assert.Equal("main", PlayerPrefs.GetString("LoadingSceneName"));
			// The move to the shop is delayed: right after the click the level is still main, and
			// it changes within 0.5 s.
			game.Run("click shop_b");
			Assert.Equal("main", Host.Level);
			game.Run("wait 0.5");
			Assert.Equal("shop_main", Host.Level);
			game.Run("click youhei", "wait 0.5");
			Assert.Equal("shop2", Host.Level);
			game.Run("scene shop_main", "click sp_waza", "wait 0.5");
			Assert.Equal("shop1", Host.Level);
			game.Run("click retun", "wait 0.1", "click help_b", "wait 0.5");
			Assert.Equal("help", Host.Level);
			game.Run("click retun", "wait 0.1", "click cos", "wait 0.5");
			Assert.Equal("cos", Host.Level);
			game.Run("click retun", "wait 0.1", "click n_ball_b", "wait 0.1");
			Assert.Equal("n_ball", Host.Level);
			Assert.Equal("n_ball", PlayerPrefs.GetString("LoadingSceneName"));
			game.Run("scene main", "click retun_t", "wait 0.5");
			Assert.Equal("start", Host.Level);
			// The outside link and the two ad buttons only print lines; p_games also sets
			// tap_action, the flag a later resume clears.
			Assert.Contains("[url] http://studio.example", game.Run("click mirinix"));
			Assert.Contains("[ad] interstitial shown", game.Run("click o_games"));
			Assert.Contains("[ad] placement shown", game.Run("click p_games"));
			Assert.True(game.Score.tap_action);
		}
	}

	[Fact]
	public void TheFirstStartTellsTheStoryInTheSystemLanguage()
	{
		using (Game game = new Game())
		{
			Assert.Contains("[novel] tall/scene0e", game.Run("click start"));
			// In Japanese the story name has no e suffix; carriage returns are stripped so the
			// newline check also holds where lines end in CR LF.
			Assert.Contains("[novel] tall/scene0\n", game.Run("lang ja", "click start").Replace("\r", ""));
			Assert.Equal("start", Host.Level);
		}
	}

	[Fact]
	public void ButtonsDoNothingWhileANameIsBeingEnteredOrThePopupIsUp()
	{
		using (Game game = new Game(Game.Saved(new { saisyo = 1 })))
		{
			game.Score.n_f = 1;
			// While n_f is 1, the clicks print nothing and change no scene; rock_b then blocks
			// start in the same way.
			Assert.Equal("", game.Run("click start", "click mirinix", "wait 0.5"));
			Assert.Equal("start", Host.Level);
			game.Score.n_f = 0;
			game.Score.rock_b = true;
			game.Run("click start", "wait 0.5");
			Assert.Equal("start", Host.Level);
		}
	}

	[Fact]
	public void TheSoundSwitchTogglesTheVolumeAndItsIcons()
	{
		using (Game game = new Game())
		{
			game.Run("click sound_h");
			// sound_sw 1 means muted: the volume is 0 and the off icon shows.
			Assert.Equal(1, Game.Pref("sound_sw"));
			Assert.Equal(0, AudioListener.volume);
			Assert.True(Game.Shown("sound_off"));
			Assert.False(Game.Shown("sound_on"));
			game.Run("click sound_h");
			Assert.Equal(0, Game.Pref("sound_sw"));
			Assert.Equal(1, AudioListener.volume);
			Assert.True(Game.Shown("sound_on"));
		}
	}

	[Fact]
	public void HelpOpensAWindowInPlaceOfTheButtonsAndStartsTheHelpStory()
	{
		using (Game game = new Game(Game.Home()))
		{
			game.Run("scene main", "click help_b", "wait 0.5");
			Assert.Equal("help", Host.Level);
			game.Run("click b1");
			Assert.True(Game.Shown("wind1"));
			Assert.False(Game.Shown("b3"));
			game.Run("click close1");
			Assert.False(Game.Shown("wind1"));
			Assert.True(Game.Shown("b3"));
			Assert.Contains("[novel] tall/scene2e", game.Run("click hel0"));
		}
	}

	[Fact]
	public void TheCostumeRoomShowsTheGrannyUntilSheIsSwapped()
	{
		using (Game game = new Game())
		{
			game.Run("scene cos");
			Assert.True(Game.Shown("ba01(Clone)"));
			game.Run("event chara_hyouji sasikae");
			Assert.False(Game.Shown("ba01(Clone)"));
		}
	}

	[Fact]
	public void TheEditorWiredPanelsAndFingerAreaAct()
	{
		using (Game game = new Game())
		{
			// souji_s shows souji and hides both nawa and main_sound; huki then shows main_sound
			// without bringing back nawa.
			game.Run("scene main", "event sound_m souji_s");
			Assert.True(Game.Shown("souji"));
			Assert.False(Game.Shown("nawa"));
			Assert.False(Game.Shown("main_sound"));
			game.Run("event sound_m huki");
			Assert.True(Game.Shown("main_sound"));
			Assert.False(Game.Shown("nawa"));
			game.Run("event fin_hani Test_OnPress");
			Assert.True(Game.Get<fin_hani>("fin_hani").hit_tyuu);
			game.Run("event fin_hani Test_OnRelease");
			Assert.False(Game.Get<fin_hani>("fin_hani").hit_tyuu);
		}
	}
}
