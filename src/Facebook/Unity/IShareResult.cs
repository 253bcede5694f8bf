/*
 * Share result that adds the post's ID to the common result fields.
 */
namespace Facebook.Unity
{
    public interface IShareResult : IResult
    {
        string PostId { get; }
    }
}
