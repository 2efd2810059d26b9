namespace AssemblyCSharp
{
	/// <summary>
	/// Only the type of LeaderBoard's unused field callback.
	/// </summary>
	public class ScoreBoardResponse
	{
	}
}
