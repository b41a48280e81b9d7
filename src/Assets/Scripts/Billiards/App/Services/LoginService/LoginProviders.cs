/*
 * Login providers a login service can stand for; unlike LoginTypes, it has no NONE value.
 */
using Assets.Scripts.Billiards.App.Models;

namespace Assets.Scripts.Billiards.App.Services.LoginService
{
	public enum LoginProviders
	{
		FAKE,
		FACEBOOK,
		GOOGLE,
		GUEST
	}
}
