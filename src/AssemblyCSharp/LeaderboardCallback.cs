/*
 * Receives the result of an App42 leaderboard request: success stores the returned Game and sets
 * state to 1, an exception sets it to 0, and -1 means still waiting.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp
{
	public class LeaderboardCallback : App42CallBack
	{
		private Game game;
		public int state = -1;	//0 -- crit.failure //1 --success
						
		public void OnSuccess (object  obj)  
		{
			game = (Game)obj;
			state = 1;
		}			

		public void OnException (Exception e)
		{
			state = 0;
		}

		/// <summary>
		/// Reads the stored Game, so call it only after state becomes 1; before that, game is null.
		/// </summary>
		public IList<Game.Score> getScoreList()
		{
			return game.GetScoreList();
		}

	}
}
