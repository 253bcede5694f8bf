/*
 * Callback signatures: FacebookDelegate takes a typed IResult, HideUnityDelegate takes a flag for
 * whether Unity is shown, and InitDelegate takes no arguments.
 */
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void InitDelegate();
}
