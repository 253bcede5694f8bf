/*
 * Contract for an operation outcome: each implementer reports its Status through getStatus.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {

        Status getStatus();
    }
}
