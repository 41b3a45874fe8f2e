/*
 * Drives the name entry and ranking screens against a remote store. The tests seed the store with
 * game.Ranked and read it back through game.Rows as "name=score" strings. BreakStore makes the
 * store unreadable, and a later Ranked call gives it rows again. That lets the tests check that a
 * failed read changes neither the prefs nor the stored rows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RankingTests
{
	[Fact]
	public void ANewNameIsStoredWithTheBestScoreAndTheRankingListsTheTopFive()
	{
		using (Game game = new Game(Game.Home(new { b_score = 20 })))
		{
			Assert.Contains("[social] signed in", game.Run("scene start"));
			// Six rows are seeded; after taro joins, self_total reads 7.
			game.Ranked(("a", 50), ("b", 10), ("c", 30), ("d", 40), ("e", 5), ("f", 1));
			game.Run("scene main", "click ranking", "wait 0.1");
			Assert.Equal("player6", Game.Text("name_label"));
			game.Run("type name_input taro", "click ok_name", "wait 1");
			Assert.Contains("taro=20", game.Rows());
			Assert.Equal("taro", PlayerPrefs.GetString("name"));
			Assert.Equal(1, Game.Pref("name_f"));
			Assert.Equal("ranking", Host.Level);
			// The top five sort by score, highest first: a 50, d 40, c 30, taro 20, b 10. e and f
			// drop off, and taro's rank is 4.
			Assert.Equal(new[] { "a", "d", "c", "taro", "b" }, new[] { 1, 2, 3, 4, 5 }.Select(i => Game.Text("t_name" + i)));
			Assert.Equal("40", Game.Text("t_score2"));
			Assert.Equal("taro", Game.Text("self_name"));
			Assert.Equal("20", Game.Text("self_score"));
			Assert.Equal("4", Game.Text("self_jyuni"));
			Assert.Equal("7", Game.Text("self_total"));
		}
	}

	[Fact]
	public void ATakenNameOpensTheNoticeAndOkGivesTheInputBack()
	{
		using (Game game = new Game(Game.Home()))
		{
			game.Ranked(("taro", 3));
			// A taken name opens cansel_w with n_f at 2; ok_name2 drops n_f back to 1 and leaves
			// the store untouched.
			game.Run("scene main", "click ranking", "type name_input taro", "click ok_name", "wait 0.1");
			Assert.True(Game.Shown("cansel_w"));
			Assert.Equal(2, game.Score.n_f);
			game.Run("click ok_name2", "wait 1.1");
			Assert.False(Game.Shown("cansel_w"));
			Assert.Equal(1, game.Score.n_f);
			Assert.Equal(new[] { "taro=3" }, game.Rows());
			game.Run("type name_input hanako", "click ok_name", "wait 1");
			// With no b_score saved, the new row gets the default best score of 1 and is added
			// after the existing one.
			Assert.Equal(new[] { "taro=3", "hanako=1" }, game.Rows());
		}
	}

	[Fact]
	public void RenamingChangesThePlayersRow()
	{
		using (Game game = new Game(Game.Saved(new { name = "taro", name_f = 1 })))
		{
			// With the store broken, the rename only leaves n_f at 1. After Ranked restores rows,
			// the retry renames taro's row to jiro and keeps its 7; jiro0 stays as it was.
			game.BreakStore();
			game.Run("scene ranking", "click n_botton", "type name_input jiro", "click ok_name_r", "wait 0.1");
			Assert.Equal(1, game.Score.n_f);
			game.Ranked(("taro", 7), ("jiro0", 2));
			game.Run("click ok_name_r", "wait 0.1");
			Assert.Equal(new[] { "jiro=7", "jiro0=2" }, game.Rows());
			Assert.Equal("jiro", PlayerPrefs.GetString("name"));
			Assert.Equal("jiro", Game.Text("self_name"));
			Assert.Equal(0, game.Score.n_f);
		}
	}

	[Fact]
	public void ARegisteredPlayersRankingButtonWritesTheBestScoreFirst()
	{
		using (Game game = new Game(Game.Home(new { name = "taro", name_f = 1, b_score = 12 })))
		{
			game.Ranked(("hanako", 9), ("taro", 3));
			game.Run("scene main", "click ranking", "wait 1");
			// The button first overwrites the player's row with b_score 12, so taro ranks above
			// hanako's 9.
			Assert.Equal(new[] { "hanako=9", "taro=12" }, game.Rows());
			Assert.Equal("ranking", Host.Level);
			Assert.Equal("taro", Game.Text("t_name1"));
		}
	}

	[Fact]
	public void TheRankingOpenedFromHelpReturnsToHelpAndHelpThenToMain()
	{
		using (Game game = new Game(Game.Home(new { name = "taro", name_f = 1 })))
		{
			game.Ranked(("taro", 3));
			game.Run("scene help", "click ranking2", "wait 1");
			Assert.Equal("ranking", Host.Level);
			game.Run("click retun", "wait 0.5");
			Assert.Equal("help", Host.Level);
			game.Run("click retun", "wait 0.5");
			Assert.Equal("main", Host.Level);
		}
	}

	[Fact]
	public void AStoreThatCannotBeReadChangesNothing()
	{
		using (Game game = new Game(Game.Home(new { name = "taro", name_f = 1 })))
		{
			game.BreakStore();
			game.Run("scene main", "click ranking", "wait 1");
			Assert.Equal("main", Host.Level);
			// Clearing name_f and n_f forces the name entry path. The failed submit must keep n_f
			// at 1 and the saved name taro. An empty Ranked() makes the store readable, so the
			// retry stores jiro with the default score of 1.
			game.Score.name_f = 0;
			game.Score.n_f = 0;
			game.Run("click ranking", "type name_input jiro", "click ok_name", "wait 1");
			Assert.Equal("main", Host.Level);
			Assert.Equal(1, game.Score.n_f);
			Assert.Equal("taro", PlayerPrefs.GetString("name"));
			game.Ranked();
			game.Run("click ok_name", "wait 1");
			Assert.Equal(new[] { "jiro=1" }, game.Rows());
		}
	}
}
