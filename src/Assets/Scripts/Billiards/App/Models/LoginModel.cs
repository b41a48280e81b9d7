/*
 * Login state as three NotifiableValue fields: logged in, login in progress and login type,
 * starting as false, false and NONE.
 */
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.App.Models
{
    public class LoginModel
    {
        public NotifiableValue<bool> IsLoggedIn = new NotifiableValue<bool>(false);
        public NotifiableValue<bool> IsDurringLogin = new NotifiableValue<bool>(false);
        public NotifiableValue<LoginTypes> LoginType = new NotifiableValue<LoginTypes>(LoginTypes.NONE);
    }
}
