/*
 * Drives a Game through text commands and checks the ad and reminder lines it prints, along with
 * the Score flags behind them. Pausing schedules two reminders and resuming cancels them. Every
 * second pause and resume pair shows an interstitial, and the pause that follows it, or a pause
 * caused by a link, schedules nothing. The icon ad and the banner are checked against scene
 * changes and a destroy event.
 */
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void PausingSchedulesTwoRemindersAndResumingCancelsThem()
	{
		using (Game game = new Game())
		{
			string paused = game.Run("pause");
			Assert.Contains("[notice] in 4:00:00 \"", paused);
			Assert.Contains("\" \"The gold has piled up\"", paused);
			// The second reminder's delay has an extra leading field, and its English text ends
			// with a period, which tells it apart from the first.
			Assert.Contains("[notice] in 1:0:00:00 \"", paused);
			Assert.Contains("\" \"The gold has piled up.\"", paused);
			Assert.Contains("[notice] all cancelled", game.Run("resume"));
			Assert.Contains("\"ゴールドがたまったぞ。\"", game.Run("lang ja", "pause"));
		}
	}

	[Fact]
	public void EverySecondResumeShowsAnInterstitialWhosePauseSchedulesNothing()
	{
		using (Game game = new Game())
		{
			Assert.DoesNotContain("interstitial shown", game.Run("pause", "resume"));
			string ad = game.Run("pause", "resume");
			Assert.Contains("[ad] interstitial shown", ad);
			Assert.Contains("[ad] interstitial preloaded", ad);
			Assert.False(game.Score.koukoku);
			Assert.DoesNotContain("[notice] in", game.Run("pause"));
			// Only the one pause after the ad stays silent; after a resume and two seconds, the
			// next pause schedules reminders again.
			Assert.Contains("[notice] in", game.Run("resume", "wait 2", "pause"));
		}
	}

	[Fact]
	public void ALinkKeepsTheRemindersOffOnlyForThePauseItCauses()
	{
		using (Game game = new Game())
		{
			game.Run("click review");
			Assert.DoesNotContain("[notice] in", game.Run("pause"));
			Assert.Contains("[notice] in", game.Run("resume", "pause"));
		}
	}

	[Fact]
	public void AResumeAfterATappedAdOnlyClearsItsFlag()
	{
		using (Game game = new Game())
		{
			game.Score.tap_action = true;
			// Run returns an empty string when nothing was printed, so this resume cancels nothing
			// and leaves applovin_kaisu unchanged.
			Assert.Equal("", game.Run("resume"));
			Assert.False(game.Score.tap_action);
			Assert.Equal(0, game.Score.applovin_kaisu);
		}
	}

	[Fact]
	public void TheIconAdFollowsThePhaseOncePerChange()
	{
		using (Game game = new Game(Game.Home(new { saisyo = 1 })))
		{
			Assert.Contains("[ad] icon hidden", game.Run("click start", "wait 0.1"));
			// The phase has not changed, so no second hide line is printed.
			Assert.Equal("", game.Run("wait 0.5"));
			Assert.Contains("[ad] icon shown", game.Run("click help_b", "wait 0.5"));
		}
	}

	[Fact]
	public void ABannerIsShownWhenAskedForAndDestroyedAfter()
	{
		using (Game game = new Game(Game.Saved(new { saisyo = 1 })))
		{
			game.Score.baner_f = 1;
			string shown = game.Run("click start");
			Assert.Contains("[ad] banner loaded", shown);
			Assert.Contains("[ad] banner shown", shown);
			Assert.Contains("[ad] banner destroyed", game.Run("event score dest"));
			Assert.Null(Game.Get<GoogleMobileAdsDemoScript>("score").bannerView);
		}
	}
}
