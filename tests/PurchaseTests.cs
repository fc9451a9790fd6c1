/*
 * Checks paid purchases, restore and more lives. Each test sets the store to pay after Start,
 * because Start resets it to refusing payment and clears its sold list. The tests drive the same
 * commands as the menu tests and assert on the saved settings, the GUIManager screens and the
 * store's printed calls.
 */
using UnityEngine;
using Xunit;

// Paid purchases, restore and more lives: the store pays because each test makes it.
public class PurchaseTests : Scene
{
	[Fact]
	public void PaidPurchaseUnlocksThePlaneOnItsPage()
	{
		Start();
		SmartIAP.Instance().pays = true;
		// Two left swipes reach plane 2, the bomber. After the paid purchase, the menu closes with
		// Bomber saved as 1, and the page stays at -0.9.
		Play("tap play", "swipe left", "swipe left", "tap unlock2", "tap yes", "wait 0.1");
		Assert.Equal(GUIManager.MainGUI.SelectPlane, gui.currentUI);
		Assert.False(gui.purchaseMenu.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Bomber"));
		Assert.Equal(2, PlayerPrefs.GetInt("plane"));
		Assert.Equal("bomber", gui.bomberPlane.texture.name);
		Assert.Equal(-0.9f, gui.scrollBox.position.x, 3);
	}

	[Fact]
	public void PaidUnlockFromTheAlertUnlocksThePlane()
	{
		Start();
		SmartIAP.Instance().pays = true;
		// Buying from plane 1's alert unlocks the fighter at once, so the next SPlay starts the
		// game instead of reopening the alert.
		Play("tap play", "swipe left", "tap SPlay", "tap unlock2Button");
		Assert.Equal(GUIManager.MainGUI.SelectPlane, gui.currentUI);
		Assert.False(gui.planeAlert.activeSelf);
		Assert.Equal("fighterUnlocked", gui.fighterPlane.texture.name);
		Play("tap SPlay");
		Assert.Equal(GUIManager.MainGUI.GameMenu, gui.currentUI);
	}

	[Fact]
	public void RestoreUnlocksWhatTheStoreSoldThenHides()
	{
		Start();
		SmartIAP store = SmartIAP.Instance();
		store.pays = true;
		// Restore unlocks only products in the sold list, and the button stays enabled while the
		// bomber is still locked. Once both are sold, the button is disabled and a further tap
		// prints no store call.
		store.sold.Add("com.inapp.medium");
		Play("tap play", "tap restoreButton");
		Assert.True(gui.hasFighter);
		Assert.False(gui.hasBomber);
		Assert.True(gui.restoreButton.enabled);
		store.sold.Add("com.inapp.top");
		Play("tap restoreButton");
		Assert.True(gui.hasBomber);
		Assert.False(gui.restoreButton.enabled);
		Assert.DoesNotContain("SmartIAP", Play("tap restoreButton"));
	}

	[Fact]
	public void MoreLivesRevivesThePlayerAfterTheCountdown()
	{
		StartGame(JetFighter.Stealth);
		// The more-lives purchase menu is titled More Lives, and declining it returns to GameOver.
		Play("tap fire", "wait 5", "tap getMoreLives");
		Assert.Equal("More Lives", gui.planeText.text);
		Play("tap no");
		Assert.Equal(GUIManager.MainGUI.GameOver, gui.currentUI);
		Assert.False(gui.purchaseMenu.activeSelf);
		SmartIAP.Instance().pays = true;
		// The countdown advances every 0.7 seconds: frame 0 at 0.35, frame 1 at 1.05 and frame 2
		// at 1.75, with no player yet. At 2.45 the game resumes with the player back and a score
		// of 10.
		Play("tap getMoreLives", "tap yes", "wait 0.35");
		Assert.Equal(GUIManager.MainGUI.RestoreMenu, gui.currentUI);
		Assert.Equal("timerImages0", gui.counter.texture.name);
		Play("wait 0.7");
		Assert.Equal("timerImages1", gui.counter.texture.name);
		Play("wait 0.7");
		Assert.Equal("timerImages2", gui.counter.texture.name);
		Assert.False(gui.player);
		Play("wait 0.7");
		Assert.Equal(GUIManager.MainGUI.GameMenu, gui.currentUI);
		Assert.True(gui.player);
		Assert.Equal(10, GameManager.instance.score);
	}
}
