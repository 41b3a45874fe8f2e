/*
 * Tests the ball-throwing scene n_ball by flicking from a fixed screen point and following the
 * balls, enemies, turn counter, gold labels and game-over flow. Field loads the scene from saved
 * prefs and waits 1.1 s. Turn flicks far to the side so a turn ends without hitting anything.
 * Bottom pushes an enemy close to the player so that ending a turn triggers game over.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class StrikeTests
{
	/// <summary>
	/// The enemies on the field (not the ball pickups).
	/// </summary>
	internal static List<ene> Enemies()
	{
		// Only active objects tagged "ene" count, so hidden or inactive enemies are left out.
		return Host.Objects.Where(go => go.tag == "ene" && Host.Active(go)).Select(go => go.GetComponent<ene>()).ToList();
	}

	/// <summary>
	/// Presses, drags back by (dx, dy) pixels and lets go.
	/// </summary>
	internal static string Flick(Game game, float dx, float dy)
	{
		// InvariantCulture makes fractional offsets print with a period whatever the machine's
		// culture.
		return game.Run("press 320 400", "move " + (320 + dx).ToString(CultureInfo.InvariantCulture) + " " + (400 + dy).ToString(CultureInfo.InvariantCulture), "release");
	}

	/// <summary>
	/// A flick that sends the balls from the player straight at this spot.
	/// </summary>
	internal static void Aim(Game game, Vector3 at)
	{
		Vector3 from = Game.Find("taisou_low").transform.position;
		// The drag is always 100 pixels down, with a sideways part scaled to the target's x offset
		// over its depth from z = −9.5. For example, a target 3 to the right at z 10.5 gives dx =
		// −3 / 20 × 100 = −15.
		Flick(game, -(at.x - from.x) / (at.z + 9.5f) * 100, -100);
	}

	static Game Field(object prefs = null)
	{
		// The caller's object replaces the default, so it must carry n_ball_tuto itself.
		Game game = new Game(Game.Saved(prefs ?? new { n_ball_tuto = 100 }));
		game.Run("scene n_ball", "wait 1.1");
		return game;
	}

	[Fact]
	public void AFlickThrowsEveryBallThroughTheEnemiesAndTheLastOneEndsTheTurn()
	{
		using (Game game = Field(new { n_ball_tuto = 100, boll_kosu = 3 }))
		{
			List<ene> wave = Enemies();
			Assert.All(wave, e => Assert.Equal(2, e.hp));
			ene target = wave[0];
			Aim(game, target.transform.position);
			game.Run("wait 0.42");
			Vector3[] balls = Host.Objects.Where(go => go.name == "ball_m(Clone)").Select(go => go.transform.position).ToArray();
			// At 0.42 s all three balls are in flight, spaced 9 to 11.5 units apart.
			Assert.Equal(3, balls.Length);
			Assert.InRange(Vector3.Distance(balls[0], balls[1]), 9, 11.5f);
			Assert.InRange(Vector3.Distance(balls[1], balls[2]), 9, 11.5f);
			game.Run("wait 0.2");
			Assert.Equal(1, Game.Get<pl>("taisou_low").bool_dest);
			// score_s counts turns: it reads 1 here and 2 once this turn has ended.
			Assert.Equal("1", Game.Text("score_s"));
			game.Run("wait 0.3");
			// Unity's overloaded == makes a destroyed component compare equal to null, so two hits
			// must have removed the hp-2 target.
			Assert.True(target == null);
			int column = wave.Count(e => e == null);
			// Each destroyed enemy adds 4 gold and 0.08 to the gauge; for example, two destroyed
			// give "8" and 0.16.
			Assert.Equal((column * 4).ToString(), Game.Text("score_g0"));
			Assert.Equal(column * 2 * 0.04f, Game.Get<UISprite>("hitu_gage").fillAmount, 3);
			game.Run("wait 2");
			Assert.Equal("2", Game.Text("score_s"));
			// Survivors step forward 2.5 from z 11.5 to 9, and new enemies spawn behind them.
			Assert.All(wave.Where(e => e != null), e => Assert.Equal(11.5f - 2.5f, e.transform.position.z, 2));
			Assert.True(Enemies().Count > wave.Count(e => e != null));
			Assert.Equal(0, Game.Get<pl>("taisou_low").ai_modo);
		}
	}

	/// <summary>
	/// A flick well to the side: the ball leaves the field through the right wall, and the turn
	/// has ended when this returns.
	/// </summary>
	static void Turn(Game game)
	{
		Flick(game, -170, -100);
		game.Run("wait 2.5");
	}

	static void Bottom()
	{
		Enemies()[0].transform.position = new Vector3(-6, 1, -6.5f);
	}

	[Fact]
	public void AFlickBeyondSeventyDegreesDoesNotFire()
	{
		using (Game game = Field())
		{
			// A drag of 100 sideways by 20 down lies about 78.7° from straight, past the 70°
			// limit, so nothing fires.
			Flick(game, -100, -20);
			game.Run("wait 0.5");
			Assert.DoesNotContain(Host.Objects, go => go.name == "ball_m(Clone)");
			Assert.Equal(0, Game.Get<pl>("taisou_low").ai_modo);
		}
	}

	[Fact]
	public void ABallSentDownASideLaneEndsItsTurn()
	{
		using (Game game = Field(new { n_ball_tuto = 100, boll_kosu = 1 }))
		{
			// Puts the player at the edge of the field so a straight flick runs down the side
			// lane.
			Game.Find("taisou_low").transform.position = new Vector3(-8.13f, 1, -9.5f);
			Flick(game, 0, -100);
			game.Run("wait 4");
			Assert.Equal(0, Game.Get<pl>("taisou_low").ai_modo);
			Flick(game, 0, -100);
			game.Run("wait 0.3");
			// 0.3 s after the second flick the player is in mode 2, so the first turn really did
			// end.
			Assert.Equal(2, Game.Get<pl>("taisou_low").ai_modo);
		}
	}

	[Fact]
	public void GoldPerHitAndKillGoesUpEveryFiveTurns()
	{
		using (Game game = Field())
		{
			// Turn count 4 becomes 5 after one turn, which raises gold per hit to 2 and per kill
			// to 6 on the labels and on every enemy; the g_up notice lasts only that turn.
			game.Score.s_score = 4;
			Turn(game);
			Assert.Equal("2", Game.Text("gold_hit"));
			Assert.Equal("6", Game.Text("gold_kill"));
			Assert.True(Game.Shown("g_up"));
			Assert.All(Enemies(), e => Assert.Equal(6, e.t_gold));
			Turn(game);
			Assert.False(Game.Shown("g_up"));
		}
	}

	[Fact]
	public void ThreeLivesWithContinuesThenTheRunEnds()
	{
		using (Game game = Field(new { n_ball_tuto = 100, boll_kosu = 5, gold_t = 100, b_score = 3 }))
		{
			Bottom();
			Turn(game);
			Assert.True(Game.Shown("gover_ui"));
			// Two continues remain after the first loss; accepting one shows an interstitial,
			// clears the field and refills it within 2 s.
			Assert.Equal("2", Game.Text("nokori_go"));
			string ad = game.Run("click yes");
			Assert.Contains("[ad] interstitial shown", ad);
			Assert.Empty(Enemies());
			game.Run("wait 2");
			Assert.False(Game.Shown("gover_ui"));
			Assert.NotEmpty(Enemies());
			Assert.Equal(0, Game.Get<pl>("taisou_low").ai_modo);
			Bottom();
			Turn(game);
			Assert.Equal("1", Game.Text("nokori_go"));
			game.Run("click yes", "wait 2");
			game.Score.gold = 40;
			Bottom();
			Turn(game);
			Assert.True(Game.Shown("gover_ui2"));
			// On the last loss the run's 40 gold adds to the saved 100, and boll_kosu resets to 1.
			Assert.Equal(140, Game.Pref("gold_t"));
			Assert.Equal(1, Game.Pref("boll_kosu"));
			game.Run("wait 2");
			Assert.Equal("result", Host.Level);
		}
	}

	[Fact]
	public void GivingUpSavesTheRunAndShowsTheResult()
	{
		using (Game game = Field(new { n_ball_tuto = 100, boll_kosu = 5, gold_t = 100, youhei_f = 1 }))
		{
			game.Score.gold = 25;
			game.Score.b_score = 9;
			Bottom();
			Turn(game);
			game.Run("click no", "wait 0.5");
			Assert.Equal("result", Host.Level);
			// Giving up saves 100 + 25 gold and the best score 9, and clears youhei_f.
			Assert.Equal(125, Game.Pref("gold_t"));
			Assert.Equal(9, Game.Pref("b_score"));
			Assert.Equal(1, Game.Pref("boll_kosu"));
			Assert.Equal(0, Game.Pref("youhei_f"));
		}
	}

	[Fact]
	public void ThePrizeAtTenComesOncePerInstall()
	{
		using (Game game = Field())
		{
			game.Score.s_score = 9;
			Turn(game);
			// Passing 10 stores pri_rk2. The second pass through ten is checked at 0.8 s,
			// mid-turn, and the prize window must stay hidden.
			Assert.Equal(1, Game.Pref("pri_rk2"));
			Assert.False(Game.Shown("prize_w2"));
			game.Score.s_score = 9;
			Flick(game, -170, -100);
			game.Run("wait 0.8");
			Assert.False(Game.Shown("prize_w2"));
		}
	}

	[Fact]
	public void EnemiesOfFortyToFortyFourHpAreMade()
	{
		using (Game game = Field())
		{
			game.Score.s_score = 130;
			// At turn 130, ten advances must produce at least one enemy with 40 to 44 hp, and
			// every such enemy must be ene9.
			for (int i = 0; i < 10; i++) game.Run("event ene_all shingun");
			List<ene> strong = Enemies().Where(e => e.hp >= 40 && e.hp < 45).ToList();
			Assert.NotEmpty(strong);
			Assert.All(strong, e => Assert.Equal("ene9(Clone)", e.name));
		}
	}

	[Fact]
	public void PauseShowsThePrizesAndBlocksFlicksAndFastForwardTriplesTime()
	{
		using (Game game = Field(new { n_ball_tuto = 100, pri_rk2 = 1 }))
		{
			game.Run("click pose");
			Assert.True(Game.Shown("p_window"));
			// The pause window lists the prize thresholds, and only prize 2, saved as earned,
			// shows as obtained.
			Assert.Equal("10", Game.Text("best2"));
			Assert.Equal("90", Game.Text("best8"));
			Assert.True(Game.Shown("syutoku2"));
			Assert.False(Game.Shown("rock2"));
			Assert.True(Game.Shown("rock3"));
			Flick(game, 0, -100);
			Assert.DoesNotContain(Host.Objects, go => go.name == "ball_m(Clone)");
			// After unpausing, the window is still shown at 0.4 s and gone by 0.6 s.
			game.Run("click re_pose", "wait 0.4");
			Assert.True(Game.Shown("p_window"));
			game.Run("wait 0.2");
			Assert.False(Game.Shown("p_window"));
			game.Run("hold haya");
			Assert.Equal(3, Time.timeScale);
			game.Run("free haya");
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void TheResultShowsTheRunAndSharesOneScreenshotAtATime()
	{
		using (Game game = new Game(Game.Saved(new { gold_t = 300, b_score = 12 })))
		{
			game.Score.s_score = 7;
			game.Score.gold = 30;
			Assert.Contains("[ad] banner shown", game.Run("scene result"));
			Assert.Equal(new[] { "7", "12", "30", "300" }, new[] { "score_s0", "score_b0", "score_g0", "score_gt" }.Select(Game.Text));
			string shared = game.Run("click cap_b", "wait 0.6", "click cap_b", "wait 1");
			// A second capture within 0.6 s of the first is ignored, so only one screenshot and
			// one share happen. About 1.5 s after the first capture, the button works again.
			Assert.Single(shared.Split('\n'), line => line.StartsWith("[screenshot]"));
			Assert.Single(shared.Split('\n'), line => line.StartsWith("[share] screenshot.png"));
			Assert.Contains("[screenshot]", game.Run("wait 0.5", "click cap_b"));
		}
	}

	[Fact]
	public void TheTutorialPromptsComeInTurnAndTheLastOneEndsIt()
	{
		using (Game game = new Game())
		{
			// From a fresh save, nt1 must appear between 0.5 and 1.1 s with only two enemies on
			// the field.
			game.Run("scene n_ball", "wait 0.5");
			Assert.False(Game.Shown("nt1"));
			game.Run("wait 0.6");
			Assert.True(Game.Shown("nt1"));
			Assert.Equal(2, Enemies().Count);
			Flick(game, 0, -100);
			Assert.False(Game.Shown("nt1"));
			game.Run("wait 2.5");
			Assert.True(Game.Shown("nt2"));
			Assert.Equal(2, Enemies().Count(e => e.transform.position.z > 11));
			// A flick while nt2 is open throws nothing; only after it is dismissed does Turn play
			// normally.
			Flick(game, 0, -100);
			game.Run("wait 0.5");
			Assert.DoesNotContain(Host.Objects, go => go.name == "ball_m(Clone)");
			game.Run("click nt2", "event nt2 delete_o");
			Turn(game);
			Assert.True(Game.Shown("nt3"));
			// The third prompt arrives with the gauge full, and its steps are gauge, s_h1_1 and
			// then the demo event.
			Assert.Equal(1, Game.Get<UISprite>("hitu_gage").fillAmount);
			game.Run("click hitu_gage");
			Assert.False(Game.Shown("han_nt3"));
			game.Run("click s_h1_1");
			Assert.False(Game.Shown("nt3"));
			game.Run("event demo_m(Clone) sp1_n", "wait 3.5");
			Assert.True(Game.Shown("nt4"));
			game.Run("click nt4", "event nt4 delete_o");
			Assert.Equal(100, Game.Pref("n_ball_tuto"));
			Assert.False(Game.Shown("nt4"));
			game.Run("wait 1.1");
			Assert.False(Game.Get<pl>("taisou_low").pose);
		}
	}
}
