/*
 * Tests the granny in the main scene: lifting her by the hips, throwing her into a ragdoll, the
 * timed get-up after she lands, what forbids a lift, the push back from a wall, and camera swipes.
 * Each test boots a home save, drives it with press, move, release and wait commands, and then
 * reads her components.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GrannyTests
{
	/// <summary>
	/// Single fails unless exactly one object carries the ochi_main tag, so the standing model and
	/// the ragdoll can never both be present.
	/// </summary>
	static GameObject Granny()
	{
		return GameObject.FindGameObjectsWithTag("ochi_main").Single();
	}

	static Vector3 Hips()
	{
		return Granny().transform.Find("Hips").position;
	}

	/// <summary>
	/// Presses on her hips (the grandpa has a Hips too).
	/// </summary>
	internal static void PressHer(Game game)
	{
		// The invariant culture always gives a dot as the decimal separator in the command,
		// whatever the machine's locale; Value throws if ScreenPoint returns no point.
		Vector3 p = Host.ScreenPoint(Granny().transform.Find("Hips").gameObject).Value;
		game.Run("press " + p.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + p.y.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	[Fact]
	public void SheIsCarriedThrownAndGetsUpOnTheFloor()
	{
		using (Game game = new Game(Game.Home()))
		{
			game.Run("scene main");
			PressHer(game);
			game.Run("move 200 500");
			GameObject standing = Granny();
			Assert.True(standing.GetComponent<DragRigidbody>().mochiage);
			Assert.True(Hips().y > 1.5f);
			Assert.True(Hips().x > 1);
			Assert.True(Game.Find("MainCamera").transform.position.x > 0.3f);
			game.Run("release", "wait 0.2");
			// Letting go replaces the standing object with a ragdolled one, so the old reference
			// now compares equal to null.
			Assert.True(standing == null);
			GameObject ragdoll = Granny();
			Assert.True(ragdoll.GetComponent<RagdollHelper>().ragdolled);
			Assert.False(ragdoll.GetComponent<Animator>().enabled);
			Assert.False(ragdoll.GetComponent<return_model>().hit_yuka);
			game.Run("wait 1");
			Assert.True(ragdoll.GetComponent<return_model>().hit_yuka);
			// On the floor, the root lies at y 0, the hips at 0.9, and the animator is in the fw
			// state.
			Assert.Equal(0, ragdoll.transform.position.y);
			Assert.Equal(0.9f, Hips().y, 3);
			Assert.Equal("fw", Host.State(ragdoll.GetComponent<Animator>()));
			game.Run("wait 1.6");
			Assert.False(ragdoll.GetComponent<RagdollHelper>().ragdolled);
			Assert.Equal("idle", Host.State(ragdoll.GetComponent<Animator>()));
			PressHer(game);
			Assert.True(ragdoll.GetComponent<DragRigidbody>().mochiage);
		}
	}

	[Fact]
	public void SheGetsUpOneAndAHalfSecondsAfterTouchingTheFloor()
	{
		using (Game game = new Game(Game.Home(new { main_tuto = 1 })))
		{
			game.Run("scene main", "press Hips", "release");
			return_model fallen = Granny().GetComponent<return_model>();
			while (!fallen.hit_yuka) game.Run("wait 0.02");
			// At 1.45 s she is still down and the tutorial is still at 1; by 1.55 s she is up, the
			// step is 3 and hint t3 shows.
			game.Run("wait 1.45");
			Assert.True(Granny().GetComponent<RagdollHelper>().ragdolled);
			Assert.Equal(1, game.Score.main_tuto);
			game.Run("wait 0.1");
			Assert.False(Granny().GetComponent<RagdollHelper>().ragdolled);
			Assert.Equal(3, game.Score.main_tuto);
			Assert.True(Game.Shown("t3"));
		}
	}

	[Fact]
	public void SheCannotBeLiftedBeforeTheTutorialAllowsItOrWithTheChestOpen()
	{
		using (Game game = new Game(Game.Home(new { main_tuto = 1, main_tuto_rock = 0 })))
		{
			game.Run("scene main", "press Hips");
			Assert.False(Granny().GetComponent<DragRigidbody>().mochiage);
			game.Run("release");
			game.Score.main_tuto_rock = 1;
			game.Score.takara_open = true;
			// Even with the tutorial lock cleared, an open chest still blocks the lift.
			game.Run("press Hips");
			Assert.False(Granny().GetComponent<DragRigidbody>().mochiage);
		}
	}

	[Fact]
	public void LetGoAgainstAWallSheIsPushedBackIntoTheRoom()
	{
		using (Game game = new Game(Game.Home()))
		{
			game.Run("scene main");
			Granny().transform.position = new Vector3(-4.2f, 0, 0);
			Game.Find("MainCamera").transform.position = new Vector3(-3, 1.45f, 5.5f);
			game.Run("press Hips");
			// With her at x -4.2 and the camera moved to reach her, the press marks the wall as
			// touched; release disables its collider, pushes her hips along +x at more than 4 per
			// second, and re-enables the collider within a second.
			Assert.True(Game.Get<col_r>("col_r").col_touch);
			game.Run("release");
			Assert.False(Game.Get<BoxCollider>("col_r").enabled);
			Assert.True(Granny().transform.Find("Hips").GetComponent<Rigidbody>().velocity.x > 4);
			game.Run("wait 1");
			Assert.True(Game.Get<BoxCollider>("col_r").enabled);
		}
	}

	[Fact]
	public void ASwipeOnTheFloorMovesTheCamera()
	{
		using (Game game = new Game(Game.Home()))
		{
			game.Run("scene main", "press 320 150", "move 120 150");
			Assert.True(Game.Find("MainCamera").transform.position.x < -0.1f);
			float x = Game.Find("MainCamera").transform.position.x;
			game.Run("release", "wait 1");
			// The camera stays where the swipe left it and does not drift back.
			Assert.Equal(x, Game.Find("MainCamera").transform.position.x, 3);
		}
	}
}
