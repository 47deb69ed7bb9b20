// WARNING: This is a generated file. If you modify it, your changes will be overwritten.
namespace Com.Google.Android.Gms.Common.Api {
    /// <summary>
    /// Interface Com.Google.Android.Gms.Common.Api.ResultCallback
    /// </summary>
    public interface ResultCallback<R> where R : Result {
        /// <summary>
        /// Java: public abstract void onResult(Result arg0)
        /// </summary>

        void onResult(R arg_Result_1);
    }
}
