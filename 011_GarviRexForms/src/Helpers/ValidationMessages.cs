/*
 * Fixed English texts shown to users: validation errors for email and passwords, plus labels and
 * hints for logout and PIN reset.
 */
namespace GarviRex.Forms.Helpers
{
	public static class ValidationMessages
	{
		public static string EmailInvalid => "Email is invalid";

		public static string PasswordMatching => "Passwords do not match";

		public static string PasswordComplexity => "At least eight (8) characters and at least one (1): Upper and lowercase letter, digit, and special character";

		/// <summary>
		/// From here on the entries are action labels, not validation errors.
		/// </summary>
		public static string LogoutLocalDevice => "Logout (This device)";

		public static string LogoutAllDevices => "Logout All Devices";

		public static string ForgotPin => "Forgot PIN?";

		public static string ResetPin => "You can reset your PIN here, but you will need to login again.";
	}
}
