/*
 * Checks how a fresh install writes its default prefs and boots on to the start level. It also
 * checks that a later run reads a saved game back into game.Score. Loading start twice must keep
 * the same score object and leave exactly one object named "score".
 */
using UnityEngine;
using Xunit;

public class SaveDataTests
{
	[Fact]
	public void FirstRunWritesTheDefaultsAndBootGoesOnToStart()
	{
		using (Game game = new Game())
		{
			Assert.Equal("start", Host.Level);
			foreach (string key in new[] { "st_start01", "b_score", "boll_kosu", "soubi1", "pri_rk1", "ougisyo" })
			{
				Assert.Equal(1, Game.Pref(key));
			}
			Assert.Equal(0, Game.Pref("main_tuto"));
			Assert.Equal(3000, game.Score.hitu2_kakaku);
			Assert.Equal(1000000, game.Score.hitu10_kakaku);
			Assert.Equal(20, game.Score.boll_limit);
			Assert.Equal(14400, game.Score.kidou_time);
		}
	}

	[Fact]
	public void ALaterRunReadsTheSaveBackAndKeepsTheSameScoreAcrossLoads()
	{
		using (Game game = new Game(Game.Saved(new { gold_t = 5000, soubi2 = 3, name = "taro", name_f = 1, b_score = 12 })))
		{
			score_t score = game.Score;
			Assert.Equal(5000, score.gold_t);
			Assert.Equal(3, score.soubi2);
			Assert.Equal("taro", score.name);
			Assert.Equal(1, score.name_f);
			Assert.Equal(12, score.b_score);
			// Reloading the same scene twice must neither replace nor duplicate the score holder.
			game.Run("scene start", "scene start");
			Assert.Same(score, game.Score);
			Assert.Single(Host.Objects, go => go.name == "score");
		}
	}
}
