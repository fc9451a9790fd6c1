/*
 * Checks the menu screens with the store refusing payment, using Scene's Start and Play. Each test
 * rebuilds the scene from cleared saved settings, sends tap, swipe and wait commands, and then
 * asserts on GUIManager state, on saved settings and on the console text those commands printed.
 * Play clears the log before each batch, so its return value holds only that batch's output.
 * Reading log.ToString() right after Start shows everything printed while the scene was built. The
 * tests share static instances and saved settings, so they run one at a time.
 */
using UnityEngine;
using Xunit;

// The menus, with the store unpaid: start, main menu, settings, plane selection, locked planes, purchases, restore, ads and the menu character.
public class MenuTests : Scene
{
	[Fact]
	public void StartOpensTheMainMenuWithTheSavedSettings()
	{
		// The save action runs before Host.Build, so the game wakes with music off, effects off
		// and plane 2 chosen.
		Start(() => { PlayerPrefs.SetInt("canPlaySound", 0); PlayerPrefs.SetInt("canPlayFX", 0); PlayerPrefs.SetInt("plane", 2); });
		string woke = log.ToString();
		Assert.Contains("Chartboost: init", woke);
		Assert.Contains("Chartboost: showInterstitial", woke);
		// With music saved as 0, no audio play is printed while the scene is built.
		Assert.DoesNotContain("AudioSource: play", woke);
		Assert.Equal(GUIManager.MainGUI.MainMenu, gui.currentUI);
		Assert.Equal("offImage", gui.sound.texture.name);
		Assert.Equal("offImage", gui.soundFX.texture.name);
		Assert.Contains("  Fade: ", Play("wait 0.1"));
		// Plane 2 was only chosen, never owned, so SPlay opens the unlock alert with its price.
		Play("tap play", "tap SPlay");
		Assert.Equal("Unlock FOR $1.99 ?", gui.textPrice.text);
	}

	[Fact]
	public void MainMenuOpensEachOfItsScreens()
	{
		Start();
		Assert.Contains("Chartboost: showMoreApps", Play("tap moreApps"));
		Assert.Contains("GoogleGPGS: ShowAllLeaderboards", Play("tap leaderboard"));
		Play("tap settings");
		Assert.True(gui.settingsMenu.activeSelf);
		// setBack returns to the main menu first, which makes play reachable.
		Play("tap setBack", "tap play");
		Assert.Equal(GUIManager.MainGUI.SelectPlane, gui.currentUI);
		Assert.False(gui.mainMenu.activeSelf);
	}

	[Fact]
	public void SettingsTurnMusicAndEffectsOffAndOn()
	{
		Start();
		// Deleted settings leave music on by default.
		Assert.Contains("AudioSource: play MainMenu (loop)", log.ToString());
		Play("tap settings");
		// Each tap on sound toggles it: off stops the music, saves 0 and shows offImage, and the
		// next tap plays again.
		Assert.Contains("AudioSource: stop Settings", Play("tap sound"));
		Assert.Equal("offImage", gui.sound.texture.name);
		Assert.Equal(0, PlayerPrefs.GetInt("canPlaySound"));
		Assert.Contains("AudioSource: play Settings", Play("tap sound"));
		Assert.Equal("onImage", gui.sound.texture.name);
		Play("tap soundFX");
		Assert.Equal("offImage", gui.soundFX.texture.name);
		// Effects are now off, so leaving settings prints no one-shot sound.
		Assert.DoesNotContain("play once", Play("tap setBack"));
		Assert.Equal(GUIManager.MainGUI.MainMenu, gui.currentUI);
	}

	[Fact]
	public void SwipesPageThroughThePlanes()
	{
		Start();
		// A right swipe on the first page leaves plane 0 selected.
		Play("tap play", "swipe right");
		Assert.Equal(0, PlayerPrefs.GetInt("plane"));
		Assert.Equal("fighterLocked", gui.fighterPlane.texture.name);
		Assert.Equal("bomberLocked", gui.bomberPlane.texture.name);
		// A left swipe advances one page and, with effects on, plays Swipe once.
		Assert.Contains("AudioSource: play once Swipe", Play("swipe left"));
		Assert.Equal(1, PlayerPrefs.GetInt("plane"));
		// The description shows only its first letter right after the swipe and is complete two
		// seconds later.
		Assert.Equal("B", gui.descriptionText.text);
		Play("wait 2");
		Assert.Equal("BULLETS AND LIMITED MISSILES", gui.descriptionText.text);
		// Each page shifts the scroll box by -0.45, so page 1 sits at -0.45 and page 2 at -0.9.
		Assert.Equal(-0.45f, gui.scrollBox.position.x, 3);
		// Plane 2 is the last page, so the second of these swipes stays on it.
		Play("swipe left", "swipe left", "wait 2");
		Assert.Equal(2, PlayerPrefs.GetInt("plane"));
		Assert.Equal(-0.9f, gui.scrollBox.position.x, 3);
		// A right swipe given 40 still moves back one page, to plane 1 at -0.45.
		Play("swipe right 40", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("plane"));
		Assert.Equal(-0.45f, gui.scrollBox.position.x, 3);
		Play("tap SBack");
		Assert.Equal(GUIManager.MainGUI.MainMenu, gui.currentUI);
	}

	[Fact]
	public void PlayingALockedPlaneOpensTheUnlockAlert()
	{
		Start();
		// Plane 1 is locked on a fresh start, and its alert sells com.inapp.medium at $0.99.
		Play("tap play", "swipe left", "tap SPlay");
		Assert.Equal(GUIManager.MainGUI.PlaneAlert, gui.currentUI);
		Assert.Equal("Unlock FOR $0.99 ?", gui.textPrice.text);
		Assert.Contains("SmartIAP: Purchase com.inapp.medium", Play("tap unlock2Button"));
		Play("tap useButton");
		Assert.Equal(GUIManager.MainGUI.SelectPlane, gui.currentUI);
		Assert.False(gui.planeAlert.activeSelf);
	}

	[Fact]
	public void UnpaidPurchaseLeavesThePlaneLocked()
	{
		Start();
		// Without a swipe, unlock2 offers the top product at $1.99.
		Play("tap play", "tap unlock2");
		Assert.Equal("FOR $1.99 ?", gui.priceText.text);
		Assert.Equal("HellFire with UNLIMITED missiles", gui.planeText.text);
		// The store does not pay, so the purchase is printed but the menu stays open.
		Assert.Contains("SmartIAP: Purchase com.inapp.top", Play("tap yes"));
		Assert.Equal(GUIManager.MainGUI.PurchaseMenu, gui.currentUI);
		// Restore finds nothing sold, so selection returns with both planes still locked.
		Assert.Contains("SmartIAP: RestoreCompletedTransactions", Play("tap no", "tap restoreButton"));
		Assert.Equal(GUIManager.MainGUI.SelectPlane, gui.currentUI);
		Assert.False(gui.purchaseMenu.activeSelf);
		Assert.False(gui.hasBomber || gui.hasFighter);
	}

	[Fact]
	public void EachMenuFadeEndsWithAnInterstitial()
	{
		Start();
		Play("tap settings");
		// The interstitial after the settings fade comes between 2 and 2.5 seconds.
		Assert.DoesNotContain("Chartboost", Play("wait 2"));
		Assert.Contains("Chartboost: showInterstitial", Play("wait 0.5"));
	}

	[Fact]
	public void MenuCharacterMovesOnlyOnTheMainMenu()
	{
		Start();
		// The character's texture changes within a quarter second on the main menu and stays fixed
		// in settings.
		GUITexture character = gui.charAnim.GetComponent<GUITexture>();
		Texture before = character.texture;
		Play("wait 0.25");
		Assert.NotSame(before, character.texture);
		Play("tap settings");
		before = character.texture;
		Play("wait 0.25");
		Assert.Same(before, character.texture);
	}
}
