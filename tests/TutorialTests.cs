/*
 * Walks the home scene's tutorial from a fresh save through its prompts t1 to t10 and checks the
 * saved progress flags when it ends. Step requires the named prompt to be shown, failing with that
 * name, then clicks it and fires its delete_o event. The steps must run in this order, since each
 * prompt only appears after the one before has been handled.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static void Step(Game game, string step)
	{
		Assert.True(Game.Shown(step), step + " is not shown");
		game.Run("click " + step, "event " + step + " delete_o");
	}

	[Fact]
	public void TheHomesTutorialLeadsThroughThrowingChestAndItemsToItsEnd()
	{
		using (Game game = new Game())
		{
			game.Run("scene main", "wait 0.8");
			// rock_b stays true for the whole tutorial and is cleared at the end.
			Assert.True(game.Score.rock_b);
			Step(game, "t1");
			Step(game, "t2");
			Assert.Equal(1, game.Score.main_tuto);
			GrannyTests.PressHer(game);
			game.Run("release", "wait 2.5");
			Assert.True(Game.Shown("t3"));
			game.Run("click takara", "wait 0.6", "event t3 delete_o");
			Assert.True(game.Score.takara_open);
			Assert.True(Game.Shown("t4"));
			game.Run("dragui item1 0 -100", "move 100 250", "wait 1", "release", "event t4 delete_o", "event hako hihyouji", "wait 2.5");
			Assert.False(Game.Shown("t4"));
			Assert.True(Game.Shown("t5"));
			game.Run("press o_item1(Clone)_pos", "release", "event t5 delete_o", "wait 4");
			Assert.Equal(2, game.Score.item_mode_b);
			// Using the placed item moves main_tuto from 1 to 11.
			Assert.Equal(11, game.Score.main_tuto);
			game.Run("press o_item1(Clone)_pos", "release", "wait 1.2");
			Assert.True(Game.Shown("t6"));
			game.Run("click takara", "click item1", "event t6 delete_o", "wait 1.1");
			Assert.False(Game.Shown("o_item1(Clone)"));
			Step(game, "t7");
			game.Run("wait 0.6");
			Step(game, "t8");
			game.Run("wait 0.6");
			// t9 is never shown between t8 and t10.
			Assert.False(Game.Shown("t9"));
			Step(game, "t10");
			Assert.Equal(100, Game.Pref("main_tuto"));
			Assert.Equal(1, Game.Pref("main_tuto_rock"));
			Assert.Equal(1, Game.Pref("main_takara_rock"));
			Assert.False(game.Score.rock_b);
		}
	}
}
