// WARNING: This is a generated file. If you modify it, your changes will be overwritten.
namespace Com.Google.Android.Gms.Games.Stats {
    /// <summary>
    /// Interface Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResult
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : global::Com.Google.Android.Gms.Common.Api.Result {
        /// <summary>
        /// Java: public abstract PlayerStats getPlayerStats()
        /// </summary>

        global::Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
    }
}
