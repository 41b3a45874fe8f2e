/*
 * Tests the special moves on the n_ball field. It covers filling the gauge, opening the icons of
 * the three equipped moves, and each move's animation events and their effect on enemies, score_s
 * and the turn. Field equips the given move in slot 1 and moves 6 and 10 in slots 2 and 3, then
 * waits 1.1 s. The tests then send gage_up and animation events by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MoveTests
{
	static Game Field(int slot1, int balls = 1)
	{
		Game game = new Game(Game.Saved(new { n_ball_tuto = 100, soubi1 = slot1, soubi2 = 6, soubi3 = 10, boll_kosu = balls }));
		game.Run("scene n_ball", "wait 1.1");
		return game;
	}

	/// <summary>
	/// Fills the gauge as ten hits with one ball would.
	/// </summary>
	static void Charge(Game game)
	{
		for (int i = 0; i < 10; i++) game.Run("event hitu_gage gage_up");
	}

	[Fact]
	public void AFullGaugeOpensTheEquippedMovesAndTheBombMoveEndsTheTurn()
	{
		using (Game game = Field(1))
		{
			Charge(game);
			Assert.True(Game.Shown("hitu_s"));
			game.Run("click hitu_gage");
			Assert.True(Game.Shown("icon_all"));
			Assert.True(Game.Shown("s_h1_1"));
			// An icon is named s_h, then the slot, an underscore and the move, so s_h2_6 is move 6
			// in slot 2; the unequipped move 2 has no icon.
			Assert.True(Game.Shown("s_h2_6"));
			Assert.True(Game.Shown("s_h3_10"));
			Assert.False(Game.Shown("s_h1_2"));
			game.Run("click s_h1_1");
			Assert.Equal("sp1", Host.State(Game.Get<Animator>("demo_m(Clone)")));
			game.Run("wait 0.3");
			Assert.Equal(0, Game.Get<UISprite>("hitu_gage").fillAmount);
			// The sp1_n animation event spawns the sp1n effect and removes demo_m.
			game.Run("event demo_m(Clone) sp1_n", "wait 0.1");
			Assert.True(Game.Shown("sp1n(Clone)"));
			Assert.False(Game.Shown("demo_m(Clone)"));
			game.Run("wait 2");
			Assert.False(Game.Shown("sp1n(Clone)"));
			// Three seconds later score_s reads 2 and ai_modo is back at 0, which this test takes
			// as the end of the turn.
			Assert.Equal("2", Game.Text("score_s"));
			game.Run("wait 1");
			Assert.Equal(0, Game.Get<pl>("taisou_low").ai_modo);
		}
	}

	[Theory]
	[InlineData(3, "sp3_n", "")]
	[InlineData(4, "sp4_n", "sp1 sp4sr")]
	[InlineData(5, "sp5_n", "sp1 sp4sl")]
	[InlineData(6, "sword sp6_n", "")]
	[InlineData(7, "sp7_n", "")]
	[InlineData(8, "r_pos_s sp8_n r_pos_f", "")]
	[InlineData(9, "sp9_n", "sp9 sp2")]
	[InlineData(10, "sword2 kaen sp10_n", "")]
	public void EveryMoveRunsToItsEndAndTheEnemiesAdvance(int move, string events, string gone)
	{
		using (Game game = Field(move))
		{
			Charge(game);
			game.Run("click hitu_gage", "click s_h1_" + move);
			// events lists the animation events fired on demo_m in order, and gone lists the
			// effect clones that must be removed by the end.
			foreach (string e in events.Split(' ')) game.Run("event demo_m(Clone) " + e);
			game.Run("wait 3.5");
			Assert.Equal("2", Game.Text("score_s"));
			Assert.Equal(0, Game.Get<pl>("taisou_low").ai_modo);
			Assert.False(Game.Get<pl>("taisou_low").hitu_rock);
			foreach (string g in gone.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Assert.False(Game.Shown(g + "(Clone)"));
		}
	}

	[Fact]
	public void TheBonusMoveMultipliesEveryEnemysGoldForTheNextShot()
	{
		using (Game game = Field(2))
		{
			Charge(game);
			game.Run("click hitu_gage", "click s_h1_2", "event demo_m(Clone) sp2_n");
			Assert.True(Game.Shown("g10"));
			Assert.Equal("5", Game.Text("gold_hit"));
			// Every enemy's t_gold becomes 15; score_s stays at 1 and hitu is off, so unlike the
			// bomb this move does not end the turn.
			Assert.All(StrikeTests.Enemies(), e => Assert.Equal(15, e.t_gold));
			game.Run("wait 2.1");
			Assert.Equal("1", Game.Text("score_s"));
			Assert.False(Game.Get<pl>("taisou_low").hitu);
		}
	}

	[Fact]
	public void TheMagicMovesDamageEveryEnemy()
	{
		using (Game game = Field(7))
		{
			ene[] all = StrikeTests.Enemies().ToArray();
			all[0].hp = 10;
			all[1].hp = 14;
			// Enemies at 10 hp or less die and pay 3 gold, and the rest pay 1: all[0] at 10 dies
			// for 3, and all[1] at 14 takes 10 damage, keeps 4 hp and pays 1.
			int gold = all.Sum(e => e.hp <= 10 ? 3 : 1);
			Charge(game);
			game.Run("click hitu_gage", "click s_h1_7", "event demo_m(Clone) sp7_n", "wait 1.1");
			Assert.True(all[0] == null);
			Assert.Equal(4, all[1].hp);
			Assert.Equal(gold.ToString(), Game.Text("score_g0"));
		}
	}

	[Fact]
	public void HpOneKillsUpToSevenAndLeavesStrongerEnemiesAtOne()
	{
		using (Game game = Field(9))
		{
			ene[] two = StrikeTests.Enemies().Take(2).ToArray();
			two[0].hp = 7;
			two[1].hp = 8;
			// hp1 kills the enemy at 7 hp and leaves the one at 8 hp with 1.
			foreach (ene e in two) Host.Send(e.gameObject, "hp1");
			game.Run("wait 0.1");
			Assert.True(two[0] == null);
			Assert.Equal(1, two[1].hp);
		}
	}

	[Fact]
	public void TheGaugeFillsLessPerHitWithMoreBalls()
	{
		using (Game game = Field(1, 5))
		{
			game.Run("event hitu_gage gage_up");
			// With five balls one hit fills only 0.03 of the gauge, where with one ball ten hits
			// fill it, and the moves stay shut.
			Assert.Equal(0.03f, Game.Get<UISprite>("hitu_gage").fillAmount, 4);
			Assert.False(Game.Get<hitu_gage>("hitu_gage").sp_on);
		}
	}

	[Fact]
	public void TheGaugeOpensOnlyWhenFullAndOneMoveLocksTheOthers()
	{
		using (Game game = Field(1))
		{
			for (int i = 0; i < 9; i++) game.Run("event hitu_gage gage_up");
			game.Run("click hitu_gage");
			Assert.False(Game.Shown("icon_all"));
			// The tenth hit opens the gauge; once move 6 is chosen, hitu_rock is set, and clicking
			// move 1 neither changes the animation nor adds a second demo_m.
			game.Run("event hitu_gage gage_up", "click hitu_gage", "click s_h2_6");
			Assert.True(Game.Get<pl>("taisou_low").hitu_rock);
			game.Run("click s_h1_1");
			Assert.Equal("sp6", Host.State(Game.Get<Animator>("demo_m(Clone)")));
			Assert.Single(Host.Objects, go => go.name == "demo_m(Clone)");
		}
	}
}
