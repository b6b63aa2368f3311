/*
 * Names of stored settings. Each value equals its field's own name through nameof, so renaming a
 * field changes the stored key.
 */
namespace GarviRex.Forms.Helpers
{
	public static class StorageKeys
	{
		public static string CurrentUserState = nameof(CurrentUserState);

		public static string LicenseState = nameof(LicenseState);

		public static string ApiKey = nameof(ApiKey);

		public static string EmailAddress = nameof(EmailAddress);

		public static string KeepLoggedIn = nameof(KeepLoggedIn);
	}
}
