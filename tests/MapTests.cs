/*
 * Tests that drive the game through the Play helpers. Each test calls Play.start to reset the
 * loader flags, the save and the scene objects, then sends host commands such as "frames N" or
 * "tap X". It then checks the current scene, the objects present, label text or audio sources.
 * Tests can't run in parallel because the flags and the save are shared by the whole process.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
	[Fact]
	public void firstStartReachesTheLevelMapAndClearsTheFlags()
	{
		Play.start();
		Play.run("frames 2");
		Assert.Equal("LevelMap", Host.scene);
		// Play.start sets both flags, so this shows that two frames of loading clear them.
		Assert.False(LevelLoader1.levelMap || LevelLoader1.restartLevel);
	}

	[Fact]
	public void loaderTakesTheFirstFlagInOrderElseTheNextOrSameLevel()
	{
		Play.start();
		Play.run("frames 1");
		// route sets the flags, loads LevelLoader for one frame and returns the scene it switched
		// to.
		Assert.Equal("MainMenu", Play.route(() => LevelLoader1.mainMenu = true));
		// With levelMap and submit both set, LevelMap wins, so levelMap is checked before submit.
		Assert.Equal("LevelMap", Play.route(() => LevelLoader1.levelMap = LevelLoader1.submit = true));
		Assert.Equal("SubmitScore", Play.route(() => LevelLoader1.submit = true));
		// With no flag set, the loader moves on from counterLevel 1 to Level2.
		Assert.Equal("Level2", Play.route(() => { }));
		Assert.Equal("Level2", Play.route(() => LevelLoader1.restartLevel = true));
	}

	[Fact]
	public void levelMapOpensLevelOneAndLocksANegativeScoreShownAsZero()
	{
		Play.start();
		Play.run("frames 3");
		Assert.Null(Play.find("1Block"));
		Assert.NotNull(Play.find("1Number"));
		Assert.NotNull(Play.find("2Block"));
		Assert.Null(Play.find("2Number"));
		// Level 2 starts locked, and its score label reads "0".
		Assert.Equal("0", Play.text("2Score"));
		Assert.Equal("Total score: 0", Play.text("Total"));
	}

	[Fact]
	public void totalButtonFollowsTheSumOfEachLevelsBest()
	{
		Play.start();
		Play.run("frames 3");
		LevelScores scores = LevelScores.getLevelScores();
		Assert.True(scores.setNewLevelScore(50, 1));
		Assert.True(scores.setNewLevelScore(30, 2));
		// A score of 20 is below level 1's best of 50, so it is rejected and the total stays 50 +
		// 30 = 80.
		Assert.False(scores.setNewLevelScore(20, 1));
		Play.run("frames 1");
		Assert.Equal("Total score: 80", Play.text("Total"));
	}

	[Fact]
	public void mapTapsStartAnOpenLevelIgnoreALockedOneAndLeadToSubmission()
	{
		Play.start();
		// Tapping locked level 2 leaves the map in place.
		Play.run("frames 3", "tap 2", "frames 3");
		Assert.Equal("LevelMap", Host.scene);
		Play.run("tap 1", "frames 2");
		Assert.Equal("Level1", Host.scene);
		Play.start();
		Play.run("frames 3", "tap Total", "frames 2");
		Assert.Equal("SubmitScore", Host.scene);
	}

	[Fact]
	public void tutorialShowsOnlyOnTheFirstVisitOfAListedLevel()
	{
		// An empty tutorial mark counts as a first visit.
		Play.start("");
		Play.run("frames 3", "tap 1", "frames 2");
		Assert.Equal("Tutorial1", Host.scene);
		Play.run("frames 1", "tap TapDetector", "frames 2");
		Assert.Equal("Level1", Host.scene);
		Assert.Equal("Level1", Play.route(() => LevelLoader1.fromLevelMap = true));
		Assert.Equal("Level2", Play.route(() => { }));
	}

	[Fact]
	public void mapFadesInTheMenuTrackAndALevelTheGameTrack()
	{
		Play.start();
		Play.run("frames 3");
		AudioSource menu = Play.get<AudioSource>("mainMenu");
		float volume = menu.volume;
		Play.run("frames 1");
		Assert.True(menu.isPlaying && menu.volume > volume);
		Play.run("tap 1", "frames 3");
		AudioSource game = Play.get<AudioSource>("rock");
		Assert.True(game.isPlaying && !menu.isPlaying);
		Assert.InRange(game.volume, 0.001f, 0.05f);
	}

	[Fact]
	public void setMusicSwitchesTheActiveChannelAtOnceAndTheOtherOnItsTurn()
	{
		Play.start();
		Play.run("frames 3");
		AudioEffects.getAudioEffects().setMusic("club", true);
		Assert.True(Play.get<AudioSource>("club").isPlaying);
		Assert.False(Play.get<AudioSource>("mainMenu").isPlaying);
		// Passing false defers playback until a level loads.
		AudioEffects.getAudioEffects().setMusic("dubstep", false);
		Assert.False(Play.get<AudioSource>("dubstep").isPlaying);
		Play.run("tap 1", "frames 2");
		Assert.True(Play.get<AudioSource>("dubstep").isPlaying);
	}

	[Fact]
	public void aPutKeyIsReadBackByASaverThatLoadsTheFileAgain()
	{
		Saver.getSaver().putKeyData("probe", "42");
		// A fresh Saver reloads the file, and a missing key reads as an empty string.
		Assert.Equal("42", new Saver().getKeyData("probe"));
		Assert.Equal(string.Empty, new Saver().getKeyData("missing"));
	}
}
