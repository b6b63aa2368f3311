/*
 * Identifier strings for the login page: email and password fields, login button, keep-logged-in
 * switch, and the create-account, forgot-password, forgot-email and assistance labels.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class LoginPage
    {
        public const string Id = "loginPage";
        public const string CreateAccount = "lblCreateAccount";
        public const string ForgotPassword = "lblForgotPassword";
        public const string ForgotEmail = "lblForgotEmail";
        public const string NeedAssistance = "lblNeedAssistance";
        public const string Username = "txtLoginEmail";
        public const string Password = "txtLoginPassword";
        public const string Login = "btnLogin";
        public const string KeepLoggedIn = "swKeepLoggedIn";
    }
}
