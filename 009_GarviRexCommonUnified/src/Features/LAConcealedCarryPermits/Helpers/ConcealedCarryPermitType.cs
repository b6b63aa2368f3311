/*
 * Normalizes raw permit type text into short labels through ordered substring checks on the
 * lower-cased input. Text that matches nothing is returned unchanged, and null becomes empty.
 */
namespace GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Helpers
{
	public static class ConcealedCarryPermitType
	{
		public const string Lifetime = "Lifetime";
		public const string Temporary = "Temporary";
		public const string TwoYear = "2 Year";
		public const string FourYear = "4 Year";
		public const string FiveYear = "5 Year";

		public const string RawLifetime = "LIFE TIME PERMIT";
		public const string RawTemporary = "45 DAY TEMPORARY PERMIT";
		public const string RawTwoYear = "2 YEARS CONCEALED HANDGUN PERMIT";
		public const string RawFourYear = "4 YEARS CONCEALED HANDGUN PERMIT";
		public const string RawFiveYear = "5 YEARS CONCEALED HANDGUN PERMIT";

		public static string GetShorthand(string value)
		{
			// This value is never null after the coalesce, so the check below never returns.
			var permitType = value?.ToLower() ?? string.Empty;
			
			if (permitType == null)
				return value ?? string.Empty;
			
			// Order matters, because the first match wins. For example, "45 day temporary permit"
			// skips the year checks and returns Temporary. "life time permit" reaches the last
			// check.
			if (permitType.Contains("5 year"))
				return FiveYear;
			
			if (permitType.Contains("4 year"))
				return FourYear;
			
			if (permitType.Contains("2 year"))
				return TwoYear;
			
			if (permitType.Contains("temporary"))
				return Temporary;
			
			if (permitType.Contains("lifetime") || permitType.Contains("life time"))
				return Lifetime;

			return value ?? string.Empty;
		}
	}
}
