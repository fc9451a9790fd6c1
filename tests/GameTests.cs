/*
 * Plays whole games in the scene the Scene base sets up, driving them with command strings and
 * checking the screen, score, level, shots and enemies. The text Play returns is searched for
 * lines the stubs log, such as played clips and ad calls. Timings follow EnemyManager: an enemy
 * each second at the player's x, taking 4 s to come down 10 units at 2.5 a second, and 10 points a
 * kill.
 */
using UnityEngine;
using Xunit;

// The game: play, fire, missiles, pause, game over and a cleared level.
public class GameTests : Scene
{
	[Fact]
	public void PlayStartsTheGameAfterTheFade()
	{
		Start();
		Play("tap play", "tap SPlay");
		Assert.Equal(GUIManager.MainGUI.GameMenu, gui.currentUI);
		Assert.Equal((int)gui.gameLayer, gui.mainCamera.cullingMask);
		Assert.False(gui.player);
		// The game starts only when the one-second FadeTexture fade has run out, so there is no
		// player before the wait and 1.5 s is enough.
		Assert.Contains("AudioSource: play JetFLying", Play("wait 1.5"));
		Assert.Equal(JetFighter.Stealth, gui.player.plane);
		Assert.False(gui.missile.enabled);
	}

	[Fact]
	public void FiredBulletsAreSpacedAndKillEnemies()
	{
		StartGame(JetFighter.Stealth);
		// The second tap at the same moment adds no shot, while one 0.1 s later does.
		Assert.Contains("AudioSource: play once Fire", Play("tap fire", "tap fire"));
		Assert.Single(enemies.shots);
		Play("wait 0.1", "tap fire");
		Assert.Equal(2, enemies.shots.Count);
		Play("wait 1");
		// Two kills at 10 points each make 20.
		Assert.Equal(20, GameManager.instance.score);
	}

	[Fact]
	public void FighterLaunchesCountedMissilesOnCooldown()
	{
		StartGame(JetFighter.Fighter);
		Assert.True(gui.missile.enabled);
		Assert.Equal("20", gui.missileCountText.text);
		Play("tap missile", "tap missile");
		Assert.Equal("19", gui.missileCountText.text);
		Assert.Equal("Missile", Assert.Single(enemies.shots).name);
		// The immediate second tap had not waited out the cooldown, but one second has, so two
		// launches leave 18 of 20.
		Play("wait 1", "tap missile");
		Assert.Equal(18, gui.missileCount);
		Play("wait 1");
		Assert.Equal(20, GameManager.instance.score);
	}

	[Fact]
	public void FighterWithoutMissilesLaunchesNothing()
	{
		StartGame(JetFighter.Fighter);
		gui.missileCount = 1;
		Play("tap missile", "wait 1", "tap missile");
		Assert.Equal(0, gui.missileCount);
		Assert.Equal(0.2f, gui.missile.color.a);
		Assert.False(gui.missileCountText.enabled);
	}

	[Fact]
	public void BomberMissilesAreUnlimitedAndUncounted()
	{
		StartGame(JetFighter.Bomber);
		Play("tap missile");
		Assert.Equal(9999, gui.missileCount);
		Assert.True(gui.missile.enabled);
		Assert.False(gui.missileCountText.enabled);
	}

	[Fact]
	public void PauseFreezesAndChangePlaneResumesTheSameGame()
	{
		StartGame(JetFighter.Fighter);
		Play("tap fire", "wait 1");
		Assert.Contains("Chartboost: showInterstitial", Play("tap pause"));
		Assert.True(gui.pauseMenu.activeSelf);
		float y = enemies.enemies[0].position.y;
		Play("wait 1");
		// Pausing disables EnemyManager, whose Update is what moves the enemies, so the y stays
		// put.
		Assert.Equal(y, enemies.enemies[0].position.y);
		Play("tap Resume", "wait 0.1");
		Assert.True(enemies.enemies[0].position.y < y);
		Play("tap pause", "tap changePlane", "wait 2.5", "tap SBack");
		Assert.Equal(GUIManager.MainGUI.SelectPlane, gui.currentUI);
		Assert.False(gui.SBack.enabled);
		Play("swipe right", "tap SPlay");
		Assert.Equal(JetFighter.Stealth, gui.player.plane);
		Assert.False(enemies.enabled);
		// Changing plane keeps the paused game: after its one-second fade FadeTexture resumes it
		// instead of restarting, so the score stays 10.
		Play("wait 1.5");
		Assert.True(enemies.enabled);
		Assert.Equal(10, GameManager.instance.score);
		Play("tap pause", "tap Quit");
		Assert.Equal(GUIManager.MainGUI.MainMenu, gui.currentUI);
		Assert.False(gui.player);
		Assert.Empty(enemies.enemies);
	}

	[Fact]
	public void AnEnemyReachingThePlayerEndsTheGame()
	{
		StartGame(JetFighter.Stealth);
		Play("tap fire", "wait 1");
		// An enemy nobody shoots needs about 4 s to reach the player at y 0, which ends the game
		// and submits the score.
		Assert.Contains("GoogleGPGS: SubmitScore YOUR_LEADERBOARD_ID 10", Play("wait 4"));
		Assert.Equal(GUIManager.MainGUI.GameOver, gui.currentUI);
		Assert.Equal(1, PlayerPrefs.GetInt("overTime"));
		Assert.False(gui.player);
		Assert.Contains("Chartboost: showInterstitial", Play("wait 2.5"));
		Play("tap play_again");
		Assert.Equal(0, GameManager.instance.score);
		Assert.True(gui.player);
		Play("wait 6", "tap main_menu");
		Assert.Equal(GUIManager.MainGUI.MainMenu, gui.currentUI);
		Assert.Equal((int)gui.guiLayer, gui.mainCamera.cullingMask);
		Assert.Empty(enemies.enemies);
	}

	[Fact]
	public void EveryFifthGameOverShowsAVideoAd()
	{
		// Starting from 3, this game over is the fourth and the next one the fifth, which shows
		// the video ad and resets the count.
		Start(() => PlayerPrefs.SetInt("overTime", 3));
		string fourth = Play("tap play", "tap SPlay", "wait 9.5");
		Assert.Contains("Chartboost: showInterstitial", fourth);
		Assert.DoesNotContain("AdColony", fourth);
		Assert.Contains("AdColony: ShowVideoAd", Play("tap play_again", "wait 8.5"));
		Assert.Equal(0, PlayerPrefs.GetInt("overTime"));
	}

	[Fact]
	public void NoGameOverWhileCollisionIsOff()
	{
		StartGame(JetFighter.Stealth);
		gui.player.candetectCollision = false;
		Play("wait 6");
		Assert.Equal(GUIManager.MainGUI.GameMenu, gui.currentUI);
	}

	[Fact]
	public void ClearingALevelShowsCongratsThenTheNextLevel()
	{
		StartGame(JetFighter.Stealth);
		// Level 1 ends at 1 × 3 × 10 = 30 points, which is the third kill.
		Play("tap fire", "wait 1", "tap fire", "wait 1", "tap fire", "wait 1");
		Assert.Equal(GUIManager.MainGUI.CongratsMenu, gui.currentUI);
		Assert.Equal("congratsImages0", gui.levelCounter.texture.name);
		Assert.Equal(2, enemies.level);
		// The congrats screen keeps the game paused until continueButton is tapped.
		Assert.False(enemies.enabled);
		Assert.Contains("AdColony: ShowVideoAd", Play("wait 2.5"));
		Assert.Contains("AudioSource: play JetFLying", Play("tap continueButton"));
		Assert.True(enemies.enabled);
		Assert.Equal(30, GameManager.instance.score);
	}
}
