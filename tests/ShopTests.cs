/*
 * Tests both shops: shop1 buys and equips moves, and shop2 hires balls. AllMoves saves moves hitu2
 * to hitu10 as owned, with 500 gold and the given ougisyo count. With ougisyo at 10 the hitu11
 * purchase and the ending open up; at 9 they stay closed.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	static object AllMoves(int ougisyo)
	{
		return Game.Saved(new { gold_t = 500, hitu2 = 1, hitu3 = 1, hitu4 = 1, hitu5 = 1, hitu6 = 1, hitu7 = 1, hitu8 = 1, hitu9 = 1, hitu10 = 1, ougisyo, pri_rk9 = 1 });
	}

	[Fact]
	public void AMoveIsBoughtThenEquippedInTheChosenSlot()
	{
		using (Game game = new Game(Game.Saved(new { gold_t = 10000, soubi1 = 3 })))
		{
			// After slot2 and s_take3 are chosen, the first ky3 click buys: 10000 − 7000 leaves
			// 3000 gold, and ougisyo goes from its default 1 to 2.
			game.Run("scene shop1", "click slot2", "click s_take3");
			Assert.Equal("7000", Game.Text("kakaku_o"));
			game.Run("click ky3");
			Assert.Equal(1, Game.Pref("hitu3"));
			Assert.Equal(3000, Game.Pref("gold_t"));
			Assert.Equal(2, Game.Pref("ougisyo"));
			Assert.True(Game.Shown("soubi_label"));
			// The second ky3 click equips the move into the chosen slot, so soubi2 becomes 3 and
			// soubi1, which held 3, is cleared to 0.
			game.Run("click ky3", "wait 0.6");
			Assert.Equal(3, Game.Pref("soubi2"));
			Assert.Equal(0, Game.Pref("soubi1"));
			Assert.False(Game.Shown("kounyu_p3"));
			Assert.True(Game.Get<slot_s>("slot2").sp3.activeSelf);
			// Move 4 costs more than the 3000 left, so the not-enough notice opens and gold stays
			// the same; dismissing it must leave w_rock at 0.
			game.Run("click s_take4", "click ky4", "wait 0.6");
			Assert.True(Game.Shown("tarinai_w"));
			Assert.Equal(3000, Game.Pref("gold_t"));
			game.Run("click tarinai", "wait 0.6");
			Assert.False(Game.Shown("tarinai_w"));
			Assert.Equal(0, Game.Get<slot_all>("slot_all").w_rock);
		}
	}

	[Fact]
	public void OwnedMovesShowTheirEquipMarkAndOthersTheirPrice()
	{
		using (Game game = new Game(Game.Saved(new { hitu5 = 1 })))
		{
			game.Run("scene shop1");
			Assert.False(Game.Get<kakaku_l>("s_take5").kakaku_o.activeSelf);
			Assert.True(Game.Get<kakaku_l>("s_take5").kounyu_o.activeSelf);
			Assert.Equal("150000", Game.Get<kakaku_l>("s_take6").kakaku_o.GetComponent<UILabel>().text);
			game.Run("click s_take5");
			Assert.True(Game.Shown("soubi_label"));
			Assert.False(Game.Shown("kounyu_label"));
		}
	}

	[Fact]
	public void HiringBallsCostsByTheCountAndIsOpenOncePerRun()
	{
		using (Game game = new Game(Game.Saved(new { gold_t = 2000 })))
		{
			// The count starts at 1 and two n_up clicks make it 3, priced 1050. Buying leaves 2000
			// − 1050 = 950 gold and raises boll_kosu from its default 1 to 4.
			game.Run("scene shop2", "click n_up", "click n_up");
			Assert.Equal("3", Game.Text("ninzu_l"));
			Assert.Equal("1050", Game.Text("nedan_l"));
			game.Run("click kounyu");
			Assert.Equal(950, Game.Pref("gold_t"));
			Assert.Equal(4, Game.Pref("boll_kosu"));
			Assert.Equal(1, Game.Pref("youhei_f"));
			// youhei_f is now 1, so reopening shop2 shows yatoenai instead of the buy button.
			game.Run("scene shop2");
			Assert.True(Game.Shown("yatoenai"));
			Assert.False(Game.Shown("kounyu"));
		}
	}

	[Fact]
	public void HiringStopsAtTwentyBallsAndNeedsTheGold()
	{
		using (Game game = new Game(Game.Saved(new { gold_t = 300, boll_kosu = 18 })))
		{
			// n_down cannot go below 1. From 18 balls, three n_up clicks stop at 2 because 18 + 2
			// reaches the cap of 20.
			game.Run("scene shop2", "click n_down");
			Assert.Equal("1", Game.Text("ninzu_l"));
			game.Run("click n_up", "click n_up", "click n_up");
			Assert.Equal("2", Game.Text("ninzu_l"));
			Assert.Equal("400", Game.Text("nedan_l"));
			game.Run("click kounyu");
			Assert.True(Game.Shown("tarinai_w"));
			// While the not-enough notice is open, n_down is ignored and the count stays 2.
			game.Run("click n_down");
			Assert.Equal("2", Game.Text("ninzu_l"));
			// After the notice closes, one ball for 100 leaves 200 gold and 19 balls.
			game.Run("click tarinai", "wait 0.6", "click n_down", "click kounyu");
			Assert.Equal(200, Game.Pref("gold_t"));
			Assert.Equal(19, Game.Pref("boll_kosu"));
		}
		using (Game game = new Game(Game.Saved(new { gold_t = 300, boll_kosu = 20 })))
		{
			game.Run("scene shop2");
			Assert.True(Game.Shown("yatoenai"));
			Assert.False(Game.Shown("kounyu"));
		}
	}

	[Fact]
	public void AllNineMovesAndTheTopPrizeUnlockTheEnding()
	{
		using (Game game = new Game(AllMoves(10)))
		{
			game.Run("scene shop1", "click s_take11");
			Assert.True(Game.Shown("ky11"));
			game.Run("click ky11");
			Assert.Equal(1, Game.Pref("hitu11"));
			Assert.Contains("[novel] tall/scene1e", game.Run("click ending"));
			game.Run("scene ending");
			// Fires the ending1 animation events in this order before checking the final UI state.
			foreach (string e in new[] { "se1_t", "ui1t", "ui2t", "ui6t", "uif", "en", "ani_s", "blk_t", "sk_t", "sk_f", "end" })
			{
				game.Run("event ending1 " + e);
			}
			Assert.True(Game.Shown("ui6"));
			Assert.False(Game.Shown("ui2"));
			Assert.True(Game.Shown("enjin1"));
			string shown = game.Run("wait 0.4");
			Assert.Equal("end_full", Host.Level);
			// Between the two 0.4 s waits the game passes through end_full, shows a banner and
			// returns to shop1.
			Assert.Contains("[ad] banner shown", shown + game.Run("wait 0.4"));
			Assert.Equal("shop1", Host.Level);
		}
	}

	[Fact]
	public void TheEndingIsNotOfferedWithAMoveMissing()
	{
		using (Game game = new Game(AllMoves(9)))
		{
			game.Run("scene shop1", "click s_take11");
			Assert.False(Game.Shown("ky11"));
			Assert.True(Game.Shown("kounyu_label"));
			Assert.Equal("9", Game.Text("books"));
		}
	}
}
