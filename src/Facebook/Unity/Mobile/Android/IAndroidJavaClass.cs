/*
 * Calls static Java methods by name: one form takes no arguments and returns a typed value, the
 * other takes arguments and returns nothing.
 */
using Facebook.Unity.Mobile;
using Facebook.Unity.Mobile.Android;

namespace Facebook.Unity.Mobile.Android
{
    internal interface IAndroidJavaClass
    {
        T CallStatic<T>(string methodName);

        void CallStatic(string methodName, params object[] args);
    }
}
