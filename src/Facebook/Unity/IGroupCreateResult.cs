/*
 * Result of creating a group; it adds the group's ID to the base result fields.
 */
namespace Facebook.Unity
{
    public interface IGroupCreateResult : IResult
    {
        string GroupId { get; }
    }
}
