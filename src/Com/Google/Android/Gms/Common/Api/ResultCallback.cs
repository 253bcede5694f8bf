/*
 * Receiver for a finished result; R must be a Result, so onResult can always call getStatus.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface ResultCallback<R> where R : Result
    {

        void onResult(R arg_Result_1);
    }
}
