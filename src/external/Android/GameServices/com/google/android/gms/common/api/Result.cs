// WARNING: This is a generated file. If you modify it, your changes will be overwritten.
namespace Com.Google.Android.Gms.Common.Api {
    /// <summary>
    /// Interface Com.Google.Android.Gms.Common.Api.Result
    /// </summary>
    public interface Result {
        /// <summary>
        /// Java: public abstract Status getStatus()
        /// </summary>

        global::Com.Google.Android.Gms.Common.Api.Status getStatus();
    }
}
