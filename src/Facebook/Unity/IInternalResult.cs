/*
 * Result that adds a callback ID string; being internal, only code in this assembly can see it.
 */
namespace Facebook.Unity
{
    internal interface IInternalResult : IResult
    {
        string CallbackId { get; }
    }
}
