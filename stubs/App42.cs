// Stand-in for the App42 client and its leaderboard server, which cannot be had here: only the
// members that src/ calls. ScoreBoardService does the server's work on a plain file, whose path the
// environment variable LEADERBOARD_STORE gives (by default leaderboard.txt in the working folder);
// each call answers at once through its callback.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception e);
	}

	// The answer when a request finds nothing.
	public class App42NotFoundException : Exception
	{
		public App42NotFoundException(string message) : base(message) { }
	}

	public class ServiceAPI
	{
		public ServiceAPI(string apiKey, string secretKey) { }

		public GameService BuildGameService() { return new GameService(); }
		public ScoreBoardService BuildScoreBoardService() { return new ScoreBoardService(); }
		public ScoreService BuildScoreService() { return new ScoreService(); }
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	public class GameService { }

	public class ScoreService { }

	public class Game
	{
		private IList<Score> scores;

		public Game(IList<Score> scores) { this.scores = scores; }

		public IList<Score> GetScoreList() { return scores; }

		public class Score
		{
			private string userName;
			private double value;

			public Score(string userName, double value)
			{
				this.userName = userName;
				this.value = value;
			}

			public string GetUserName() { return userName; }
			public double GetValue() { return value; }
		}
	}

	public class ScoreBoardService
	{
		public void SaveUserScore(string gameName, string userName, double score, App42CallBack callback)
		{
			answer(callback, () =>
			{
				File.AppendAllText(store(), gameName + "\t" + userName + "\t" + score.ToString(CultureInfo.InvariantCulture) + "\n");
				return new Game(new List<Game.Score> { new Game.Score(userName, score) });
			});
		}

		public void GetScoresByUser(string gameName, string userName, App42CallBack callback)
		{
			answer(callback, () =>
			{
				List<Game.Score> found = read(gameName).Where(s => s.GetUserName() == userName).ToList();
				if (found.Count == 0)
					throw new App42NotFoundException("No scores found for " + userName);
				return new Game(found);
			});
		}

		// The best score of each user, highest first.
		public void GetTopNRankings(string gameName, int max, App42CallBack callback)
		{
			answer(callback, () => new Game(read(gameName).GroupBy(s => s.GetUserName())
				.Select(user => user.OrderByDescending(s => s.GetValue()).First())
				.OrderByDescending(s => s.GetValue()).Take(max).ToList()));
		}

		private static string store()
		{
			return Environment.GetEnvironmentVariable("LEADERBOARD_STORE") ?? "leaderboard.txt";
		}

		// A store that cannot be written or read fails the call, as an unreachable server would.
		private static List<Game.Score> read(string gameName)
		{
			File.AppendAllText(store(), string.Empty);
			return File.ReadAllLines(store()).Select(line => line.Split('\t')).Where(f => f[0] == gameName)
				.Select(f => new Game.Score(f[1], double.Parse(f[2], CultureInfo.InvariantCulture))).ToList();
		}

		private static void answer(App42CallBack callback, Func<Game> request)
		{
			Game game;
			try
			{
				game = request();
			}
			catch (Exception e)
			{
				callback.OnException(e);
				return;
			}
			callback.OnSuccess(game);
		}
	}
}
