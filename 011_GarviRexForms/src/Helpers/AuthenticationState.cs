/*
 * Reports a user as logged in only when the current user state holds a non-empty email address.
 */
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Helpers
{
    public static class AuthenticationState
    {
        public static bool IsLoggedIn()
        {
            return !string.IsNullOrEmpty(App.CurrentUserState?.EmailAddress);
        }
    }
}
