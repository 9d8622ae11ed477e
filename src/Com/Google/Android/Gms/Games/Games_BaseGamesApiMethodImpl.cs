/*
 * Wraps the Java class Games$BaseGamesApiMethodImpl for use from C#, either around an existing
 * native object pointer or by creating a new Java instance bound to a GoogleApiClient.
 */
using System;
using Com.Google.Android.Gms.Common.Api;
using Google.Developers;

namespace Com.Google.Android.Gms.Games
{
	public class Games_BaseGamesApiMethodImpl<R> : JavaObjWrapper where R : Result
	{
		private const string CLASS_NAME =
			"com/google/android/gms/games/Games$BaseGamesApiMethodImpl";

		public Games_BaseGamesApiMethodImpl(IntPtr ptr) : base(ptr)
		{
		}

		public Games_BaseGamesApiMethodImpl(GoogleApiClient arg_GoogleApiClient_1)
		{
			CreateInstance(CLASS_NAME, arg_GoogleApiClient_1);
		}
	}
}
