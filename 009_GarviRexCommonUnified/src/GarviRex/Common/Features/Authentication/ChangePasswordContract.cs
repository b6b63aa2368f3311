/*
 * Holds old, new and confirming password strings for a password change.
 */
namespace GarviRex.Common.Features.Authentication
{
	public class ChangePasswordContract
	{
		public string OldPassword { get; set; }
		public string NewPassword { get; set; }
		public string ConfirmPassword { get; set; }
	}
}
