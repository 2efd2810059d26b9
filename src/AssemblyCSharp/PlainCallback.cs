/*
 * Holds a call's outcome: -1 until answered, 1 on success, 0 on any exception.
 */
using System;

using com.shephertz.app42.paas.sdk.csharp;

namespace AssemblyCSharp
{
	public class PlainCallback : App42CallBack
	{
		public int state = -1;

		public void OnSuccess (object  obj)  
		{
			state = 1;
		}

		public void OnException (Exception e)
		{
			state = 0;
		}
	}
}
