/*
 * Drives the Shop scene through Host and Play and checks the shelf offered at each level, buying
 * and selling against Score and PlayerPrefs, the cart slots, the notices, the Escape question and
 * the handbook. Shop sets the level and money and loads the scene, and the tests then find items
 * by clone name. Shelf, OnShelf and Item differ only in how they place an item: a child of
 * shop(Clone), a positive x, or an exact position such as a cart slot in
 * itemController.posItemCart. Tag reads the price from an item's only child's name, and prices are
 * looked up in PlayerPrefs under the item's name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The shop and the handbook.</summary>
public class ShopTests {
	/// <summary>The shop at this level and money, its shelf settled (the joint goes at 1.8 s).</summary>
	static void Shop (int level, int money) {
		Score.currentLevel = level;
		// Money goes into both Score fields, because buying and selling are checked against both.
		Score.score = Score.scoreNew = money;
		// One bomb in stock, so a purchase raises NumBoom to 2.
		ItemManager.num = 1;
		Play.Scene ("Shop");
		Host.Run (2);
	}

	/// <summary>The items on the shelf, in slot order.</summary>
	static GameObject[] Shelf () {
		Transform shelf = Play.Find ("shop(Clone)").transform;
		return Host.Objects.Where (g => g.GetComponent<itemController> () != null && g.transform.parent == shelf).ToArray ();
	}

	static GameObject Item (string kind, Vector3 at) {
		// Matches on exact position, so at must be a position read back from an item or a cart
		// slot.
		return Host.Objects.FirstOrDefault (g => g.name == kind + "(Clone)" && g.transform.position == at);
	}

	static GameObject OnShelf (string kind) {
		// Any clone with positive x counts as the shelf copy, which tells it from the cart copy.
		return Host.Objects.FirstOrDefault (g => g.name == kind + "(Clone)" && g.transform.position.x > 0);
	}

	static string Tag (GameObject item) {
		// Single throws unless the item has exactly one child.
		return item.transform.Cast<Transform> ().Single ().name;
	}

	static bool Shows (string text) { return Host.Drawn.Any (d => d.Text == text); }

	[Fact]
	public void ShelfDropsInThenABombIsBoughtSoldAndContinueSavesAndGoesToTarget () {
		Shop (9, 1000);
		GameObject shelf = Play.Find ("shop(Clone)");
		// By 2 s the joint and body are gone from the shelf.
		Assert.Null (shelf.GetComponent<SpringJoint2D> ());
		Assert.Null (shelf.GetComponent<Rigidbody2D> ());
		Assert.Equal (new[] { "StoneItem(Clone)", "CloverItem(Clone)", "BoomItem(Clone)", "ClockItem(Clone)" }, Shelf ().Select (g => g.name));
		foreach (GameObject g in Shelf ()) {
			Assert.InRange (g.transform.position.y, -2f, 2f);
			// Each price tag matches the PlayerPrefs price stored under the item's own name.
			Assert.Equal (PlayerPrefs.GetInt (g.name.Replace ("(Clone)", "")).ToString (), Tag (g));
		}
		Assert.Equal ("1,000", Play.Drawn ("fontStyle").Text);

		GameObject bomb = OnShelf ("BoomItem");
		Vector3 at = bomb.transform.position;
		PlayerPrefs.SetInt ("BoomItem", 75);   // an odd price: the refund rounds down
		Play.ClickObject (bomb);
		// 1000 minus the price 75 leaves 925.
		Assert.Equal (925, Score.score);
		Assert.Equal (925, Score.scoreNew);
		Assert.Equal (2, PlayerPrefs.GetInt ("NumBoom"));
		Assert.True (InstanceItem.isBoom);
		// A destroyed GameObject converts to false, so the shelf copy is gone.
		Assert.False (bomb);
		GameObject cart = Item ("BoomItem", itemController.posItemCart[0]);
		Assert.Equal (0.6f, cart.transform.localScale.x, 3);
		Assert.True (itemController.indexCart[0]);

		Play.ClickObject (cart);
		// Selling refunds half, rounded down: 75 / 2 is 37, and 925 + 37 = 962.
		Assert.Equal (962, Score.score);
		Assert.Equal (1, PlayerPrefs.GetInt ("NumBoom"));
		Assert.False (InstanceItem.isBoom);
		Assert.False (itemController.indexCart[0]);
		Assert.Equal (0, shopScript.NumItemChoose);
		// The shelf copy comes back at its old place with its tag.
		Assert.Equal ("75", Tag (Item ("BoomItem", at)));

		Play.ClickObject (Play.Find ("Continue"));
		Host.Run (0.2f);
		Assert.Equal ("Target", Host.Scene);
		Assert.Equal (10, Score.currentLevel);
		Assert.Equal (962, PlayerPrefs.GetInt ("MocScore9"));   // level 9 + 1 is a multiple of 5
		Assert.Equal (1, PlayerPrefs.GetInt ("NumBoom9"));
	}

	[Fact]
	public void TheLevelSetsHowManyKindsTheShelfOffers () {
		Shop (2, 0);
		// Level 2 offers only Stone; level 3 adds Clover.
		Assert.Equal (new[] { "StoneItem(Clone)" }, Shelf ().Select (g => g.name));
		Shop (3, 0);
		Assert.Equal (new[] { "StoneItem(Clone)", "CloverItem(Clone)" }, Shelf ().Select (g => g.name));
		string[] kinds = { "Stone", "Clover", "Boom", "Clock", "Spinach", "Magnet", "Diamond", "Snow", "SuperClaw" };
		foreach (int level in new[] { 17, 18, 30 }) {
			Shop (level, 0);
			string[] shown = Shelf ().Select (g => g.name.Replace ("Item(Clone)", "")).ToArray ();
			// The pool holds the first 6 kinds at level 17, 7 at 18 and all 9 at 30.
			int pool = level == 17 ? 6 : level == 18 ? 7 : 9;
			Assert.Equal (6, shown.Length);
			// At 17 the six shown are the whole pool; at 30 six of the nine, with no repeats and
			// in kind order.
			Assert.Equal (kinds.Take (pool).Where (shown.Contains), shown);   // distinct, from the pool, in kind order
		}
	}

	[Fact]
	public void BuyingNeedsTheMoneyAndAFreeCartSlotAndSellingFreesTheSlot () {
		Shop (11, 5000);
		int Price (string kind) { return PlayerPrefs.GetInt (kind + "Item"); }
		// The total is read before buying; a purchase at 5000 leaves 5000 - paid.
		int paid = Price ("Stone") + Price ("Clover") + Price ("Clock");
		foreach (string kind in new[] { "Stone", "Clover", "Clock" })
			Play.ClickObject (OnShelf (kind + "Item"));
		Assert.Equal (5000 - paid, Score.score);
		Assert.True (InstanceItem.isStone && InstanceItem.isClover && InstanceItem.isClock);
		// Purchases fill the cart slots in order, so Clover, bought second, sits at slot 1.
		Assert.NotNull (Item ("CloverItem", itemController.posItemCart[1]));
		Assert.NotNull (Item ("ClockItem", itemController.posItemCart[2]));

		// a fourth: the full-slot notice (it replaces the opening one) and nothing bought
		Play.ClickObject (OnShelf ("SpinachItem"));
		Assert.NotNull (Play.Find ("fullslot(Clone)"));
		Assert.Null (Play.Find ("matgia(Clone)"));
		Assert.Equal (5000 - paid, Score.score);
		Assert.False (InstanceItem.isSpinach);
		// The full-slot notice is gone within 4 s.
		Host.Run (4);
		Assert.Null (Play.Find ("fullslot(Clone)"));

		// short of money: the money notice first, no full-slot notice, for two seconds
		Score.score = Price ("Spinach") - 1;
		Play.ClickObject (OnShelf ("SpinachItem"));
		Assert.True (Shows ("Not enough money"));
		Assert.Null (Play.Find ("fullslot(Clone)"));
		Assert.Equal (Price ("Spinach") - 1, Score.score);
		Host.Run (2.1f);
		Assert.False (Shows ("Not enough money"));

		// selling the middle one frees its slot; the exact price is enough and lands there
		Play.ClickObject (Item ("CloverItem", itemController.posItemCart[1]));
		// Selling Clover adds half its price, by integer division.
		Assert.Equal (Price ("Spinach") - 1 + Price ("Clover") / 2, Score.score);
		Assert.NotNull (OnShelf ("CloverItem"));
		Score.score = Price ("Spinach");
		Play.ClickObject (OnShelf ("SpinachItem"));
		// The exact price is enough and leaves 0.
		Assert.Equal (0, Score.score);
		Assert.True (InstanceItem.isSpinach);
		// Spinach takes slot 1, the one freed by the sale.
		Assert.NotNull (Item ("SpinachItem", itemController.posItemCart[1]));
		Assert.Equal (3, shopScript.NumItemChoose);
	}

	[Fact]
	public void EscapeOpensTheBackToMenuQuestionOnceAndTheShelfWaits () {
		Shop (0, 1000);
		Host.Key (KeyCode.Escape);
		Host.Key (KeyCode.Escape);
		// A second Escape opens no second question, the handbook button is hidden, and the shelf
		// ignores a purchase.
		Assert.Single (Host.Objects, g => g.name == "QuestionBackMenu(Clone)");
		Assert.Null (Play.Drawn ("HandStyle"));
		Play.ClickObject (OnShelf ("StoneItem"));
		Assert.Equal (1000, Score.score);

		Play.ClickObject (Play.Find ("close"));
		Assert.Null (Play.Find ("QuestionBackMenu(Clone)"));
		Play.ClickObject (OnShelf ("StoneItem"));
		// With the question closed, buying Stone works again.
		Assert.Equal (1000 - PlayerPrefs.GetInt ("StoneItem"), Score.score);
	}

	[Fact]
	public void HandbookOpensShowsTheCloverAndClosesOnlyWhenReleasedOnClose () {
		Shop (0, 1000);
		Play.ClickButton ("HandStyle");
		// While the handbook is open the shelf ignores a purchase and its button is hidden.
		Assert.True (shopScript.handbook);
		Assert.NotNull (Play.Find ("Handbook(Clone)"));
		Play.ClickObject (OnShelf ("StoneItem"));   // the shelf waits while it is open
		Assert.Equal (1000, Score.score);
		Assert.Null (Play.Drawn ("HandStyle"));

		Play.ClickObject (Play.Find ("lucky-flower"));
		// Clicking the clover picture shows its name and a detail text that mentions the pocket.
		Assert.True (Shows ("Lucky Clover"));
		Assert.Contains ("\"?\" pocket", Play.Drawn ("fontStyleDetail").Text);

		// pressed on close, dragged off, released: stays open
		Host.MouseDown (750, 90);
		Host.Step ();
		Host.MouseMove (600, 400);
		Host.Step ();
		Host.MouseUp ();
		Host.Step ();
		Assert.NotNull (Play.Find ("Handbook(Clone)"));

		// A press and release on close shuts it; the extra frame lets the handbook go before the
		// checks.
		Play.ClickObject (Play.Find ("close"));
		Host.Step ();
		Assert.False (shopScript.handbook);
		Assert.Null (Play.Find ("Handbook(Clone)"));
		Assert.NotNull (Play.Drawn ("HandStyle"));
		Play.ClickObject (OnShelf ("StoneItem"));
		Assert.Equal (1000 - PlayerPrefs.GetInt ("StoneItem"), Score.score);
	}
}
