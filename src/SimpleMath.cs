using System;

public class SimpleMath 
{
	/// <summary>
	/// The straight-line distance between (x1, y1) and (x2, y2).
	/// </summary>
	public static float distance(float x1, float y1, float x2, float y2)
	{
		return (float)Math.Sqrt ((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
	}
}
