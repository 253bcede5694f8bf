/*
 * Action kinds SEND, ASKFOR and TURN; SEND is first, so it is the default.
 */
namespace Facebook.Unity
{
    public enum OGActionType
    {
        SEND,
        ASKFOR,
        TURN
    }
}
