/*
 * Supplies a persistent guest identity kept in PlayerPrefs under "GuestID", plus a request token
 * derived from it. Reading GuestID first makes sure an ID exists. It takes one from native storage
 * when that is non-empty, and otherwise generates a random one. RemoveGuest deletes the key, so
 * the next read creates a fresh ID.
 */
using System;
using UnityEngine;
using Assets.Scripts.Billiards.App.Helpers;
using RandomSeed = Assets.Scripts.Billiards.App.Helpers.RandomSeed;

using Assets.Scripts.Billiards.App.Services.LoginService;


namespace Assets.Scripts.Common.Helpers
{
    public class GuestModeModel
	{
        public const string Secret = "GUEST_TOKEN_SECRET_PLACEHOLDER";

        public string GuestID
        {
            get
            {
                CheckRequestGuestID();

                return PlayerPrefs.GetString("GuestID");
            }
        }

        void CheckRequestGuestID()
        {
            // An ID from native storage is moved into PlayerPrefs, and DeleteNativeGuest is then
            // called. An empty result falls through to generation below.
            if (!PlayerPrefs.HasKey("GuestID"))
            {
                //Trying to get guest id from native plugin storage
                var nativeGuestId = GetNatvieGuestID.GetGuestID();
                if (nativeGuestId != string.Empty)
                {
                    PlayerPrefs.SetString("GuestID", nativeGuestId);
                    PlayerPrefs.Save();
                    GetNatvieGuestID.DeleteNativeGuest();
                }
            }
           
            // Checked again so a migrated ID is kept, and generation happens only when nothing was
            // found.
            if (!PlayerPrefs.HasKey("GuestID"))
            {
                PlayerPrefs.SetString("GuestID" , GenerateGuestId());
                PlayerPrefs.Save();
            }
        }

        public void RemoveGuest()
        {
            if (PlayerPrefs.HasKey("GuestID"))
            {
                // No Save call follows, so the deletion is persisted whenever PlayerPrefs next
                // saves.
                PlayerPrefs.DeleteKey("GuestID");
            }
        }

		public string GetRequestToken()
		{
			// The token is the MD5.Md5Sum hash of the guest ID with Secret appended.
			return MD5.Md5Sum(GuestID + Secret);
		}

        string GenerateGuestId()
        {
            // create a random GuestID on each call requested
            const int minId = 1000000;
            const int maxId = 999999999;

            uint range = (uint)(maxId - minId);
            // Rejection sampling keeps the modulo unbiased. With range = 998999999, the limit is
            // 4294967295 - 298967299 = 3995999996, and larger draws are retried.
            uint limit = uint.MaxValue - uint.MaxValue % range;
            byte[] bytes = new byte[4];
            uint value;

            using var rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
            do
            {
                rng.GetBytes(bytes);
                value = BitConverter.ToUInt32(bytes, 0);
            }
            while (value >= limit);

            // The result lies from 1000000 to 999999998, giving IDs such as "Guest1000000".
            int id = Math.Abs(minId + (int)(value % range));

            return "Guest" + id;
        }
	}
}
