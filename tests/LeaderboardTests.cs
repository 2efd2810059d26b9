/*
 * Drives the SubmitScore scene through Play and checks the name check, the score save and the
 * leaderboard against the App42 stub's file store. Each test first reaches the scene from the
 * level map with a total of 80, with or without a saved nickname. It may then seed the store with
 * tab-separated "game user score" lines, or point the store at a folder, which cannot be written
 * as a file, so every call fails.
 */
using System;
using System.IO;
using Xunit;

public class LeaderboardTests
{
	// The SubmitScore scene reached from the map with a total of 80.
	private static void submit(string nickname = "", string store = null)
	{
		Play.start(nickname: nickname);
		if (store != null)
			Environment.SetEnvironmentVariable("LEADERBOARD_STORE", store);
		Play.run("frames 3");
		LevelScores.getLevelScores().setNewLevelScore(80, 1);
		Play.run("frames 1", "tap Total", "frames 3");
	}

	private static void board(string lines)
	{
		// Spaces become the store's tab separators, so "leaderBoard Bob 10\n" is one score of 10
		// for Bob in the game leaderBoard.
		File.AppendAllText(Environment.GetEnvironmentVariable("LEADERBOARD_STORE"), lines.Replace(' ', '\t'));
	}

	[Fact]
	public void aFreeNameIsSavedAndTheTotalSubmitted()
	{
		submit();
		Assert.NotNull(Play.find("NamePanel"));
		Play.run("send CheckName setWarningText");
		Assert.Equal("Nickname should to be between 3 and 14 chars", Play.text("Warning"));
		Play.run("send CheckName startCheckName Bob", "frames 1");
		Assert.Equal("Bob", Saver.getSaver().getKeyData("name"));
		Assert.Equal("Bob", Play.text("PlayerName"));
		Assert.Equal("80", Play.text("PlayerScore"));
	}

	[Fact]
	public void aTakenNameAsksAgain()
	{
		submit();
		board("leaderBoard Bob 10\n");
		Play.run("send CheckName startCheckName Bob", "frames 1");
		Assert.Equal("WARNING: Name is not available!", Play.text("Warning"));
		Assert.Null(Play.find("ScoreSavedPanel"));
		Assert.Equal(string.Empty, Saver.getSaver().getKeyData("name"));
	}

	[Fact]
	public void aSavedNicknameSubmitsAtOnce()
	{
		submit("Ann");
		Assert.Null(Play.find("NamePanel"));
		Assert.Equal("Ann", Play.text("PlayerName"));
	}

	[Fact]
	public void aFailingStoreShowsTheErrorPanelOnCheckOnSaveAndOnTheLeaderboard()
	{
		submit("", Path.GetTempPath());
		Play.run("send CheckName startCheckName Bob", "frames 1");
		Assert.NotNull(Play.find("ErrorPanel"));
		Assert.Null(Play.find("NamePanel"));
		submit("Ann", Path.GetTempPath());
		Assert.NotNull(Play.find("ErrorPanel"));
		Assert.Null(Play.find("ScoreSavedPanel"));
		submit("Ann");
		Environment.SetEnvironmentVariable("LEADERBOARD_STORE", Path.GetTempPath());
		Play.run("send CheckName startShowLeaderBoard", "frames 1");
		Assert.NotNull(Play.find("ErrorPanel"));
		Assert.Null(Play.find("LoadingPanel"));
	}

	[Fact]
	public void theLeaderboardListsEachPlayersBestBestFirst()
	{
		submit("Ann");
		// Dan's 500 is under another game and is left out, Bob's 10 and 120 collapse to his best,
		// and Ann's 80 comes from submit. The rows therefore read Bob 120, Cid 95, Ann 80, and
		// Name4 stays empty.
		board("leaderBoard Bob 10\nleaderBoard Cid 95\nleaderBoard Bob 120\nother Dan 500\n");
		Play.run("send CheckName startShowLeaderBoard", "frames 1");
		Assert.Equal("Bob Cid Ann ", Play.text("Name1") + " " + Play.text("Name2") + " " + Play.text("Name3") + " " + Play.text("Name4"));
		Assert.Equal("120 95 80", Play.text("Score1") + " " + Play.text("Score2") + " " + Play.text("Score3"));
	}
}
