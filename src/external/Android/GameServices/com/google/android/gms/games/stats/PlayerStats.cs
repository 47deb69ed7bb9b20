// WARNING: This is a generated file. If you modify it, your changes will be overwritten.
namespace Com.Google.Android.Gms.Games.Stats {
    /// <summary>
    /// Interface Com.Google.Android.Gms.Games.Stats.PlayerStats
    /// </summary>
    public interface PlayerStats {
        /// <summary>
        /// Java: public abstract float getAverageSessionLength()
        /// </summary>

        float getAverageSessionLength();

        /// <summary>
        /// Java: public abstract float getChurnProbability()
        /// </summary>

        float getChurnProbability();

        /// <summary>
        /// Java: public abstract int getDaysSinceLastPlayed()
        /// </summary>

        int getDaysSinceLastPlayed();

        /// <summary>
        /// Java: public abstract int getNumberOfPurchases()
        /// </summary>

        int getNumberOfPurchases();

        /// <summary>
        /// Java: public abstract int getNumberOfSessions()
        /// </summary>

        int getNumberOfSessions();

        /// <summary>
        /// Java: public abstract float getSessionPercentile()
        /// </summary>

        float getSessionPercentile();

        /// <summary>
        /// Java: public abstract float getSpendPercentile()
        /// </summary>

        float getSpendPercentile();

        /// <summary>
        /// Java: public abstract float getSpendProbability()
        /// </summary>

        float getSpendProbability();

        /// <summary>
        /// Java: public abstract float getHighSpenderProbability()
        /// </summary>

        float getHighSpenderProbability();

        /// <summary>
        /// Java: public abstract float getTotalSpendNext28Days()
        /// </summary>

        float getTotalSpendNext28Days();
    }
}
