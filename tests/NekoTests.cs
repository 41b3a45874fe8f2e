/*
 * Drives the cat scene through the Game harness with scripted input commands and then checks the
 * cat's Animator, the camera_maneger component, UI sprites and stored prefs. Unlocked starts most
 * tests past the tutorial, with the touch unlock keys already saved. The first test starts from a
 * fresh Game and clicks through prompts t1, t2 and t25 to reach the same touches. Camera2 and Cat
 * look objects up by name on every call, so each call reads whatever instance exists at that
 * moment.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NekoTests
{
	static Game Unlocked(object prefs = null)
	{
		// The caller's prefs replace this whole default save rather than merging with it, so any
		// unlock key the caller leaves out stays locked.
		Game game = new Game(prefs ?? Game.Saved(new { main_tuto = 100, tap_rock = 1, drag_rock = 1, mochiage_rock = 1, takara_item_rock = 1, s_tap_rock = 1, s_drag_rock = 1, s_takara_item_rock = 2 }));
		game.Run("scene neko");
		return game;
	}

	static CameraMove2 Camera2()
	{
		return Game.Get<CameraMove2>("camera_maneger");
	}

	static GameObject Cat()
	{
		// Unity names instantiated copies with "(Clone)", so this finds the spawned cat; once it
		// swaps to the ragdoll the object is no longer shown.
		return Game.Find("neko_m(Clone)");
	}

	[Fact]
	public void TapsPlayMotionsAndStrokingPaysAndZoomsAsTheTutorialOpensThemUp()
	{
		using (Game game = new Game())
		{
			game.Run("scene neko", "wait 1");
			// Clicking each of the first two prompts and firing its delete_o event dismisses it,
			// which brings the tutorial to the tap step.
			foreach (string step in new[] { "t1", "t2" }) game.Run("click " + step, "event " + step + " delete_o");
			game.Run("press Head", "release", "wait 0.1");
			Assert.True(Host.Flag(Cat().GetComponent<Animator>(), "act1"));
			game.Run("wait 1.5");
			Assert.True(Game.Shown("t25"));
			// By the time t25 appears, the earlier tap has already paid gold.
			Assert.True(game.Score.gold_t > 0);
			game.Run("click t25", "event t25 delete_o", "wait 2");
			int gold = game.Score.gold_t;
			// A stroke must zoom the field of view to 20 and add at least 2 gold within one
			// second; the pref must match the in-memory score, so stroking saves as it pays.
			game.Run("press Head", "move 320 330", "wait 1");
			Assert.Equal(20, Camera2().MainCamera.fieldOfView);
			Assert.True(game.Score.gold_t >= gold + 2);
			Assert.Equal(game.Score.gold_t, Game.Pref("gold_t"));
			game.Run("release", "wait 1.6");
			Assert.True(Game.Shown("t27"));
		}
	}

	[Fact]
	public void MovingMoreThanTwentyPixelsMakesATouchAStroke()
	{
		using (Game game = Unlocked())
		{
			// The first move keeps isClick at 2; moving 20 pixels further turns it into 10, the
			// stroke state.
			game.Run("press Head", "move 320 390", "wait 0.1");
			Assert.Equal(2, Camera2().isClick);
			game.Run("move 320 370");
			Assert.Equal(10, Camera2().isClick);
		}
	}

	[Fact]
	public void HoldingFillsTheGaugeLiftsTheCatAndLettingGoDropsARagdoll()
	{
		using (Game game = Unlocked())
		{
			game.Run("press Head", "wait 0.25");
			float part = Game.Get<UISprite>("t_ui").fillAmount;
			// The loose bounds only require the gauge to be partly filled after 0.25 s, without
			// pinning the fill rate.
			Assert.InRange(part, 0.01f, 0.99f);
			// Once the gauge has filled, isClick is 4 and dragging up to screen y 600 lifts the
			// cat above 0.5.
			game.Run("wait 0.3", "move 320 600", "wait 0.5");
			Assert.Equal(4, Camera2().isClick);
			Assert.True(Cat().transform.position.y > 0.5f);
			game.Run("release", "wait 1.5");
			// On release the cat model is hidden and a "neko_rag(Clone)" object takes its place;
			// its hit_yuka flag must be set once it lands.
			Assert.False(Game.Shown("neko_m(Clone)"));
			Assert.True(Game.Get<return_model2>("neko_rag(Clone)").hit_yuka);
		}
	}

	[Fact]
	public void LockedTouchesDoNothing()
	{
		// Only s_tap_rock and s_drag_rock are saved here, so tap_rock, drag_rock and mochiage_rock
		// are missing and tap, stroke and hold must all stay inert.
		using (Game game = Unlocked(Game.Saved(new { main_tuto = 100, s_tap_rock = 1, s_drag_rock = 1 })))
		{
			game.Run("press Head", "release", "wait 0.1");
			Assert.False(Host.Flag(Cat().GetComponent<Animator>(), "act1"));
			game.Run("press Head", "move 320 330", "wait 0.5", "release");
			Assert.Equal(0, game.Score.gold_t);
			game.Run("press Head", "wait 0.6");
			Assert.Equal(0, Game.Get<UISprite>("t_ui").fillAmount);
			Assert.Equal(0, Cat().transform.position.y, 2);
		}
	}

	[Fact]
	public void APlacedItemIsSavedAndTheCatWalksTurnsAndUsesItUntilTheTimeIsUp()
	{
		using (Game game = Unlocked())
		{
			// Pressing empty floor, firing obj_haichi 3 on camera_maneger and dragging before
			// release places item 3.
			game.Run("press 200 300", "event camera_maneger obj_haichi 3", "move 150 330", "release", "wait 2");
			GameObject item = Game.Find("o_item_3(Clone)");
			// The placed item rests at height 0.2, pri_rk3 becomes 2, and its position is saved
			// under item_fv3 through PlayerPrefsX.
			Assert.Equal(0.2f, item.transform.position.y, 2);
			Assert.Equal(2, Game.Pref("pri_rk3"));
			Assert.Equal(item.transform.position.x, PlayerPrefsX.GetVector3("item_fv3").x, 3);
			game.Run("press o_item_3(Clone)", "release", "wait 0.3");
			// Tapping the item turns the cat toward it by more than 5 degrees.
			Assert.True(Cat().transform.eulerAngles.y > 5);
			game.Run("wait 3");
			Assert.Equal(13, Camera2().item_use);
			Assert.Equal("box_mot", Host.State(item.GetComponent<Animator>()));
			Assert.InRange(Cat().transform.eulerAngles.y, 0, 3);
			// item_use stays 13 until about 40 s after the tap and is back to 0 by about 44 s (0.3
			// + 3 + 37 and then + 4).
			game.Run("wait 37");
			Assert.Equal(13, Camera2().item_use);
			game.Run("wait 4");
			Assert.Equal(0, Camera2().item_use);
		}
	}

	[Fact]
	public void TappingTheCatEndsAnItemUse()
	{
		using (Game game = Unlocked())
		{
			game.Run("press 200 300", "event camera_maneger obj_haichi 3", "move 150 330", "release", "wait 2");
			// Tapping waist_n 3.5 s into the use sets item_use to 4, and it returns to 0 within
			// 2.5 s.
			game.Run("press o_item_3(Clone)", "release", "wait 3.5", "press waist_n", "release");
			Assert.Equal(4, Camera2().item_use);
			game.Run("wait 2.5");
			Assert.Equal(0, Camera2().item_use);
		}
	}

	[Fact]
	public void LeftAloneTheCatWandersOnTheFloorThenSleepsAndATapWakesIt()
	{
		using (Game game = Unlocked())
		{
			game.Run("press Head", "release", "wait 6");
			Assert.True(Cat().GetComponent<neko1>().ai_on);
			float turned = 0;
			// Polls every 0.1 s for up to 300 steps (30 s) until nemuru is set. min(y, 360 - y)
			// measures a turn either way, so a heading of 350 counts as 10 degrees.
			for (int i = 0; i < 300 && Cat().GetComponent<neko1>().nemuru == 0; i++)
			{
				game.Run("wait 0.1");
				float y = Cat().transform.eulerAngles.y;
				turned = System.Math.Max(turned, System.Math.Min(y, 360 - y));
			}
			Assert.True(turned > 5);
			// If the loop ran out instead of the cat falling asleep, nemuru would still be 0 and
			// this fails.
			Assert.Equal(1, Cat().GetComponent<neko1>().nemuru);
			Assert.Equal(0, Cat().transform.position.y, 3);
			game.Run("press Head", "release");
			Assert.Equal(0, Cat().GetComponent<neko1>().nemuru);
		}
	}
}
