/*
 * Turns the time elapsed since a moment into an English phrase such as "5 minutes ago" or "2 years
 * ago". Each public overload subtracts its argument from the current UTC time and hands the span
 * to one formatter, which compares it against rising thresholds and words the first one it fits.
 */
namespace GarviRex.Forms.Helpers
{
	using System;

	public static class RelativeTime
	{
		/// <summary>
		/// Get the short human readable string for Last updated time
		/// </summary>
		public static string LastUpdatedTimeAgo(DateTime dateTime) => "Last Updated " + TimeAgo(dateTime);

		public static string LastUpdatedTimeAgo(DateTimeOffset dateTime) => "Last Updated " + TimeAgo(dateTime);

		/// <summary>
		/// Get the short human readable string for how much time has passed since the dateTime you passed in
		/// </summary>
		public static string TimeAgo(this DateTime dateTime, bool shortDescription = false) => GetRelativeString(DateTime.UtcNow.Subtract(dateTime));

		public static string TimeAgo(this DateTimeOffset dateTime, bool shortDescription = false) => GetRelativeString(DateTimeOffset.UtcNow.Subtract(dateTime));

		public static string TimeAgoOffset(DateTimeOffset dateTimeOffset, bool shortDescription = false) => GetRelativeString(DateTimeOffset.UtcNow.Subtract(dateTimeOffset), shortDescription);

		private static string GetRelativeString(TimeSpan timeSpan, bool shortDescription = false)
		{
			// Spans up to 60 seconds land here, and so do negative spans from future times; 45 s
			// gives "45 seconds ago", while 1 s or less gives "1 second ago".
			if (timeSpan <= TimeSpan.FromSeconds(60))
				if (timeSpan.Seconds > 1)
					return $"{timeSpan.Seconds} seconds ago";
				else
					return "1 second ago";
			if (timeSpan <= TimeSpan.FromMinutes(60))
				if (timeSpan.Minutes <= 1)
					return "about a minute ago";
				else
					return $"{timeSpan.Minutes} minutes ago";
			if (timeSpan <= TimeSpan.FromHours(24))
				if (shortDescription)
					return $"{timeSpan.Hours}h {timeSpan.Minutes}m";
				else if (timeSpan.Hours <= 1)
					return "about an hour ago";
				else
					return $"{timeSpan.Hours} hours ago";
			if (timeSpan <= TimeSpan.FromDays(30))
				if (shortDescription)
					return $"{timeSpan.Days}d {timeSpan.Hours}h";
				else if (timeSpan.Days <= 1)
					return "yesterday";
				else
					return $"{timeSpan.Days} days ago";
			// Months count as 30 days, so 95 days gives 95 / 30 = "3 months ago".
			if (timeSpan <= TimeSpan.FromDays(365))
				if (timeSpan.Days <= 30)
					return "about a month ago";
				else
					return $"{timeSpan.Days / 30} months ago";
			if (timeSpan.Days <= 365)
				return "about a year ago";
			return $"{timeSpan.Days / 365} years ago";
		}
	}
}
