/*
 * Tests the treasure chest in the main scene using Game commands and the pri_rk prefs, where,
 * judging by these tests, 0 means not owned, 1 in the chest and 2 out in the room. Dragging an
 * item out saves its position under item_fv keys and greys its chest icon, and clicking that icon
 * puts the item back. The chest opens only when it is unlocked and the granny is not held. While
 * item_lock is set, the items still in the chest show a lock.
 */
using UnityEngine;
using Xunit;

public class ChestTests
{
	/// <summary>
	/// Reads the world position that PlayerPrefsX holds for item n, the same key the drag writes.
	/// </summary>
	static Vector3 Saved(int n)
	{
		return PlayerPrefsX.GetVector3("item_fv" + n);
	}

	[Fact]
	public void AnItemDraggedOutOfTheChestStaysInTheRoomUntilPutBack()
	{
		using (Game game = new Game(Game.Home(new { pri_rk2 = 0 })))
		{
			game.Run("scene main", "click takara");
			Assert.True(game.Score.takara_open);
			Assert.True(Game.Shown("itemb1"));
			Assert.False(Game.Shown("itemb2"));
			Assert.True(Game.Shown("itemr2"));
			// Drags the icon 250 units down out of the panel; during the two seconds the item
			// settles at y 0.2 and turns kinematic, and the chest closes.
			game.Run("dragui item1 0 -250", "release", "wait 2");
			Assert.False(game.Score.takara_open);
			GameObject item = Game.Find("o_item1(Clone)");
			Assert.Equal(0.2f, item.transform.position.y, 3);
			Assert.True(item.GetComponent<Rigidbody>().isKinematic);
			Assert.Equal(2, Game.Pref("pri_rk1"));
			Assert.Equal(item.transform.position.z, Saved(1).z, 3);
			game.Run("event hako hihyouji");
			Assert.False(Game.Shown("takara_base(Clone)"));
			game.Run("scene main");
			Assert.Equal(Saved(1).x, Game.Find("o_item1(Clone)").transform.position.x, 3);
			game.Run("click takara");
			// Half grey marks an item that is out in the room.
			Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Game.Get<UISprite>("item1").color);
			game.Run("click item1");
			Assert.False(Game.Shown("o_item1(Clone)"));
			Assert.Equal(1, Game.Pref("pri_rk1"));
		}
	}

	[Fact]
	public void TheChestOpensOnlyWhenUnlockedAtTheTutorialStepAndWithTheGrannyOnTheFloor()
	{
		using (Game game = new Game(Game.Home(new { main_takara_rock = 0 })))
		{
			game.Run("scene main", "click takara");
			Assert.False(Game.Shown("takara_base(Clone)"));
			// With the step at 2 and the tutorial lock cleared, hint t3 appears on the next frame,
			// and opening the chest then moves the step to 5 and sets the lock.
			game.Score.main_tuto = 2;
			game.Score.main_tuto_rock = 0;
			game.Run("wait 0.1");
			Assert.True(Game.Shown("t3"));
			game.Run("click takara");
			Assert.True(Game.Shown("takara_base(Clone)"));
			Assert.Equal(5, game.Score.main_tuto);
			Assert.Equal(1, game.Score.main_tuto_rock);
		}
		using (Game game = new Game(Game.Home()))
		{
			game.Run("scene main", "press Hips", "click takara");
			Assert.False(Game.Shown("takara_base(Clone)"));
		}
	}

	[Fact]
	public void AnItemNotOwnedCannotBeDraggedOut()
	{
		using (Game game = new Game(Game.Home()))
		{
			game.Run("scene main", "click takara", "dragui item3 0 -250", "release", "wait 0.5");
			Assert.False(Game.Shown("o_item3(Clone)"));
			Assert.True(game.Score.takara_open);
		}
	}

	[Fact]
	public void WhileAnItemIsInUseTheChestsOtherItemsShowALock()
	{
		using (Game game = new Game(Game.Home(new { pri_rk3 = 1, pri_rk4 = 2 })))
		{
			game.Run("scene main", "click takara");
			game.Score.item_lock = 1;
			game.Run("wait 0.05");
			// item3 is in the chest, so it shows a lock; item4 is in the room and item5 is not
			// owned, so neither does.
			Assert.True(Game.Get<takara_item>("item3").u_lock.activeSelf);
			Assert.False(Game.Get<takara_item>("item4").u_lock.activeSelf);
			Assert.False(Game.Get<takara_item>("item5").u_lock.activeSelf);
			game.Score.item_lock = 0;
			game.Run("wait 0.05");
			Assert.False(Game.Get<takara_item>("item3").u_lock.activeSelf);
		}
	}
}
