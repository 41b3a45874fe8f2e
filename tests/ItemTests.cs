/*
 * Tests items placed in the room: tapping one makes the granny walk to it and use it, and a tap on
 * its floating target or its timer ends the use. The wheel, the cannon and the grandpa's overlay
 * each have their own effects. Placed builds the save and loads the main scene, and Use taps the
 * target and waits until item_mode_b reaches 2. States reads takara_master.charas, where index n-1
 * belongs to item n. In these tests, 4 means in use, 2 placed and idle, and 1 back in the chest.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class ItemTests
{
	/// <summary>
	/// A home where item N lies in the room at x 1.5, z 1 (the wheel, item 6, at x -1).
	/// </summary>
	static Game Placed(params int[] items)
	{
		var prefs = (System.Collections.Generic.Dictionary<string, object>)Game.Home();
		foreach (int n in items)
		{
			// pri_rk 2 puts the item in the room; item 6 goes to x -1 and item 2 to x 0.5, so
			// items 1 and 2 lie a metre apart when placed together.
			prefs["pri_rk" + n] = 2;
			prefs["item_fv" + n + "_x"] = n == 6 ? -1 : n == 2 ? 0.5f : 1.5f;
			prefs["item_fv" + n + "_y"] = 0.2f;
			prefs["item_fv" + n + "_z"] = 1;
		}
		Game game = new Game(prefs);
		game.Run("scene main");
		return game;
	}

	static GameObject Granny()
	{
		return GameObject.FindGameObjectsWithTag("ochi_main").Single();
	}

	static int[] States()
	{
		return Game.Get<takara_master>("takara").charas;
	}

	/// <summary>
	/// Taps item N's target floating above it, and waits until she has walked to it and uses it.
	/// </summary>
	static void Use(Game game, int n)
	{
		game.Run("press o_item" + n + "(Clone)_pos", "release");
		// Polls at most 100 times 0.1 s, which is ten seconds of game time, and asserts nothing,
		// so a use that never starts shows up at the caller's next check.
		for (int i = 0; i < 100 && game.Score.item_mode_b != 2; i++) game.Run("wait 0.1");
	}

	[Fact]
	public void ATappedItemIsTakenUsedAndGivenBackByItsReturnTap()
	{
		using (Game game = Placed(1))
		{
			// Tapping the item itself only starts the walk: the mode becomes 1, and the stand
			// point is at z 1.3, which is 0.3 beyond the item's z of 1.
			game.Run("press o_item1(Clone)", "release", "wait 0.1");
			DragRigidbody granny = Granny().GetComponent<DragRigidbody>();
			Assert.Equal(1, game.Score.item_mode_b);
			Assert.True(granny.walking_tra);
			Assert.True(granny.foot_walk_f);
			Assert.Equal(1.3f, granny.item_pos.z, 3);
			Use(game, 1);
			Assert.Equal(1.5f, Granny().transform.position.x, 2);
			Assert.Equal(4, States()[0]);
			Assert.Equal("item1", Host.State(Granny().GetComponent<Animator>()));
			// After 1.1 s the bubble and the item timer are up; the return tap ends the use at
			// once, but the bubble lasts until the next 1.2 s wait.
			game.Run("wait 1.1");
			Assert.True(Game.Shown("hukidashi_top1(Clone)"));
			Assert.True(Game.Shown("ochi_item_t(Clone)"));
			game.Run("press o_item1(Clone)_pos", "release");
			Assert.Equal(0, game.Score.item_mode_b);
			Assert.Equal(2, States()[0]);
			Assert.Equal("idle", Host.State(Granny().GetComponent<Animator>()));
			Assert.False(Game.Shown("ochi_item_t(Clone)"));
			game.Run("wait 1.2");
			Assert.False(Game.Shown("hukidashi_top1(Clone)"));
			Assert.Equal(0, game.Score.item_mode_b);
			Use(game, 1);
			Assert.Equal(4, States()[0]);
		}
	}

	[Fact]
	public void AUseEndsByItselfWhenItsWallClockTimeIsUp()
	{
		using (Game game = Placed(1))
		{
			Granny().GetComponent<DragRigidbody>().item_t.GetComponent<ochi_item_t>().tim = 1;
			Use(game, 1);
			game.Run("wait 0.1");
			Assert.Equal(4, States()[0]);
			// The timer was set to one second before the use, and the use ends only after a real
			// sleep, because it is timed by the wall clock rather than by wait steps.
			Thread.Sleep(1100);
			game.Run("wait 0.05");
			Assert.Equal(2, States()[0]);
			Assert.Equal(0, game.Score.item_mode_b);
			Assert.False(Game.Shown("ochi_item_t(Clone)"));
		}
	}

	[Fact]
	public void TheWheelStopsOnAPrizeAndPaysItThenThrowsHerAndItsLineComesBackOnTheNextRide()
	{
		using (Game game = Placed(6))
		{
			Use(game, 6);
			Assert.Equal(4, States()[5]);
			// Waits up to ten seconds for the wheel to leave state 4.
			for (int i = 0; i < 100 && States()[5] == 4; i++) game.Run("wait 0.1");
			// The prize number is the score_text clone scaled to 0.4; Single fails if none or
			// several match.
			TextMesh prize = Host.Objects.Where(go => go.name == "score_text(Clone)" && go.transform.localScale.x == 0.4f).Select(go => go.GetComponent<TextMesh>()).Single();
			Assert.Contains(int.Parse(prize.text), new[] { 1, 10, 50, 100, 150, 200, 250, 1000 });
			// The total must exceed the prize, not merely equal it, and the saved gold_t must
			// match the in-memory value.
			Assert.True(game.Score.gold_t > int.Parse(prize.text));
			Assert.Equal(game.Score.gold_t, Game.Pref("gold_t"));
			Assert.True(Granny().GetComponent<RagdollHelper>().ragdolled);
			Assert.Equal(0, game.Score.item_mode_b);
			hukidashi_t6 line = Game.Get<hukidashi_t6>("hukidashi_top6(Clone)");
			game.Run("wait 0.1");
			Assert.True(Host.Flag(line.GetComponent<Animator>(), "flo1"));
			game.Run("wait 4");
			Use(game, 6);
			game.Run("wait 0.1");
			// On the next ride the same line object is reused: its animator gets restart and s_3
			// is active again.
			Assert.True(Host.Flag(line.GetComponent<Animator>(), "restart"));
			Assert.True(line.s_3.activeSelf);
		}
	}

	[Fact]
	public void TheCannonSaysItsLineBesideHerLaunchesHerWhenTappedAndTheShotLandsInTheRoom()
	{
		using (Game game = Placed(7))
		{
			Use(game, 7);
			Assert.Equal(2, Granny().GetComponent<DragRigidbody>().c_mochi);
			game.Run("wait 0.1");
			// The cannon's bubble sits 0.5 to the left of her hips.
			Assert.Equal(Granny().transform.Find("Hips").position.x - 0.5f, Game.Find("hukidashi_top7(Clone)").transform.position.x, 3);
			game.Run("wait 2");
			game.Run("press item07_m", "release", "wait 0.3");
			Assert.Equal(10, Game.Pref("gold_t"));
			Assert.True(Game.Get<item5_mot>("item07_m").taihou);
			Assert.Equal(2, States()[6]);
			Assert.Equal(0, game.Score.item_mode_b);
			Vector3 shot = Granny().transform.Find("Hips").position;
			// After 0.3 s the shot has carried her hips past x -4 and above y 3; the landing is
			// then polled for up to three seconds.
			Assert.True(shot.x < -4 && shot.y > 3);
			return_model landing = Granny().GetComponent<return_model>();
			for (int i = 0; i < 30 && !landing.hit_yuka; i++) game.Run("wait 0.1");
			Assert.True(landing.hit_yuka);
			game.Run("wait 1.6");
			Assert.False(landing.GetComponent<RagdollHelper>().ragdolled);
			GrannyTests.PressHer(game);
			Assert.True(landing.GetComponent<DragRigidbody>().mochiage);
		}
	}

	[Fact]
	public void TappingAnotherItemWhileUsingOneSwitchesToIt()
	{
		using (Game game = Placed(1, 2))
		{
			Use(game, 1);
			game.Run("wait 1.1");
			Use(game, 2);
			// Switching sets item 1 back to placed, starts item 2, and leaves a single active item
			// timer.
			Assert.Equal(2, States()[0]);
			Assert.Equal(4, States()[1]);
			Assert.Equal(2, Granny().GetComponent<DragRigidbody>().item_mot);
			Assert.Single(Host.Objects, go => go.name == "ochi_item_t(Clone)" && Host.Active(go));
		}
	}

	[Fact]
	public void TheGrandpasOverlayFollowsHisHipsAndGoesWithThem()
	{
		using (Game game = new Game(Game.Home()))
		{
			game.Run("scene main");
			GameObject hips = Game.Find("jiji").transform.Find("Hips").gameObject;
			hips.transform.position = new Vector3(-2, 0.5f, 0);
			game.Run("wait 0.05");
			// The overlay sits 0.53 above the grandpa's hips and still follows them after the
			// item4_ji call event; positions are compared as strings.
			Assert.Equal(new Vector3(-2, 1.03f, 0).ToString(), Game.Find("jiji_g1(Clone)").transform.position.ToString());
			hips.transform.position = new Vector3(-1, 0.5f, 0);
			game.Run("event jiji_yobidashi item4_ji", "wait 0.05");
			Assert.Equal(new Vector3(-1, 1.03f, 0).ToString(), Game.Find("jiji_g1(Clone)").transform.position.ToString());
			Object.Destroy(hips);
			game.Run("wait 0.1");
			Assert.False(Game.Shown("jiji_g1(Clone)"));
		}
	}

	[Fact]
	public void AnItemInUsePutBackInTheChestLetsHerGo()
	{
		using (Game game = Placed(1))
		{
			Use(game, 1);
			GameObject user = Granny();
			game.Run("click takara");
			Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Game.Get<UISprite>("item1").color);
			game.Run("click item1", "wait 0.1");
			Assert.Equal(1, States()[0]);
			Assert.Equal(1, Game.Pref("pri_rk1"));
			Assert.False(Game.Shown("o_item1(Clone)"));
			// Putting the in-use item back in the chest removes the granny object that was using
			// it.
			Assert.True(user == null);
			Assert.Equal(0, game.Score.item_mode_b);
		}
	}
}
