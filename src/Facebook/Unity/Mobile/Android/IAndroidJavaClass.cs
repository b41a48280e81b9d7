/*
 * Internal seam over static Java calls, offering one typed call without arguments and one void
 * call that takes any number of arguments.
 */
namespace Facebook.Unity.Mobile.Android
{
    /// <summary>
    /// This interface is used to mock out the Android Java class - this will then be implemented by our AndroidJavaClass.
    /// </summary>
    internal interface IAndroidJavaClass
    {
        T CallStatic<T>(string methodName);

        void CallStatic(string methodName, params object[] args);
    }
}
