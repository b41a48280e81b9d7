/*
 * Login service exposing its LoginProviders kind, along with login and logout.
 */
using Assets.Scripts.Billiards.App.Models;

namespace Assets.Scripts.Billiards.App.Services.LoginService
{
	public interface ILoginService
	{
		LoginProviders LoginProvider
		{
			get;
		}

		void Login();

		void Logout();
	}
}
