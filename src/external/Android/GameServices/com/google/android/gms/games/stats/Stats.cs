// WARNING: This is a generated file. If you modify it, your changes will be overwritten.
namespace Com.Google.Android.Gms.Games.Stats {
    /// <summary>
    /// Interface Com.Google.Android.Gms.Games.Stats.Stats
    /// </summary>
    public interface Stats {
        /// <summary>
        /// Java: public abstract PendingResult loadPlayerStats(GoogleApiClient arg0, boolean arg1)
        /// </summary>

        global::Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}
