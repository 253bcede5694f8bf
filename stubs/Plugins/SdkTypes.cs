// Stand-ins for the SDK types that src/Facebook, src/GoogleMobileAds and src/Com are declared
// against. Nothing calls them: bare declarations.
namespace Facebook.Unity
{
	internal interface IFacebook { }
	internal interface IFacebookCallbackHandler { }
	public interface IAppInviteResult : IResult { }
	public class AccessToken { }
}

namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class AdFailedToLoadEventArgs : System.EventArgs { }
	public class CustomNativeEventArgs : System.EventArgs { }
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
	public class PendingResult<R> where R : Result { }
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats { }
	public class Stats_LoadPlayerStatsResultObject : Stats_LoadPlayerStatsResult
	{
		public Common.Api.Status getStatus() { return null; }
		public PlayerStats getPlayerStats() { return null; }
	}
}
