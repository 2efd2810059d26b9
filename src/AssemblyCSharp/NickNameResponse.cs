using System;

using com.shephertz.app42.paas.sdk.csharp;

namespace AssemblyCSharp
{
	public class NickNameResponse : App42CallBack
	{
		/// <summary>
		/// -1 pending, 0 no score under the name (free), 1 taken, 2 any other failure.
		/// </summary>
		public int state = -1;

		public void OnSuccess (object  obj)  
		{
			state = 1;
		}

		public void OnException (Exception e)
		{
			state = e is App42NotFoundException ? 0 : 2;
		}
	}
}
