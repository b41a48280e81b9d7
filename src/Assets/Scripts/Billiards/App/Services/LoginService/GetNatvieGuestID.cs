/*
 * Reads and deletes a guest identifier held by native code that is linked into the iOS player
 * through "__Internal" imports. Both calls are guarded so they reach native code only on iPhone;
 * on other platforms GetGuestID returns string.Empty and DeleteNativeGuest does nothing.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using Soomla;

namespace Assets.Scripts.Billiards.App.Services.LoginService
{
    public class GetNatvieGuestID
    {
        [DllImport("__Internal")]
        private static extern System.IntPtr _GetGuestID();
        [DllImport("__Internal")]
        private static extern void _DeleteGuest();

        public static string GetGuestID()
        {

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return Marshal.PtrToStringAnsi(_GetGuestID());
            }
            else
                return string.Empty;
        }

        public static void DeleteNativeGuest() 
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _DeleteGuest();
            }
        }

    }
}
